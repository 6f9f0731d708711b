/*
 * Holds one BEFornecedor record as a serializable set of strings: identity, address, country codes
 * with their descriptions, and contact details. Every property reads and writes its own private
 * field with no checks or computed values, so all members start null and keep whatever callers
 * assign. Unlike the classes in BEDividasRecebimentos.cs, it does not implement IDisposable.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// With [Serializable], field-based serializers capture the private fields, so their names and
    /// types become part of any stored form.
    /// </summary>
    [Serializable()]
    public class BEFornecedor
    {
        #region Variáveis
            private string _codigo;
            private string _nome;
            private string _nif;
            private string _morada;
            private string _localidade;
            private string _codigoPostal;
            private string _codigoPostalDescricao;
            private string _paisMorada;
            private string _paisNif;
            private string _paisNacionalidade;
            private string _paisMoradaDescricao;
            private string _paisNifDescricao;
            private string _paisNacionalidadeDescricao;
            private string _telefone;
            private string _fax;
            private string _email;
            private string _url;
            private string _regiaoIva;
        #endregion

        #region Construtores
            /// <summary>
            /// The empty constructor leaves every field null, and no property has to be set before
            /// others are read.
            /// </summary>
            public BEFornecedor()
            {}
        #endregion


        #region Propriedades
        /// <summary>
        /// The properties are upper case while the fields are camel case; code that finds members
        /// by name must use these property spellings, not the field names.
        /// </summary>
        public string CODIGO { get { return _codigo; } set { _codigo = value; } }
        public string NOME { get { return _nome; } set { _nome = value; } }
        public string NIF { get { return _nif; } set { _nif = value; } }
        public string MORADA { get { return _morada; } set { _morada = value; } }
        public string LOCALIDADE { get { return _localidade; } set { _localidade = value; } }
        public string CODIGOPOSTAL { get { return _codigoPostal; } set { _codigoPostal = value; } }
        /// <summary>
        /// Tem a descrição do código postal
        /// </summary>
        public string CODIGOPOSTALDESCRICAO { get { return _codigoPostalDescricao; } set { _codigoPostalDescricao = value; } }
        /// <summary>
        /// Each country value has a separate description property, such as PAISMORADA with
        /// PAISMORADADESCRICAO; the pairs are independent fields and nothing here keeps them
        /// consistent.
        /// </summary>
        public string PAISMORADA { get { return _paisMorada; } set { _paisMorada = value; } }
        public string PAISNIF { get { return _paisNif; } set { _paisNif = value; } }
        public string PAISNACIONALIDADE { get { return _paisNacionalidade; } set { _paisNacionalidade = value; } }
        public string PAISMORADADESCRICAO { get { return _paisMoradaDescricao; } set { _paisMoradaDescricao = value; } }
        public string PAISNIFDESCRICAO { get { return _paisNifDescricao; } set { _paisNifDescricao = value; } }
        public string PAISNACIONALIDADEDESCRICAO { get { return _paisNacionalidadeDescricao; } set { _paisNacionalidadeDescricao = value; } }
        public string TELEFONE { get { return _telefone; } set { _telefone = value; } }
        public string FAX { get { return _fax; } set { _fax = value; } }
        public string EMAIL { get { return _email; } set { _email = value; } }
        public string URL { get { return _url; } set { _url = value; } }
        public string REGIAOIVA { get { return _regiaoIva; } set { _regiaoIva = value; } }
        #endregion
    }
}
