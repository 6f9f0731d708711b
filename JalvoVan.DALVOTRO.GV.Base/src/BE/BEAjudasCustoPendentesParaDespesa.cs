/*
 * Holds one row of data as a flat, mutable record. Every public property is a plain get/set over a
 * private field, with no validation, defaults or derived values, so a reader gets back exactly
 * what was last assigned. The class is marked serializable, so formatters that honour that
 * attribute copy the private fields, and renaming a field changes its serialized form. Its AnoACD
 * and NumeradorACD pair recurs under the same names in the detail, comprovativo and ID classes of
 * this namespace.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEAjudasCustoPendentesParaDespesa
    {
        /// <summary>
        /// Until assigned, the int, short, Int32 and decimal fields read as zero, the strings as
        /// null, the bools as false and the DateTime fields as DateTime.MinValue. A zero or
        /// MinValue therefore cannot be told apart from a value that was never set.
        /// </summary>
        private int _AnoACD;
        private int _NumeradorACD;
        private int _AnoPDSP;
        private int _IDPDSP;
        private string _ReferenciaPDSP;
        private string _NIFFornecedor;
        private string _NomeFornecedor;
        /// <summary>
        /// ValorCAB and ValorNE are decimal, so amounts keep exact base-ten digits; nothing in the
        /// class ties one amount to the other.
        /// </summary>
        private decimal _ValorCAB;
        private Int32 _IDNotaEncomenda;
        private string _ReferenciaNE;
        private decimal _ValorNE;
        private string _DescricaoMissao;
        private DateTime _DataCAB;
        private DateTime _DataNE;
        private string _EstadoACD;
        /// <summary>
        /// PodeCriarResumoDespesa and DespesaEmitida are stored flags, not computed from the other
        /// fields, so whoever fills the record must set them.
        /// </summary>
        private bool _PodeCriarResumoDespesa;
        private bool _DespesaEmitida;
        /// <summary>
        /// AnoDESP and AnoAditamento are short while AnoACD and AnoPDSP are int. An int value needs
        /// a cast to be assigned here, and values outside -32768 to 32767 do not fit.
        /// </summary>
        private short _AnoDESP;
        private Int32 _IDDESP;
        private short _AnoAditamento;
        private int _NumeradorAditamento;
        private int _NumeradorCabecalho;
        /// <summary>
        /// IsAditamento sits beside AnoAditamento and NumeradorAditamento, but nothing keeps the
        /// three consistent: setting one leaves the others as they were.
        /// </summary>
        private bool _IsAditamento;
        private string _ZalreVanRegisto;
        private bool _TemCarimbo;
    
        public int AnoACD
        {
            get { return _AnoACD; }
            set { _AnoACD = value; }
        }
        public int NumeradorACD
        {
            get { return _NumeradorACD; }
            set { _NumeradorACD = value; }
        }
    
        public int AnoPDSP
        {
            get { return _AnoPDSP; }
            set { _AnoPDSP = value; }
        }
    
        public int IDPDSP
        {
            get { return _IDPDSP; }
            set { _IDPDSP = value; }
        }
    
        public string ReferenciaPDSP
        {
            get { return _ReferenciaPDSP; }
            set { _ReferenciaPDSP = value; }
        }
    
        public string NIFFornecedor
        {
            get { return _NIFFornecedor; }
            set { _NIFFornecedor = value; }
        }
    
        public string NomeFornecedor
        {
            get { return _NomeFornecedor; }
            set { _NomeFornecedor = value; }
        }
    
        public decimal ValorCAB
        {
            get { return _ValorCAB; }
            set { _ValorCAB = value; }
        }
    
        public Int32  IDNotaEncomenda
        {
            get { return _IDNotaEncomenda; }
            set { _IDNotaEncomenda = value; }
        }
        
        public string ReferenciaNE
        {
            get { return _ReferenciaNE; }
            set { _ReferenciaNE = value; }
        }
    
        public decimal ValorNE
        {
            get { return _ValorNE; }
            set { _ValorNE = value; }
        }
    
        public string DescricaoMissao
        {
            get { return _DescricaoMissao; }
            set { _DescricaoMissao = value; }
        }
    
        public DateTime DataCAB
        {
            get { return _DataCAB; }
            set { _DataCAB = value; }
        }
    
        public DateTime DataNE
        {
            get { return _DataNE; }
            set { _DataNE = value; }
        }
    
        public string EstadoACD
        {
            get { return _EstadoACD; }
            set { _EstadoACD = value; }
        }
    
        public bool PodeCriarResumoDespesa
        {
            get { return _PodeCriarResumoDespesa; }
            set { _PodeCriarResumoDespesa = value; }
        }
    
        public bool DespesaEmitida
        {
            get { return _DespesaEmitida; }
            set { _DespesaEmitida = value; }
        }
    
        public short AnoDESP
        {
            get { return _AnoDESP; }
            set { _AnoDESP = value; }
        }
    
        public Int32 IDDESP
        {
            get { return _IDDESP; }
            set { _IDDESP = value; }
        }

        public short AnoAditamento
        {
            get { return _AnoAditamento; }
            set { _AnoAditamento = value; }
        }

        public int NumeradorAditamento
        {
            get { return _NumeradorAditamento; }
            set { _NumeradorAditamento = value; }
        }

        public int NumeradorCabecalho
        {
            get { return _NumeradorCabecalho; }
            set { _NumeradorCabecalho = value; }
        }

        public bool IsAditamento
        {
            get { return _IsAditamento; }
            set { _IsAditamento = value; }
        }

        public string ZalreVanRegisto
        {
            get { return _ZalreVanRegisto; }
            set { _ZalreVanRegisto = value; }
        }

        public bool TemCarimbo
        {
            get { return _TemCarimbo; }
            set { _TemCarimbo = value; }
        }
    }
}
