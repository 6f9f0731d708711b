namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEProcessosACD_PendentesVerbas
    {
        #region " Definição """"
        private int _NumeradorACD;
        private short _Ano;
        private bool _PendentesVerbas;
        #endregion

        #region " Propriedades """"
        public int NumeradorACD { get => _NumeradorACD; set => _NumeradorACD = value; }
        public short Ano { get => _Ano; set => _Ano = value; }
        public bool PendentesVerbas { get => _PendentesVerbas; set => _PendentesVerbas = value; }
        #endregion
    }
}
