using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEDadosACD_Detalhe
    {
        #region " Definição """"
        private int _NumeradorCabecalho;
        private short _AnoACD;
        private int _NumeradorACD;
        private bool _ExternoUM;
        private string _NumeroMecanografico;
        private string _Nome;
        private DateTime _DataPartida;
        private DateTime _DataRegresso;
        private TimeSpan _HoraPartida;
        private TimeSpan _HoraRegresso;
        private string _DescricaoMissao;
        private string _Observacoes;
        private bool _IsAditamento;
        private string _IDEstadoProcessoACD;
        private string _DescricaoEstadoProcessoACD;
        private bool _IsEncerrado;
        private bool _IsMotorista;
        #endregion

        #region " Propriedades """"
        public int NumeradorCabecalho { get => _NumeradorCabecalho; set => _NumeradorCabecalho = value; }
        public short AnoACD { get => _AnoACD; set => _AnoACD = value; }
        public int NumeradorACD { get => _NumeradorACD; set => _NumeradorACD = value; }
        public bool ExternoUM { get => _ExternoUM; set => _ExternoUM = value; }
        public string NumeroMecanografico { get => _NumeroMecanografico; set => _NumeroMecanografico = value; }
        public string Nome { get => _Nome; set => _Nome = value; }
        public DateTime DataPartida { get => _DataPartida; set => _DataPartida = value; }
        public DateTime DataRegresso { get => _DataRegresso; set => _DataRegresso = value; }
        public TimeSpan HoraPartida { get => _HoraPartida; set => _HoraPartida = value; }
        public TimeSpan HoraRegresso { get => _HoraRegresso; set => _HoraRegresso = value; }
        public string DescricaoMissao { get => _DescricaoMissao; set => _DescricaoMissao = value; }
        public string Observacoes { get => _Observacoes; set => _Observacoes = value; }
        public bool IsAditamento { get => _IsAditamento; set => _IsAditamento = value; }
        public string IDEstadoProcessoACD { get => _IDEstadoProcessoACD; set => _IDEstadoProcessoACD = value; }
        public string DescricaoEstadoProcessoACD { get => _DescricaoEstadoProcessoACD; set => _DescricaoEstadoProcessoACD = value; }
        public bool IsEncerrado { get => _IsEncerrado; set => _IsEncerrado = value; }
        public bool IsMotorista { get => _IsMotorista; set => _IsMotorista = value; }
        #endregion
    }
}
