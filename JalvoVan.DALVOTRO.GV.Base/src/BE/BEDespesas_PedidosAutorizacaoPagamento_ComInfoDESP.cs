/*
 * Serializable holder that pairs the EstadoAutorizacaoSuperiorPagamento state of an IDDESP record
 * with its supplier (FornecedorNIF, FornecedorNome), its document (ID, number, date, value) and
 * the ID and description of the send for authorization. Every value sits in a private field behind
 * an unchecked get/set property.
 */
using System;


namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesas_PedidosAutorizacaoPagamento_ComInfoDESP : IDisposable
    {
        #region Atributos privados

        /// <summary>
        /// Int16 caps Ano at 32767, so a year held in a wider type must be cast by the caller
        /// before assignment.
        /// </summary>
        private Int16 _Ano;
        private int _IDDESP;
        private string _EstadoAutorizacaoSuperiorPagamento;
        private string _FornecedorNIF;
        private string _FornecedorNome;
        private int _IDDespesaDocumento;
        private string _NumeroDoc;
        /// <summary>
        /// DataDoc is a non-nullable DateTime, so an object never given a date reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DataDoc;
        /// <summary>
        /// Decimal keeps ValorDoc exact in base ten, so amounts such as 0.10 add without binary
        /// rounding drift; unset it is 0.
        /// </summary>
        private decimal _ValorDoc;
        private int _IDEnvioParaAutorizacao;
        private string _DescricaoEnvioAutorizacao;

        #endregion

        #region Atributos públicos
        public BEDespesas_PedidosAutorizacaoPagamento_ComInfoDESP()
        {
        }

        /// <summary>
        /// Dispose does nothing, so it neither clears fields nor blocks later use.
        /// </summary>
        public void Dispose()
        {
        }

        public Int16 Ano
        {
            get { return _Ano; }
            set { _Ano = value; }
        }

        public Int32 IDDESP
        {
            get { return _IDDESP; }
            set { _IDDESP = value; }
        }

        public string EstadoAutorizacaoSuperiorPagamento
        {
            get { return _EstadoAutorizacaoSuperiorPagamento; }
            set { _EstadoAutorizacaoSuperiorPagamento = value; }
        }

        public string FornecedorNIF
        {
            get { return _FornecedorNIF; }
            set { _FornecedorNIF = value; }
        }

        public string FornecedorNome
        {
            get { return _FornecedorNome; }
            set { _FornecedorNome = value; }
        }

        public int IDDespesaDocumento
        {
            get { return _IDDespesaDocumento; }
            set { _IDDespesaDocumento = value; }
        }

        public string NumeroDoc
        {
            get { return _NumeroDoc; }
            set { _NumeroDoc = value; }
        }

        public DateTime DataDoc
        {
            get { return _DataDoc; }
            set { _DataDoc = value; }
        }

        public decimal ValorDoc
        {
            get { return _ValorDoc; }
            set { _ValorDoc = value; }
        }

        public Int32 IDEnvioParaAutorizacao
        {
            get { return _IDEnvioParaAutorizacao; }
            set { _IDEnvioParaAutorizacao = value; }
        }

        public string DescricaoEnvioAutorizacao
        {
            get { return _DescricaoEnvioAutorizacao; }
            set { _DescricaoEnvioAutorizacao = value; }
        }

        #endregion

    }
}
