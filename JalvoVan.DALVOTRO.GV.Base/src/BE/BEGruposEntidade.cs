using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Organisational group for one year. It holds the budget ceilings, the closing flags for
    /// budget reservations, commitments and expenses, and whether validation is automatic.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidade : IDisposable
    {
        #region Variáveis
            private int _id;
            private int _ano;
            private string _siglaGrupo;
            private string _nomeGrupo;
            /// <summary>
            /// Each ceiling amount comes paired with a flag saying whether it is enforced. An
            /// amount of zero with the flag off is the default state for a new instance.
            /// </summary>
            private bool _plafondCabimentosAtivo;
            private decimal _plafondCabimentos;
            private bool _plafondDRHAtivo;
            private decimal _plafondDRH;
            /// <summary>
            /// All three closing flags default to false, so a freshly built group reads as open
            /// until loaded.
            /// </summary>
            private bool _encerramentoCabimentos;
            private bool _encerramentoCompromissos;
            private bool _encerramentoDespesas;
            private bool _cabimentosValidacaoAutomatica;
            private bool _drhValidacaoAutomatica;
            /// <summary>
            /// The commitments and expenses ceilings use three fields each: amount, whether the
            /// check is active, and whether approval is automatic. The automatic flag matters only
            /// when the check is active.
            /// </summary>
            private decimal _plafondCompromissosValor;
            private bool _plafondCompromissosValidacaoAtiva;
            private bool _plafondCompromissosValidacaoAutomatica;
            private decimal _plafondDespesasValor;
            private bool _plafondDespesasValidacaoAtiva;
            private bool _plafondDespesasValidacaoAutomatica;
        #endregion

        #region Construtores
            /// <summary>
            /// All decimals start at 0 and all bools at false, so a new group enforces no ceiling
            /// until its fields are set.
            /// </summary>
            public BEGruposEntidade() { }
        #endregion

        #region Destrutores

            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            /// <summary>   
            /// ID do GROUP  
            /// </summary> 
            public int ID { get { return _id; } set { _id = value; } }
        
            /// <summary>   
            /// Ano  
            /// </summary> 
            public int Ano { get { return _ano; } set { _ano = value; } }

            /// <summary>   
            /// Sigla Grupo  
            /// </summary> 
            public string SiglaGrupo { get { return _siglaGrupo; } set { _siglaGrupo = value; } }

            /// <summary>   
            /// Nome Grupo  
            /// </summary> 
            public string NomeGrupo { get { return _nomeGrupo; } set { _nomeGrupo = value; } }

            /// <summary>   
            /// Plafond Cabimento Ativo  
            /// </summary> 
            public bool PlafondCabimentosAtivo { get { return _plafondCabimentosAtivo; } set { _plafondCabimentosAtivo = value; } }

            /// <summary>   
            /// Plafond Cabimento Valor  
            /// </summary> 
            public decimal PlafondCabimentos { get { return _plafondCabimentos; } set { _plafondCabimentos = value; } }

            /// <summary>   
            /// PlafondDRH Ativo  
            /// </summary> 
            public bool PlafondDRHAtivo { get { return _plafondDRHAtivo; } set { _plafondDRHAtivo = value; } }

            /// <summary>   
            /// PlafondDRH Valor  
            /// </summary> 
            public decimal PlafondDRH { get { return _plafondDRH; } set { _plafondDRH = value; } }

            /// <summary>   
            /// Encerramento Ativo dos Cabimentos  
            /// </summary> 
            public bool EncerramentoCabimentos { get { return _encerramentoCabimentos; } set { _encerramentoCabimentos = value; } }

            /// <summary>   
            /// Encerramento Ativo dos Compromissos  
            /// </summary> 
            public bool EncerramentoCompromissos { get { return _encerramentoCompromissos; } set { _encerramentoCompromissos = value; } }

            /// <summary>   
            /// Encerramento Ativo das Despesas  
            /// </summary> 
            public bool EncerramentoDespesas { get { return _encerramentoDespesas; } set { _encerramentoDespesas = value; } }

            /// <summary>   
            /// Validação Automatica dos Cabimentos  
            /// </summary> 
            public bool Cabimentos_ValidacaoAutomatica { get { return _cabimentosValidacaoAutomatica; } set { _cabimentosValidacaoAutomatica = value; } }

            /// <summary>   
            /// Validação Automatica dos DRH  
            /// </summary> 
            public bool DRH_ValidacaoAutomatica { get { return _drhValidacaoAutomatica; } set { _drhValidacaoAutomatica = value; } }

            /// <summary>   
            /// O plafond de compromissos  
            /// </summary> 
            public decimal PlafondCompromissos_Valor { get { return _plafondCompromissosValor; } set { _plafondCompromissosValor = value; } }

            /// <summary>   
            /// Ativo a verificação de PlafondCompromissos_Valor  
            /// </summary> 
            public bool PlafondCompromissos_ValidacaoAtiva { get { return _plafondCompromissosValidacaoAtiva; } set { _plafondCompromissosValidacaoAtiva = value; } }

            /// <summary>   
            /// Se PlafondCompromissos_Valor está ativo, a aprovação do PDSP e a inserção do plafond de compromissos é automática ?  
            /// </summary> 
            public bool PlafondCompromissos_ValidacaoAutomatica { get { return _plafondCompromissosValidacaoAutomatica; } set { _plafondCompromissosValidacaoAutomatica = value; } }

            /// <summary>   
            /// O plafond de despesas  
            /// </summary> 
            public decimal PlafondDespesas_Valor { get { return _plafondDespesasValor; } set { _plafondDespesasValor = value; } }

            /// <summary>   
            /// Ativo a verificação de PlafondDespesas_Valor  
            /// </summary> 
            public bool PlafondDespesas_ValidacaoAtiva { get { return _plafondDespesasValidacaoAtiva; } set { _plafondDespesasValidacaoAtiva = value; } }

            /// <summary>   
            /// Se PlafondDespesas_Valor está ativo, a aprovação do PDSP e a inserção do plafond de despesas é automática ?  
            /// </summary> 
            public bool PlafondDespesas_ValidacaoAutomatica { get { return _plafondDespesasValidacaoAutomatica; } set { _plafondDespesasValidacaoAutomatica = value; } }
        #endregion
    }

    /// <summary>
    /// Administrator of one group. IDGrupo holds the ID of the BEGruposEntidade it belongs to.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_Administrador : IDisposable
    {
        #region Variáveis
            private int _id;
            private int _idGrupo;
            private string _login;
            private string _nome;
        #endregion

        #region Construtores
            public BEGruposEntidades_Administrador() { }
        #endregion

        #region Destrutores

            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            /// <summary>   
            /// ID do administrador do GROUP  
            /// </summary> 
            public int ID { get { return _id; } set { _id = value; } }

            /// <summary>   
            /// ID do GROUP  
            /// </summary> 
            public int IDGrupo { get { return _idGrupo; } set { _idGrupo = value; } }

            /// <summary>   
            /// Login do adminitrador  
            /// </summary> 
            public string Login { get { return _login; } set { _login = value; } }

            /// <summary>   
            /// Nome do adminitrador  
            /// </summary> 
            public string Nome { get { return _nome; } set { _nome = value; } }
        #endregion
    }

    /// <summary>
    /// System-wide administrator. It carries no group ID, which is the only structural difference
    /// from BEGruposEntidades_Administrador.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_AdministradoresSistema : IDisposable
    {
        #region Variáveis
            private int _id;
            private string _login;
            private string _nome;
        #endregion

        #region Construtores
            public BEGruposEntidades_AdministradoresSistema() { }
        #endregion

        #region Destrutores

            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            /// <summary>   
            /// ID do administrador do sistema  
            /// </summary> 
            public int ID { get { return _id; } set { _id = value; } }

            /// <summary>   
            /// Login do adminitrador  
            /// </summary> 
            public string Login { get { return _login; } set { _login = value; } }

            /// <summary>   
            /// Nome do adminitrador  
            /// </summary> 
            public string Nome { get { return _nome; } set { _nome = value; } }
        #endregion
    }

    /// <summary>
    /// Expense request waiting for approval within a group. Suppliers and dimensions arrive already
    /// concatenated as text, so the class cannot split them back into separate values.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_AutorizarPDSPS : IDisposable
    {
        #region Variáveis
            private int _id;
            private string _pdsp;
            private DateTime _data;
            /// <summary>
            /// This total excludes taxes, so comparing it with a tax-inclusive ceiling would
            /// understate usage.
            /// </summary>
            private decimal _valorTotal;
            private string _estado;
            private string _fornecedores;
            private string _dimensoes;
            /// <summary>
            /// Stored, not derived. It does not follow later changes to Fornecedores or Dimensoes.
            /// </summary>
            private string _infoFornecedorComDIM;
        #endregion

        #region Construtores
            public BEGruposEntidades_AutorizarPDSPS() { }
        #endregion

        #region Destrutores

            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            /// <summary>   
            /// ID do PDSP  
            /// </summary> 
            public int ID { get { return _id; } set { _id = value; } }

            /// <summary>   
            /// PDSP  
            /// </summary> 
            public string PDSP { get { return _pdsp; } set { _pdsp = value; } }

            /// <summary>   
            /// Data do PDSP  
            /// </summary> 
            public DateTime Data { get { return _data; } set { _data = value; } }

            /// <summary>   
            /// Valor total do PDSP - Sem os impostos  
            /// </summary> 
            public decimal ValorTotal { get { return _valorTotal; } set { _valorTotal = value; } }

            /// <summary>   
            /// Estado do processo  
            /// </summary> 
            public string Estado { get { return _estado; } set { _estado = value; } }

            /// <summary>   
            /// Fornecedores com descrição  
            /// </summary> 
            public string Fornecedores { get { return _fornecedores; } set { _fornecedores = value; } }

            /// <summary>   
            /// Dimensões concatenadas  
            /// </summary> 
            public string Dimensoes { get { return _dimensoes; } set { _dimensoes = value; } }

            /// <summary>   
            /// Junta a info do fornecedor com as dimensões   
            /// </summary> 
            public string InfoFornecedorComDIM { get { return _infoFornecedorComDIM; } set { _infoFornecedorComDIM = value; } }
        #endregion
    }
}
