namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEProcessosACD_PendentesVerbas
    {
        #region " Definição """"
        private int oc;
        private short od;
        private bool oe;
        #endregion

        #region " Propriedades """"
        public int NumeradorACD { get => oc; set => oc = value; }
        public short Ano { get => od; set => od = value; }
        public bool PendentesVerbas { get => oe; set => oe = value; }
        #endregion
    }
}
