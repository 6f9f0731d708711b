/*
 * Holds the settings of one responsibility centre within a group: its identifiers, code and
 * description, and per-kind plafond amounts with flags for whether each check is active and
 * whether it runs automatically. Every property is a direct get/set over a private field, so no
 * flag is kept consistent with its amount. A plafond amount can be set while its active flag stays
 * false, and the reverse is also possible. Unset instances read false, 0 and null. The subclass
 * BEGruposEntidades_CentrosResponsabilidadeInfoAdmin reuses all of these members unchanged.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEGruposEntidades_CentrosResponsabilidade : IDisposable
    {
        private int _ID;
        private int _IDGrupo;
        /// <summary>
        /// The field name differs from its property, which is CentroResponsabilidade without the
        /// prefix, so a search for the property name will not find this field.
        /// </summary>
        private string _strCentroResponsabilidade;
        private string _DescricaoCentroResponsabilidade;
        /// <summary>
        /// Cabimentos and DRH use a separate Ativo flag paired with a bare amount field.
        /// Compromissos and despesas instead group their amount and flags under a shared prefix,
        /// with _Valor, _ValidacaoAtiva and _ValidacaoAutomatica suffixes.
        /// </summary>
        private bool _PlafondCabimentosAtivo;
        private decimal _PlafondCabimentos;
        private bool _PlafondDRHAtivo;
        private decimal _PlafondDRH;
        /// <summary>
        /// The three Encerramento flags are separate booleans per kind, so closing one kind leaves
        /// the others as they were.
        /// </summary>
        private bool _EncerramentoCabimentos;
        private bool _EncerramentoCompromissos;
        private bool _EncerramentoDespesas;
        /// <summary>
        /// These automatic-validation flags cover cabimentos and DRH. The matching flags for
        /// compromissos and despesas sit in their own prefixed groups below.
        /// </summary>
        private bool _Cabimentos_ValidacaoAutomatica;
        private bool _DRH_ValidacaoAutomatica;
        /// <summary>
        /// Compromissos group: the amount plus two flags. It mirrors the despesas group that
        /// follows, field for field.
        /// </summary>
        private decimal _PlafondCompromissos_Valor;
        private bool _PlafondCompromissos_ValidacaoAtiva;
        private bool _PlafondCompromissos_ValidacaoAutomatica;
        private decimal _PlafondDespesas_Valor;
        private bool _PlafondDespesas_ValidacaoAtiva;
        private bool _PlafondDespesas_ValidacaoAutomatica;

        /// <summary>
        /// The explicit parameterless constructor only does default initialisation, and the
        /// InfoAdmin subclass's implicit constructor chains to it.
        /// </summary>
        public BEGruposEntidades_CentrosResponsabilidade() { }
        public void Dispose() { }

        public int ID
        {
            set { this._ID = value; }
            get { return this._ID; }
        }
        public int IDGrupo
        {
            set { this._IDGrupo = value; }
            get { return this._IDGrupo; }
        }
        public string CentroResponsabilidade
        {
            set { this._strCentroResponsabilidade = value; }
            get { return this._strCentroResponsabilidade; }
        }
        public string DescricaoCentroResponsabilidade
        {
            set { this._DescricaoCentroResponsabilidade = value; }
            get { return this._DescricaoCentroResponsabilidade; }
        }
        public bool PlafondCabimentosAtivo
        {
            set { this._PlafondCabimentosAtivo = value; }
            get { return this._PlafondCabimentosAtivo; }
        }
        public decimal PlafondCabimentos
        {
            set { this._PlafondCabimentos = value; }
            get { return this._PlafondCabimentos; }
        }
        public bool PlafondDRHAtivo
        {
            set { this._PlafondDRHAtivo = value; }
            get { return this._PlafondDRHAtivo; }
        }
        public decimal PlafondDRH
        {
            set { this._PlafondDRH = value; }
            get { return this._PlafondDRH; }
        }
        public bool EncerramentoCabimentos
        {
            set { this._EncerramentoCabimentos = value; }
            get { return this._EncerramentoCabimentos; }
        }
        public bool EncerramentoCompromissos
        {
            set { this._EncerramentoCompromissos = value; }
            get { return this._EncerramentoCompromissos; }
        }
        public bool EncerramentoDespesas
        {
            set { this._EncerramentoDespesas = value; }
            get { return this._EncerramentoDespesas; }
        }
        public bool Cabimentos_ValidacaoAutomatica
        {
            set { this._Cabimentos_ValidacaoAutomatica = value; }
            get { return this._Cabimentos_ValidacaoAutomatica; }
        }
        public bool DRH_ValidacaoAutomatica
        {
            set { this._DRH_ValidacaoAutomatica = value; }
            get { return this._DRH_ValidacaoAutomatica; }
        }
        public decimal PlafondCompromissos_Valor
        {
            set { this._PlafondCompromissos_Valor = value; }
            get { return this._PlafondCompromissos_Valor; }
        }
        public bool PlafondCompromissos_ValidacaoAtiva
        {
            set { this._PlafondCompromissos_ValidacaoAtiva = value; }
            get { return this._PlafondCompromissos_ValidacaoAtiva; }
        }
        public bool PlafondCompromissos_ValidacaoAutomatica
        {
            set { this._PlafondCompromissos_ValidacaoAutomatica = value; }
            get { return this._PlafondCompromissos_ValidacaoAutomatica; }
        }
        public decimal PlafondDespesas_Valor
        {
            set { this._PlafondDespesas_Valor = value; }
            get { return this._PlafondDespesas_Valor; }
        }
        public bool PlafondDespesas_ValidacaoAtiva
        {
            set { this._PlafondDespesas_ValidacaoAtiva = value; }
            get { return this._PlafondDespesas_ValidacaoAtiva; }
        }
        public bool PlafondDespesas_ValidacaoAutomatica
        {
            set { this._PlafondDespesas_ValidacaoAutomatica = value; }
            get { return this._PlafondDespesas_ValidacaoAutomatica; }
        }
    }
}
