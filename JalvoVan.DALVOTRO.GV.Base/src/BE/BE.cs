/*
 * Plain data-carrier classes for internal transfers, transfer rules and groups, administered
 * units, users, cash-desk totals and states, and a yearly bibliographic validation map. Each class
 * keeps private backing fields behind get/set properties whose setters accept any value, including
 * null strings, zero or negative numbers and default dates. BETransferenciaInterna,
 * BEUnidadesPremissao, BEUtilizador and BEValidacaoBibliograficaMapaAnual are marked Serializable
 * and implement IDisposable with an empty Dispose. The only computed members are three read-only
 * description getters, which replace the code "OrcamentoEstado" with a display label and otherwise
 * return the stored value. No class here calls another, so no call order is required.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    /// <summary>
    /// Entity Object for BETransferenciaInterna view
    /// </summary>
    [Serializable]
    public class BETransferenciaInterna : IDisposable
    {
        /// <summary>
        /// Year of the transfer. As a short it holds values from -32768 to 32767, which covers any
        /// four-digit year, and it stays 0 until set.
        /// </summary>
        private short _ano;
        /// <summary>
        /// Numeric identifier exposed as ID. It is independent of _ano here, so nothing in this
        /// class stops two objects from sharing the same pair.
        /// </summary>
        private int _id;
        /// <summary>
        /// The debit side is held as a code plus its description, with subcentre and project
        /// account beside them; the credit fields below mirror this set one to one.
        /// </summary>
        private string _centroResponsabilidadeDebito;
        private string _centroResponsabilidadeDebitoDescricao;
        private string _subCentroDebito;
        private string _subCentroDebitoDescricao;
        private string _contaProjetoDebito;
        private string _centroResponsabilidadeCredito;
        private string _centroResponsabilidadeCreditoDescricao;
        private string _subCentroCredito;
        private string _subCentroCreditoDescricao;
        private string _contaProjetoCredito;
        /// <summary>
        /// Transfer amount as decimal, which avoids binary rounding of currency values; it stays 0
        /// until assigned.
        /// </summary>
        private decimal _valor;
        private string _tipoTransferenciasInternas;
        private string _tipoTransferenciasInternasDescricao;
        /// <summary>
        /// Date fields are non-nullable DateTime, so an unset date reads as DateTime.MinValue and
        /// cannot be told apart from a value explicitly set to that minimum.
        /// </summary>
        private DateTime _dataPretendidaEfectivacao;
        private string _estado;
        private DateTime _dataEstado;
        private string _observacoes;
        /// <summary>
        /// Each audit step (inserted, altered, authorised by UO, authorised by ADM) is kept as a
        /// timestamp, a login in the _Por field and a display name in the _Por_Nome field; the
        /// three are set separately and nothing here keeps them consistent.
        /// </summary>
        private DateTime _inseridoEm;
        private string _inseridoPor_Nome;
        private string _inseridoPor;
        private DateTime _alteradoEm;
        private string _alteradoPor_Nome;
        private string _alteradoPor;
        private DateTime _autorizadoUO_Em;
        private string _autorizadoUO_Por_Nome;
        private string _autorizadoUO_Por;
        private DateTime _autorizadoADM_Em;
        private string _autorizadoADM_Por_Nome;
        private string _autorizadoADM_Por;

        /// <summary>
        /// Leaves every field at its default: strings null, numbers 0 and dates DateTime.MinValue,
        /// so callers must fill each property they rely on.
        /// </summary>
        public BETransferenciaInterna()
        {
           
        }

        /// <summary>
        /// Empty body: a using block or an explicit Dispose call releases nothing, and the object's
        /// properties stay readable afterwards.
        /// </summary>
        public void Dispose()
        {
        }

        public short Ano
        {
            get { return this._ano; }
            set { this._ano = value; }
        }

        public Int32 ID
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public string CentroResponsabilidadeDebito
        {
            get { return this._centroResponsabilidadeDebito; }
            set { this._centroResponsabilidadeDebito = value; }
        }

        public string CentroResponsabilidadeDebitoDescricao
        {
            get { return this._centroResponsabilidadeDebitoDescricao; }
            set { this._centroResponsabilidadeDebitoDescricao = value; }
        }

        public string SubCentroDebito
        {
            get { return this._subCentroDebito; }
            set { this._subCentroDebito = value; }
        }

        public string SubCentroDebitoDescricao
        {
            get { return this._subCentroDebitoDescricao; }
            set { this._subCentroDebitoDescricao = value; }
        }

        public string ContaProjetoDebito
        {
            get { return this._contaProjetoDebito; }
            set { this._contaProjetoDebito = value; }
        }

        public string CentroResponsabilidadeCredito
        {
            get { return this._centroResponsabilidadeCredito; }
            set { this._centroResponsabilidadeCredito = value; }
        }

        public string CentroResponsabilidadeCreditoDescricao
        {
            get { return this._centroResponsabilidadeCreditoDescricao; }
            set { this._centroResponsabilidadeCreditoDescricao = value; }
        }

        public string SubCentroCredito
        {
            get { return this._subCentroCredito; }
            set { this._subCentroCredito = value; }
        }

        public string SubCentroCreditoDescricao
        {
            get { return this._subCentroCreditoDescricao; }
            set { this._subCentroCreditoDescricao = value; }
        }

        public string ContaProjetoCredito
        {
            get { return this._contaProjetoCredito; }
            set { this._contaProjetoCredito = value; }
        }

        /// <summary>
        /// The setter accepts zero and negative amounts; this class does not check the sign or tie
        /// the amount to the debit or credit side.
        /// </summary>
        public decimal Valor
        {
            get { return this._valor; }
            set { this._valor = value; }
        }

        public string TipoTransferenciasInternas
        {
            get { return this._tipoTransferenciasInternas; }
            set { this._tipoTransferenciasInternas = value; }
        }

        public string TipoTransferenciasInternasDescricao
        {
            get { return this._tipoTransferenciasInternasDescricao; }
            set { this._tipoTransferenciasInternasDescricao = value; }
        }

        public DateTime DataPretendidaEfectivacao
        {
            get { return this._dataPretendidaEfectivacao; }
            set { this._dataPretendidaEfectivacao = value; }
        }

        /// <summary>
        /// Estado is a free string paired with DataEstado; updating one does not touch the other,
        /// so callers must set both together.
        /// </summary>
        public string Estado
        {
            get { return this._estado; }
            set { this._estado = value; }
        }

        public DateTime DataEstado
        {
            get { return this._dataEstado; }
            set { this._dataEstado = value; }
        }

        public string Observacoes
        {
            get { return this._observacoes; }
            set { this._observacoes = value; }
        }

        public DateTime InseridoEm
        {
            get { return this._inseridoEm; }
            set { this._inseridoEm = value; }
        }

        public string InseridoPor_Nome
        {
            get { return this._inseridoPor_Nome; }
            set { this._inseridoPor_Nome = value; }
        }

        public string InseridoPor
        {
            get { return this._inseridoPor; }
            set { this._inseridoPor = value; }
        }
        public DateTime AlteradoEm
        {
            get { return this._alteradoEm; }
            set { this._alteradoEm = value; }
        }

        public string AlteradoPor_Nome
        {
            get { return this._alteradoPor_Nome; }
            set { this._alteradoPor_Nome = value; }
        }

        public string AlteradoPor
        {
            get { return this._alteradoPor; }
            set { this._alteradoPor = value; }
        }

        /// <summary>
        /// The UO and ADM authorisation dates default to DateTime.MinValue, which is the only
        /// marker here of a step not yet recorded.
        /// </summary>
        public DateTime AutorizadoUO_Em
        {
            get { return this._autorizadoUO_Em; }
            set { this._autorizadoUO_Em = value; }
        }

        public string AutorizadoUO_Por_Nome
        {
            get { return this._autorizadoUO_Por_Nome; }
            set { this._autorizadoUO_Por_Nome = value; }
        }

        public string AutorizadoUO_Por
        {
            get { return this._autorizadoUO_Por; }
            set { this._autorizadoUO_Por = value; }
        }
        public DateTime AutorizadoADM_Em
        {
            get { return this._autorizadoADM_Em; }
            set { this._autorizadoADM_Em = value; }
        }

        public string AutorizadoADM_Por_Nome
        {
            get { return this._autorizadoADM_Por_Nome; }
            set { this._autorizadoADM_Por_Nome = value; }
        }

        public string AutorizadoADM_Por
        {
            get { return this._autorizadoADM_Por; }
            set { this._autorizadoADM_Por = value; }
        }
    }

    /// <summary>
    /// Entity Object for BETransferenciaInterna_List class. This class extends the
    /// BETransferenciaInterna class and adds additional properties that are specific to
    /// the needs of the GridView for BETransferenciaInterna Maintenance
    /// </summary>
    public class BETransferenciaInterna_List : BETransferenciaInterna
    {
        /// <summary>
        /// Extra fields for list display. Because the class derives from BETransferenciaInterna, it
        /// carries all of the base fields as well, and a derived object can be passed wherever the
        /// base type is expected.
        /// </summary>
        private string _dimensaoDebitoDescricao;
        private string _dimensaoCreditoDescricao;
        private string _observacoesGIAF;

        public string DimensaoDebitoDescricao 
        { 
            get { return this._dimensaoDebitoDescricao; }
            set { this._dimensaoDebitoDescricao = value; }
        }

        public string DimensaoCreditoDescricao
        {
            get { return this._dimensaoCreditoDescricao; }
            set { this._dimensaoCreditoDescricao = value; }
        }

        /// <summary>
        /// Kept separate from the inherited Observacoes property; setting one does not change the
        /// other.
        /// </summary>
        public string ObservacoesGIAF
        {
            get { return this._observacoesGIAF; }
            set { this._observacoesGIAF = value; }
        }

    }

    /// <summary>
    /// Entity Object for BETransferenciasInternasRegras view
    /// </summary>    
    public class BETransferenciasInternasRegras
    {
        /// <summary>
        /// Fields without an access modifier are private by default inside a class, the same as the
        /// explicitly private fields in the other classes.
        /// </summary>
        short _ano;
        string _grupoTipoSubCentro_Debito;
        string _contaProjeto_Debito;
        string _grupoTipoSubCentro_Credito;
        string _contaProjeto_Credito;
        /// <summary>
        /// Defaults to false, so a rule object that is never given a value reads as not requiring
        /// validation.
        /// </summary>
        Boolean _requerValidacao;

        public short Ano
        {
            get { return this._ano; }
            set { this._ano = value; }
        }

        public string GrupoTipoSubCentro_Debito
        {
            get { return this._grupoTipoSubCentro_Debito; }
            set { this._grupoTipoSubCentro_Debito = value; }
        }

        public string ContaProjeto_Debito
        {
            get { return this._contaProjeto_Debito; }
            set { this._contaProjeto_Debito = value; }
        }

        public string GrupoTipoSubCentro_Credito
        {
            get { return this._grupoTipoSubCentro_Credito; }
            set { this._grupoTipoSubCentro_Credito = value; }
        }

        public string ContaProjeto_Credito
        {
            get { return this._contaProjeto_Credito; }
            set { this._contaProjeto_Credito = value; }
        }

        public Boolean RequerValidacao
        {
            get { return this._requerValidacao; }
            set { this._requerValidacao = value; }
        }

        /// <summary>
        /// Read-only, computed on every get from GrupoTipoSubCentro_Debito. The comparison is
        /// ordinal and case-sensitive: "OrcamentoEstado" returns "Orçamento de Estado",
        /// "orcamentoestado" or "Outro" come back unchanged, and a null group returns null because
        /// the equality test is false and the else branch returns the field as is.
        /// </summary>
        public string GrupoTipoSubCentro_DebitoDescricao
        {
            get 
            {
                // The empty-string start value is overwritten in both branches, so it never
                // reaches the caller; a null group still yields null, not "".
                string descricao = "";
                if (GrupoTipoSubCentro_Debito == "OrcamentoEstado")
                {
                    descricao = "Orçamento de Estado";
                }
                else
                {
                    descricao = this.GrupoTipoSubCentro_Debito;
                }

                return descricao;
            }
           
        }

        /// <summary>
        /// Same mapping as the debit getter but applied to GrupoTipoSubCentro_Credito; a change to
        /// the label or to the matched code has to be repeated in both getters and in
        /// GrupoDescricao to keep them in step.
        /// </summary>
        public string GrupoTipoSubCentro_CreditoDescricao
        {
            get
            {
                string descricao = "";
                if (GrupoTipoSubCentro_Credito == "OrcamentoEstado")
                {
                    descricao = "Orçamento de Estado";
                }
                else
                {
                    descricao = this.GrupoTipoSubCentro_Credito;
                }

                return descricao;
            }
        }

    }

    /// <summary>
    /// Entity Object for BETransferenciasInternasGrupos view
    /// </summary>    
    public class BETransferenciasInternasGrupos
    {
        /// <summary>
        /// Links a subcentre type to a group for a given year; Grupo is the value that
        /// GrupoDescricao turns into display text.
        /// </summary>
        short _ano;
        string _tipoSubCentro;
        string _tipoSubCentroDescricao;
        string _grupo;

        public short Ano
        {
            get { return this._ano; }
            set { this._ano = value; }
        }

        public string TipoSubCentro
        {
            get { return this._tipoSubCentro; }
            set { this._tipoSubCentro = value; }
        }

        public string TipoSubCentroDescricao
        {
            get { return this._tipoSubCentroDescricao; }
            set { this._tipoSubCentroDescricao = value; }
        }

        public string Grupo
        {
            get { return this._grupo; }
            set { this._grupo = value; }
        }

        /// <summary>
        /// Computed on each read from Grupo with the same exact-match rule as the rule getters:
        /// "OrcamentoEstado" becomes "Orçamento de Estado", and any other value, including null,
        /// comes back unchanged. There is no setter, so the label cannot be stored.
        /// </summary>
        public string GrupoDescricao
        {
            get
            {
                // Initial value is replaced in both branches below and is never returned.
                string descricao = "";

                if (Grupo == "OrcamentoEstado")
                { descricao = "Orçamento de Estado"; }
                else
                { descricao = this.Grupo; }

                return descricao;
            }
        }

    }

    /// <summary>
    /// Entity Object for BEUnidadeAdministrada. A Unidade of Administração implies that
    /// The user logged in your Application may realize some actions on it
    /// </summary>
    public class BEUnidadeAdministrada
    {
        /// <summary>
        /// All five fields are independent strings; nothing in this class checks that CodigoUnidade
        /// and CentroResponsabilidade belong together.
        /// </summary>
        private string _origemAcesso;
        private string _perfilCargo;
        private string _codigoUnidade;
        private string _nomeUnidade;
        private string _centroResponsabilidade;

        public string OrigemAcesso
        {
            get { return this._origemAcesso; }
            set { this._origemAcesso = value; }
        }

        public string PerfilCargo
        {
            get { return this._perfilCargo; }
            set { this._perfilCargo = value; }
        }

        public string CodigoUnidade
        {
            get { return this._codigoUnidade; }
            set { this._codigoUnidade = value; }
        }

        public string NomeUnidade
        {
            get { return this._nomeUnidade; }
            set { this._nomeUnidade = value; }
        }

        public string CentroResponsabilidade
        {
            get { return this._centroResponsabilidade; }
            set { this._centroResponsabilidade = value; }
        }
    }

    /// <summary>
    /// Entity Object for BEUnidadesPremissao view
    /// </summary>
    [Serializable]
    public class BEUnidadesPremissao:IDisposable
    {
        /// <summary>
        /// The backing field name starts with a capital letter, unlike the others, but it is still
        /// private and reached only through Codigo.
        /// </summary>
        string _Codigo;
        string _descricao;
        string _codigoUnidadeMae;

        public BEUnidadesPremissao()
        {
            
        }
        /// <summary>
        /// Empty Dispose: disposing releases nothing and leaves Codigo, Descricao and
        /// CodigoUnidadeMae readable.
        /// </summary>
        public void Dispose()
        {
        }
        public string Codigo
        {
            get { return this._Codigo; }
            set { this._Codigo = value; }
        }

        public string Descricao
        {
            get { return this._descricao; }
            set { this._descricao = value; }
        }

        /// <summary>
        /// Holds the code of another unit as a plain string; no link to a BEUnidadesPremissao
        /// object is kept or resolved here.
        /// </summary>
        public string CodigoUnidadeMae
        {
            get { return this._codigoUnidadeMae; }
            set { this._codigoUnidadeMae = value; }
        }
    }

    /// <summary>
    /// Entity Object for BEUtilizador class.
    /// </summary>
    [Serializable]
    public class BEUtilizador : IDisposable
    {
        /// <summary>
        /// _delegadoPor and _delegadoEm stay null and DateTime.MinValue when no delegation is set;
        /// nothing here requires that both be present together.
        /// </summary>
        string _login;
        string _nome;
        string _delegadoPor;
        DateTime _delegadoEm;
        DateTime _ultimoAcesso;

        public BEUtilizador()
        {
        }

        /// <summary>
        /// Does nothing, so wrapping a user in a using block has no effect on its state.
        /// </summary>
        public void Dispose()
        {
        }

        public string Login
        {
            get { return this._login; }
            set { this._login = value; }
        }

        public string Nome
        {
            get { return this._nome; }
            set { this._nome = value; }
        }

        public string DelegadoPor
        {
            get { return this._delegadoPor; }
            set { this._delegadoPor = value; }
        }

        public DateTime DelegadoEm
        {
            get { return this._delegadoEm; }
            set { this._delegadoEm = value; }
        }

        /// <summary>
        /// Like the other dates, reads DateTime.MinValue until assigned, and that value also stands
        /// for no recorded access.
        /// </summary>
        public DateTime UltimoAcesso
        {
            get { return this._ultimoAcesso; }
            set { this._ultimoAcesso = value; }
        }

    }
    /// <summary>
    ///     Entity Object for BECaixaAgregado view
    /// </summary>
    public class BECaixaAgregado
    {
        /// <summary>
        /// One row per cash desk, date and payment mode: the code and its description sit side by
        /// side, with two separate totals.
        /// </summary>
        private string _codigoCaixa;
        private DateTime _data;
        private string _modoPagamento;
        private string _descricaoModoPagamento;
        private decimal _total;
        /// <summary>
        /// Stored apart from _total; neither total is derived from the other, so each must be
        /// filled from its own source.
        /// </summary>
        private decimal _totalParaValidacaoEncerramento;

        public string CodigoCaixa 
        { 
            get { return this._codigoCaixa; }
            set { this._codigoCaixa = value; }
        }

        public DateTime Data 
        { 
            get { return this._data; }
            set { this._data = value; }
        }

        public string ModoPagamento
        {
            get { return this._modoPagamento; }
            set { this._modoPagamento = value; }
        }

        public string DescricaoModoPagamento
        {
            get { return this._descricaoModoPagamento; }
            set { this._descricaoModoPagamento = value; }
        }

        public decimal Total
        {
            get { return this._total; }
            set { this._total = value; }
        }

        public decimal TotalParaValidacaoEncerramento
        {
            get { return this._totalParaValidacaoEncerramento; }
            set { this._totalParaValidacaoEncerramento = value; }
        }
    }

    /// <summary>
    /// Places two totals for the same desk, date and payment mode side by side, one in CX_Total and
    /// one in DEP_Total, so callers can compare them; no difference is computed here.
    /// </summary>
    public class BEAgregadoCaixaDepositos
    {
        private string _codigoCaixa;
        private DateTime _data;
        private string _codigoModoPagamento;
        private string _descricaoModoPagamento;
        /// <summary>
        /// Both totals default to 0, so a missing value and a true zero look the same.
        /// </summary>
        private decimal _cx_Total;
        private decimal _dep_Total;

        public string CodigoCaixa 
        { 
            get { return this._codigoCaixa; }
            set { this._codigoCaixa = value; }
        }

        public DateTime Data 
        { 
            get { return this._data; }
            set { this._data = value; }
        }

        public string CodigoModoPagamento
        {
            get { return this._codigoModoPagamento; }
            set { this._codigoModoPagamento = value; }
        }

        public string DescricaoModoPagamento
        {
            get { return this._descricaoModoPagamento; }
            set { this._descricaoModoPagamento = value; }
        }

        public decimal CX_Total
        {
            get { return this._cx_Total; }
            set { this._cx_Total = value; }
        }

        public decimal DEP_Total
        {
            get { return this._dep_Total; }
            set { this._dep_Total = value; }
        }
    }

    /// <summary>
    ///     Entity Object for BECaixaEstado view
    /// </summary>
    public class BECaixaEstado
    {
        private string _codigoCaixa;
        /// <summary>
        /// Two separate dates: _dataCaixa and _data are set independently, and nothing here relates
        /// one to the other.
        /// </summary>
        private DateTime _dataCaixa;
        private DateTime _data;
        /// <summary>
        /// Code plus description pair, like the payment mode fields; the description is stored, not
        /// derived from the code.
        /// </summary>
        private string _estado;
        private string _login;
        private string _descricaoEstado;

        public string CodigoCaixa 
        { 
            get { return this._codigoCaixa; }
            set { this._codigoCaixa = value; }
        }

        public DateTime DataCaixa 
        { 
            get { return this._dataCaixa; }
            set { this._dataCaixa = value; }
        }

        public DateTime Data
        {
            get { return this._data; }
            set { this._data = value; }
        }

        public string Estado
        {
            get { return this._estado; }
            set { this._estado = value; }
        }

        public string Login
        {
            get { return this._login; }
            set { this._login = value; }
        }

        public string DescricaoEstado
        {
            get { return this._descricaoEstado; }
            set { this._descricaoEstado = value; }
        }
    }

    /// <summary>
    /// Entity Object for BEValidacaoBibliograficaMapaAnual view
    /// </summary>
    [Serializable]
    public class BEValidacaoBibliograficaMapaAnual : IDisposable
    {
        /// <summary>
        /// Counts are held as decimal. Each material type is split into included and not-included
        /// figures.
        /// </summary>
        string _centroResponsabilidade;
        decimal _totalLivros_IncluidosAcervo;
        decimal _totalLivros_NaoIncluidosAcervo;
        decimal _totalRevistas_IncluidosAcervo;
        decimal _totalRevistas_NaoIncluidosAcervo;
        decimal _totalBDs_IncluidosAcervo;
        decimal _totalBDs_NaoIncluidosAcervo;
        /// <summary>
        /// Stored on its own and not computed from the six partial totals: setting those leaves
        /// Total unchanged, so a caller must assign it explicitly.
        /// </summary>
        decimal _total;

        /// <summary>
        /// Leaves every total at 0 and CentroResponsabilidade null until set.
        /// </summary>
        public BEValidacaoBibliograficaMapaAnual()
        {
        }

        /// <summary>
        /// Empty body; kept only to satisfy IDisposable.
        /// </summary>
        public void Dispose()
        {
        }

        public string CentroResponsabilidade
        {
            get { return this._centroResponsabilidade; }
            set { this._centroResponsabilidade = value; }
        }

        /// <summary>
        /// These six property names start with a lower-case letter, unlike the other properties;
        /// code that looks them up by name with case-sensitive matching must use that exact
        /// spelling.
        /// </summary>
        public decimal totalLivros_IncluidosAcervo
        {
            get { return this._totalLivros_IncluidosAcervo; }
            set { this._totalLivros_IncluidosAcervo = value; }
        }

        public decimal totalLivros_NaoIncluidosAcervo
        {
            get { return this._totalLivros_NaoIncluidosAcervo; }
            set { this._totalLivros_NaoIncluidosAcervo = value; }
        }

        public decimal totalRevistas_IncluidosAcervo
        {
            get { return this._totalRevistas_IncluidosAcervo; }
            set { this._totalRevistas_IncluidosAcervo = value; }
        }

        public decimal totalRevistas_NaoIncluidosAcervo
        {
            get { return this._totalRevistas_NaoIncluidosAcervo; }
            set { this._totalRevistas_NaoIncluidosAcervo = value; }
        }

        public decimal totalBDs_IncluidosAcervo
        {
            get { return this._totalBDs_IncluidosAcervo; }
            set { this._totalBDs_IncluidosAcervo = value; }
        }

        public decimal totalBDs_NaoIncluidosAcervo
        {
            get { return this._totalBDs_NaoIncluidosAcervo; }
            set { this._totalBDs_NaoIncluidosAcervo = value; }
        }

        /// <summary>
        /// Independent of the six partial properties above; it is not recalculated when any of them
        /// change.
        /// </summary>
        public decimal Total
        {
            get { return this._total; }
            set { this._total = value; }
        }
    }
}
