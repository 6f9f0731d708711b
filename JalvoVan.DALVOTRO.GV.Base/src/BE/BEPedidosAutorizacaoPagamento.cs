/*
 * Holds one payment-authorisation request as a plain mutable object: seven private fields, each
 * read and written unchanged through a matching property, with no validation. The class is marked
 * [Serializable], and its Dispose releases nothing, so a using block around it changes nothing
 * beyond scope.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{

    /// <summary>
    /// Business entity para a "GIAF.PedidosAutorizacaoPagamento"
    /// </summary>
    [Serializable]
    public class BEPedidosAutorizacaoPagamento : IDisposable
    {
        // Variáveis locais
        private Int32 e_ID;
        private Int16 e_Ano;
        private string e_Descricao;
        /// <summary>
        /// Non-nullable, so an unassigned instance reports DateTime.MinValue here rather than null.
        /// A caller therefore cannot tell a missing date from a real one by testing for null.
        /// </summary>
        private DateTime e_Data;
        private string e_Login;
        private string e_EstadoAutorizacaoSuperiorPagamento;
        private string e_CodigoUnidade;

        // Construtor
        public BEPedidosAutorizacaoPagamento()
        { }

        // Dispose
        public void Dispose()
        { }

        //	Propriedades
        public Int32 ID
        {
            get { return e_ID; }
            set { e_ID = value; }
        }
        public Int16 Ano
        {
            get { return e_Ano; }
            set { e_Ano = value; }
        }
        public string Descricao
        {
            get { return e_Descricao; }
            set { e_Descricao = value; }
        }
        public DateTime Data
        {
            get { return e_Data; }
            set { e_Data = value; }
        }
        public string Login
        {
            get { return e_Login; }
            set { e_Login = value; }
        }
        public string EstadoAutorizacaoSuperiorPagamento
        {
            get { return e_EstadoAutorizacaoSuperiorPagamento; }
            set { e_EstadoAutorizacaoSuperiorPagamento = value; }
        }
        public string CodigoUnidade
        {
            get { return e_CodigoUnidade; }
            set { e_CodigoUnidade = value; }
        }
    }
}
