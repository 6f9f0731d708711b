/*
 * Holds one expense document: its id, year, owning expense id, number, issue and due dates,
 * amount, nature and two external store identifiers. All properties are plain accessors over
 * private fields. The class implements IDisposable with an empty Dispose, so it can sit in using
 * blocks without releasing anything. BEDespesaDocumento_ComListaLinhas derives from it to add the
 * document's lines.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaDocumento : IDisposable
    {
        #region Fields			
        private Int32 _id;
        /// <summary>
        /// Int16 caps the year at 32767.
        /// </summary>
        private Int16 _ano;
        private Int32 _iddespesa;
        private String _numero;
        /// <summary>
        /// Both dates are non-nullable and read DateTime.MinValue when no value has been assigned.
        /// </summary>
        private DateTime _dataEmissao;
        private DateTime _dataVencimento;
        /// <summary>
        /// Decimal keeps the amount exact in base ten; it starts at 0.
        /// </summary>
        private Decimal _valor;
        private String _natureza;
        /// <summary>
        /// Register and document identifiers in the ZalreVan store. They are kept as strings and are
        /// not parsed here.
        /// </summary>
        private String _zalreVanRegisto;
        private String _zalreVanDocumento;
        #endregion
        public BEDespesaDocumento()
        {
        }

        #region Propriedades
        /// <summary>
        /// There is nothing to release, so calling Dispose any number of times changes no state.
        /// </summary>
        public void Dispose()
        {

            // VOID
        }


        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public Int16 Ano
        {
            get { return _ano; }
            set { _ano = value; }
        }

        public Int32 IDDespesa
        {
            get { return _iddespesa; }
            set { _iddespesa = value; }
        }

        public String Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        public DateTime DataEmissao
        {
            get { return _dataEmissao; }
            set { _dataEmissao = value; }
        }

        public DateTime DataVencimento
        {
            get { return _dataVencimento; }
            set { _dataVencimento = value; }
        }

        public Decimal Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }

        public String Natureza
        {
            get { return _natureza; }
            set { _natureza = value; }
        }

        public String ZalreVanRegisto
        {
            get { return _zalreVanRegisto; }
            set { _zalreVanRegisto = value; }
        }

        public String ZalreVanDocumento
        {
            get { return _zalreVanDocumento; }
            set { _zalreVanDocumento = value; }
        }

        #endregion
    }
}
