/*
 * Serializable data holder for one record: four private fields, each read and written unchanged
 * through a matching property, with no validation or derived values.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEACD_CabimentosTotalmenteLancados : IDisposable
    {
        #region " Definição "
        private short _AnoCAB;
        private int _IDCAB;
        private string _Login;
        /// <summary>
        /// Until set, this is DateTime.MinValue and _Login is null, so readers cannot tell an unset
        /// value from a loaded one.
        /// </summary>
        private System.DateTime _DataLancamentoTotal;
        #endregion

        #region " Class Constructor, Dispose "
        public BEACD_CabimentosTotalmenteLancados() { }
        /// <summary>
        /// Releases nothing, so wrapping an instance in using has no effect.
        /// </summary>
        public void Dispose(){}
        #endregion

        #region " Propriedades "
        public short AnoCAB { get => _AnoCAB; set => _AnoCAB = value; }
        public int IDCAB { get => _IDCAB; set => _IDCAB = value; }
        public string Login { get => _Login; set => _Login = value; }
        public DateTime DataLancamentoTotal { get => _DataLancamentoTotal; set => _DataLancamentoTotal = value; }
        #endregion

    }
}
