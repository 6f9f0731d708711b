/*
 * Holds one line of an expense document, linked by id to its document and to an expense request
 * line. It carries a description, an amount and two status trails: receipt validation and payment
 * authorization. Each trail pairs a status string with who acted and a nullable timestamp, and the
 * line has one free note. Every member is a plain get/set and the class enforces no order between
 * the two trails, so either can be set first; Dispose is empty.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaDocumentoLinha : IDisposable
    {
        #region Fields			
        private Int32 _id;
        private Int32 _iddespesadocumento;
        private Int32 _idpedidodespesalinha;
        private String _descricao;
        private Decimal _valor;
        /// <summary>
        /// Status is free text; no set of allowed values is checked here.
        /// </summary>
        private String _estadovalidacaorececao;
        private String _recececaovalidadapor;
        /// <summary>
        /// Nullable, so a line with no validation recorded keeps null, unlike the non-nullable
        /// dates on BEDespesaDocumento.
        /// </summary>
        private DateTime? _recececaovalidadaem;
        private String _estadoautorizacaopagamento;
        private String _autorizacaopagamentopor;
        /// <summary>
        /// Also nullable and null when never assigned.
        /// </summary>
        private DateTime? _autorizacaopagamentoem;
        /// <summary>
        /// One note field that the class does not tie to either trail.
        /// </summary>
        private String _notaestado;
        #endregion
        public BEDespesaDocumentoLinha()
        {
        }

        #region Propriedades
        public void Dispose()
        {

            // VOID
        }


        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public Int32 IDDespesaDocumento
        {
            get { return _iddespesadocumento; }
            set { _iddespesadocumento = value; }
        }

        public Int32 IDPedidoDespesaLinha
        {
            get { return _idpedidodespesalinha; }
            set { _idpedidodespesalinha = value; }
        }

        public String Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }

        public Decimal Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }

        public String EstadoValidacaoRececao
        {
            get { return _estadovalidacaorececao; }
            set { _estadovalidacaorececao = value; }
        }

        public String RecececaoValidadaPor
        {
            get { return _recececaovalidadapor; }
            set { _recececaovalidadapor = value; }
        }

        public DateTime? RecececaoValidadaEm
        {
            get { return _recececaovalidadaem; }
            set { _recececaovalidadaem = value; }
        }

        public String EstadoAutorizacaoPagamento
        {
            get { return _estadoautorizacaopagamento; }
            set { _estadoautorizacaopagamento = value; }
        }

        public String AutorizacaoPagamentoPor
        {
            get { return _autorizacaopagamentopor; }
            set { _autorizacaopagamentopor = value; }
        }

        public DateTime? AutorizacaoPagamentoEm
        {
            get { return _autorizacaopagamentoem; }
            set { _autorizacaopagamentoem = value; }
        }

        public String NotaEstado
        {
            get { return _notaestado; }
            set { _notaestado = value; }
        }

        #endregion
    }
}
