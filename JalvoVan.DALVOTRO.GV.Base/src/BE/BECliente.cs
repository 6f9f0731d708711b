/*
 * A serializable record in which each of its seventeen string properties reads and writes its own
 * private field, with no checks or conversion, so unset values stay null. Unlike most classes in
 * this folder, it does not implement IDisposable.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BECliente
    {
        /// <summary>
        /// [Serializable] with BinaryFormatter writes fields rather than properties, so private
        /// names such as _CODIGO are what get stored; renaming them stops data saved under the old
        /// names from being read back.
        /// </summary>
        private String _CODIGO;

        public String CODIGO
        {
            get { return this._CODIGO; }
            set { this._CODIGO = value; }
        }

        private String _NOME;

        public String NOME
        {
            get { return this._NOME; }
            set { this._NOME = value; }
        }

        private String _NIF;

        public String NIF
        {
            get { return this._NIF; }
            set { this._NIF = value; }
        }

        private String _MORADA;

        public String MORADA
        {
            get { return this._MORADA; }
            set { this._MORADA = value; }
        }

        private String _LOCALIDADE;

        public String LOCALIDADE
        {
            get { return this._LOCALIDADE; }
            set { this._LOCALIDADE = value; }
        }

        private String _CODIGOPOSTAL;

        /// <summary>
        /// CODIGOPOSTAL and CODIGOPOSTALDESCRICAO are stored independently, and setting one never
        /// updates or clears the other.
        /// </summary>
        public String CODIGOPOSTAL
        {
            get { return this._CODIGOPOSTAL; }
            set { this._CODIGOPOSTAL = value; }
        }

        private String _CODIGOPOSTALDESCRICAO;

        public String CODIGOPOSTALDESCRICAO
        {
            get { return this._CODIGOPOSTALDESCRICAO; }
            set { this._CODIGOPOSTALDESCRICAO = value; }
        }

        private String _PAISMORADA;

        /// <summary>
        /// The same holds for each PAIS value and its DESCRICAO twin: PAISMORADA, PAISNIF and
        /// PAISNACIONALIDADE are set apart from PAISMORADADESCRICAO, PAISNIFDESCRICAO and
        /// PAISNACIONALIDADEDESCRICAO, so a caller that changes one must also set the other if the
        /// two should match.
        /// </summary>
        public String PAISMORADA
        {
            get { return this._PAISMORADA; }
            set { this._PAISMORADA = value; }
        }

        private String _PAISNIF;

        public String PAISNIF
        {
            get { return this._PAISNIF; }
            set { this._PAISNIF = value; }
        }

        private String _PAISNACIONALIDADE;

        public String PAISNACIONALIDADE
        {
            get { return this._PAISNACIONALIDADE; }
            set { this._PAISNACIONALIDADE = value; }
        }

        private String _PAISMORADADESCRICAO;

        public String PAISMORADADESCRICAO
        {
            get { return this._PAISMORADADESCRICAO; }
            set { this._PAISMORADADESCRICAO = value; }
        }

        private String _PAISNIFDESCRICAO;

        public String PAISNIFDESCRICAO
        {
            get { return this._PAISNIFDESCRICAO; }
            set { this._PAISNIFDESCRICAO = value; }
        }

        private String _PAISNACIONALIDADEDESCRICAO;

        public String PAISNACIONALIDADEDESCRICAO
        {
            get { return this._PAISNACIONALIDADEDESCRICAO; }
            set { this._PAISNACIONALIDADEDESCRICAO = value; }
        }

        private String _TELEFONE;

        public String TELEFONE
        {
            get { return this._TELEFONE; }
            set { this._TELEFONE = value; }
        }

        private String _FAX;

        public String FAX
        {
            get { return this._FAX; }
            set { this._FAX = value; }
        }

        private String _EMAIL;

        /// <summary>
        /// EMAIL and URL are plain strings with no format check; any text, including empty or null,
        /// is stored exactly as given.
        /// </summary>
        public String EMAIL
        {
            get { return this._EMAIL; }
            set { this._EMAIL = value; }
        }

        private String _URL;

        public String URL
        {
            get { return this._URL; }
            set { this._URL = value; }
        }
    }
}
