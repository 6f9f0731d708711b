using System;
using System.Web;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Supplier row attached to one expense request, keyed by year and request id. Property names
    /// must match the result-set column names, because the readers map columns onto properties by
    /// name.
    /// </summary>
    public class BEPedidosDespesaFornecedor
    {
        #region Private Variables

        /// <summary>
        /// Short to match the year parameter the data class takes for this table.
        /// </summary>
        private Int16 _ano;
        private Int32 _idPedidoDespesa;
        private String _fornecedorCodigoFornecedor;
        private String _NIFFornecedor;
        private String _fornecedorMorada;
        private String _fornecedorNome;
        private String _fornecedorLocalidade;
        private String _fornecedorCodigoPostal;
        private String _fornecedorPais;
        private String _fornecedorTelefone;
        private String _fornecedorFax;
        private String _fornecedorEMail;
        private String _fornecedorHttp;
        private String _fornecedorAreaGeografica;
        /// <summary>
        /// Byte, so the stored order runs from 0 to 255.
        /// </summary>
        private Byte _ordem;

        #endregion Private Variables

        #region Public Properties

        /// <summary>
        /// Property, Get or Set FornecedorAreaGeografica.
        /// </summary>
        public String FornecedorAreaGeografica
        {
            get { return this._fornecedorAreaGeografica; }
            set { this._fornecedorAreaGeografica = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorCodigoFornecedor.
        /// </summary>
        public String FornecedorCodigoFornecedor
        {
            get { return this._fornecedorCodigoFornecedor; }
            set { this._fornecedorCodigoFornecedor = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorCodigoPostal.
        /// </summary>
        public String FornecedorCodigoPostal
        {
            get { return this._fornecedorCodigoPostal; }
            set { this._fornecedorCodigoPostal = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorEMail.
        /// </summary>
        public String FornecedorEMail
        {
            get { return this._fornecedorEMail; }
            set { this._fornecedorEMail = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorFax.
        /// </summary>
        public String FornecedorFax
        {
            get { return this._fornecedorFax; }
            set { this._fornecedorFax = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorHttp.
        /// </summary>
        public String FornecedorHttp
        {
            get { return this._fornecedorHttp; }
            set { this._fornecedorHttp = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorLocalidade.
        /// </summary>
        public String FornecedorLocalidade
        {
            get { return this._fornecedorLocalidade; }
            set { this._fornecedorLocalidade = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorMorada.
        /// </summary>
        public String FornecedorMorada
        {
            get { return this._fornecedorMorada; }
            set { this._fornecedorMorada = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorNome.
        /// </summary>
        public String FornecedorNome
        {
            get { return this._fornecedorNome; }
            set { this._fornecedorNome = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorPais.
        /// </summary>
        public String FornecedorPais
        {
            get { return this._fornecedorPais; }
            set { this._fornecedorPais = value; }
        }

        /// <summary>
        /// Property, Get or Set FornecedorTelefone.
        /// </summary>
        public String FornecedorTelefone
        {
            get { return this._fornecedorTelefone; }
            set { this._fornecedorTelefone = value; }
        }

        /// <summary>
        /// Property, Get or Set Ordem.
        /// </summary>
        public Byte Ordem
        {
            get { return this._ordem; }
            set { this._ordem = value; }
        }

        #endregion Public Properties

        /// <summary>
        /// Property, Get or Set Ano.
        /// </summary>
        public Int16 Ano
        {
            get { return this._ano; }
            set { this._ano = value; }
        }

        /// <summary>
        /// Property, Get or Set IDPedidoDespesa.
        /// </summary>
        public Int32 IDPedidoDespesa
        {
            get { return this._idPedidoDespesa; }
            set { this._idPedidoDespesa = value; }
        }

        /// <summary>
        /// Property, Get or Set NIFFornecedor.
        /// </summary>
        public String NIFFornecedor
        {
            // The delete methods take this value together with the supplier code to identify a
            // row.
            get { return this._NIFFornecedor; }
            set { this._NIFFornecedor = value; }
        }
    }
}
