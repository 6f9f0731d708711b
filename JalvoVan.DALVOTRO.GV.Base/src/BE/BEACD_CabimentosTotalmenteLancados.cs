using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Serializable so instances can be copied by the runtime serializer; Dispose is empty, so a
    /// using block around this record releases nothing.
    /// </summary>
    [Serializable]
    public class BEACD_CabimentosTotalmenteLancados : IDisposable
    {
        #region " Definição "
        private short of;
        private int og;
        private string oh;
        /// <summary>
        /// Defaults to DateTime.MinValue until DataLancamentoTotal is assigned.
        /// </summary>
        private System.DateTime oi;
        #endregion

        #region " Class Constructor, Dispose "
        public BEACD_CabimentosTotalmenteLancados() { }
        public void Dispose(){}
        #endregion

        #region " Propriedades "
        public short AnoCAB { get => of; set => of = value; }
        public int IDCAB { get => og; set => og = value; }
        public string Login { get => oh; set => oh = value; }
        public DateTime DataLancamentoTotal { get => oi; set => oi = value; }
        #endregion

    }
}
