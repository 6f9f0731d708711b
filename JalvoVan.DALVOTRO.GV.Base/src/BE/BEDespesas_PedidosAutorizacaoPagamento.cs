/*
 * Serializable holder for a year, an ID, a string state and a second ID, each behind a plain
 * get/set property with no checks.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesas_PedidosAutorizacaoPagamento : IDisposable
    {
        private Int16 _Ano;
        private int _ID;
        private string _EstadoAutorizacaoSuperiorPagamento;
        private int _IDPedidoAutorizacaoSuperiorPagamento;

        public BEDespesas_PedidosAutorizacaoPagamento()
        {
        }

        /// <summary>
        /// Dispose releases nothing and leaves every field as it was, so disposing, for example at
        /// the end of a using block, does not clear the values.
        /// </summary>
        public void Dispose()
        {
        }

        public Int16 Ano
        {
            get { return _Ano; }
            set { _Ano = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string EstadoAutorizacaoSuperiorPagamento
        {
            get { return _EstadoAutorizacaoSuperiorPagamento; }
            set { _EstadoAutorizacaoSuperiorPagamento = value; }
        }

        public int IDPedidoAutorizacaoSuperiorPagamento
        {
            get { return _IDPedidoAutorizacaoSuperiorPagamento; }
            set { _IDPedidoAutorizacaoSuperiorPagamento = value; }
        }
    }
}
