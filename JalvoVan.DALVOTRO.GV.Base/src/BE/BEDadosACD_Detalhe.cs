using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEDadosACD_Detalhe
    {
        #region " Definição """"
        private int nl;
        private short nm;
        private int nn;
        private bool no;
        private string np;
        private string nq;
        private DateTime nr;
        private DateTime ns;
        private TimeSpan nt;
        private TimeSpan nu;
        private string nv;
        private string nw;
        private bool nx;
        private string ny;
        private string nz;
        private bool oa;
        private bool ob;
        #endregion

        #region " Propriedades """"
        public int NumeradorCabecalho { get => nl; set => nl = value; }
        public short AnoACD { get => nm; set => nm = value; }
        public int NumeradorACD { get => nn; set => nn = value; }
        public bool ExternoUM { get => no; set => no = value; }
        public string NumeroMecanografico { get => np; set => np = value; }
        public string Nome { get => nq; set => nq = value; }
        public DateTime DataPartida { get => nr; set => nr = value; }
        public DateTime DataRegresso { get => ns; set => ns = value; }
        public TimeSpan HoraPartida { get => nt; set => nt = value; }
        public TimeSpan HoraRegresso { get => nu; set => nu = value; }
        public string DescricaoMissao { get => nv; set => nv = value; }
        public string Observacoes { get => nw; set => nw = value; }
        public bool IsAditamento { get => nx; set => nx = value; }
        public string IDEstadoProcessoACD { get => ny; set => ny = value; }
        public string DescricaoEstadoProcessoACD { get => nz; set => nz = value; }
        public bool IsEncerrado { get => oa; set => oa = value; }
        public bool IsMotorista { get => ob; set => ob = value; }
        #endregion
    }
}
