/*
 * Carries the keys for numbering ACD headers: year, expense id, expense request id and a header
 * counter, each a plain get/set. The empty Dispose lets instances sit in using blocks.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesasCabecalhosACD : IDisposable
    {
        #region Fields			
        private Int16 _ano;
        private Int32 _iddespesa;
        private Int32 _idpedidodespesa;
        /// <summary>
        /// Starts at 0; nothing here increments it or checks it against the other keys.
        /// </summary>
        private Int32 _numeradorcabecalhoacd;
        #endregion
        public BEDespesasCabecalhosACD()
        {
        }

        #region Propriedades
        public void Dispose()
        {

            // VOID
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

        public Int32 IDPedidoDespesa
        {
            get { return _idpedidodespesa; }
            set { _idpedidodespesa = value; }
        }

        public Int32 NumeradorCabecalhoACD
        {
            get { return _numeradorcabecalhoacd; }
            set { _numeradorcabecalhoacd = value; }
        }

        #endregion
    }
}
