-- Dimensions (CR.SC: responsibility centre and subcentre) with their local flags, their managers
-- and the permissions users hold on them, the ERP's dimension balances and projects, pending
-- internal transfers, and budget groups with their ceilings (plafonds), administrators, locks and
-- ceiling history (DSDimensao, DSProjeto, DSGruposEntidade*). The permissions are written by
-- DSPermissaoDimensao's routines (060_erp_utilizadores.sql); they are here because the dimension
-- lists read them. Each SQL Server procedure is a function of the same name and parameter order;
-- its OUTPUT parameters are INOUT parameters, returned in the function's row.

-- Subcentres, as copied from the ERP
CREATE TABLE verbas.TB_Subcentros (
    Subcentro varchar(20) PRIMARY KEY,
    Descricao varchar(200) NOT NULL,
    TipoSubcentro varchar(10)
);

-- Dimensions known to the budget application, with their local flags
CREATE TABLE verbas.TB_Dimensoes (
    CentroResponsabilidade varchar(10) NOT NULL REFERENCES verbas.TB_CentrosResponsabilidade,
    Subcentro varchar(20) NOT NULL REFERENCES verbas.TB_Subcentros,
    Ativa boolean NOT NULL DEFAULT true,
    RecuperaIVA boolean NOT NULL DEFAULT false,
    Arquivar boolean NOT NULL DEFAULT false,
    FatorDepreciacaoAcelerada boolean NOT NULL DEFAULT false,
    PRIMARY KEY (CentroResponsabilidade, Subcentro)
);

-- What a user may do on a dimension (expense, revenue, internal transfers); DelegadoPor names
-- who delegated it, when it came by delegation.
CREATE TABLE verbas.TB_PermissoesDimensoes (
    Login varchar(100) NOT NULL,
    CentroResponsabilidade varchar(10) NOT NULL,
    Subcentro varchar(20) NOT NULL,
    Despesa boolean NOT NULL DEFAULT false,
    Receita boolean NOT NULL DEFAULT false,
    TransferenciasInternas boolean NOT NULL DEFAULT false,
    DelegadoPor varchar(100),
    DelegadoEm timestamp,
    PRIMARY KEY (Login, CentroResponsabilidade, Subcentro)
);

-- Managers (responsáveis) of a dimension, by delegation or not
CREATE TABLE verbas.TB_Dimensoes_Responsaveis (
    CentroResponsabilidade varchar(10) NOT NULL,
    Subcentro varchar(20) NOT NULL,
    Login varchar(100) NOT NULL,
    PorDelegacao boolean NOT NULL DEFAULT false,
    PRIMARY KEY (CentroResponsabilidade, Subcentro, Login),
    FOREIGN KEY (CentroResponsabilidade, Subcentro) REFERENCES verbas.TB_Dimensoes
);

-- ERP: subcentres, project accounts (the CP of a dimension CR.SC.CP), and each year's dimensions
-- with their balance as the ERP keeps it: authorised to go negative (S/N) down to minus
-- plafond_negativo, and closed (S/N).
CREATE TABLE giaf.subcentros (
    subcentro varchar(20) PRIMARY KEY,
    descricao varchar(200) NOT NULL,
    tipo_subcentro varchar(10) REFERENCES giaf.tipos_subcentro
);

CREATE TABLE giaf.contas_projeto (
    conta_projeto varchar(20) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.saldos_dimensoes (
    ano int NOT NULL,
    centro_responsabilidade varchar(10) NOT NULL,
    subcentro varchar(20) NOT NULL REFERENCES giaf.subcentros,
    conta_projeto varchar(20) NOT NULL REFERENCES giaf.contas_projeto,
    despesa_receita varchar(1) NOT NULL DEFAULT 'D',
    saldo numeric(15,2) NOT NULL,
    saldo_orcamento numeric(15,2) NOT NULL,
    autoriza_negativo varchar(1) NOT NULL DEFAULT 'N',
    plafond_negativo numeric(15,2) NOT NULL DEFAULT 0,
    encerrada varchar(1) NOT NULL DEFAULT 'N',
    PRIMARY KEY (ano, centro_responsabilidade, subcentro, conta_projeto)
);

-- ERP: funders, and the projects (one per CR.SC) with their term, its extension, and what may be
-- spent after the term.
CREATE TABLE giaf.entidades_financiadoras (
    id int PRIMARY KEY,
    sigla varchar(20) NOT NULL,
    nome varchar(200) NOT NULL
);

CREATE TABLE giaf.projetos (
    id int PRIMARY KEY,
    centro_responsabilidade varchar(10) NOT NULL,
    subcentro varchar(20) NOT NULL,
    id_entidade_financiadora int NOT NULL REFERENCES giaf.entidades_financiadoras,
    data_termo date NOT NULL,
    data_extensao_termo date,
    valor_despesa_extensao_termo numeric(15,2) NOT NULL DEFAULT 0,
    UNIQUE (centro_responsabilidade, subcentro)
);

-- Internal transfers between dimensions (DSTransferenciaInterna); here only the pending total of a
-- debited dimension is read.
CREATE TABLE verbas.TB_TransferenciasInternas (
    Ano smallint NOT NULL,
    ID int NOT NULL,
    CentroResponsabilidadeDebito varchar(10) NOT NULL,
    CentroResponsabilidadeDebitoDescricao varchar(200),
    SubCentroDebito varchar(20) NOT NULL,
    SubCentroDebitoDescricao varchar(200),
    ContaProjetoDebito varchar(20),
    CentroResponsabilidadeCredito varchar(10) NOT NULL,
    CentroResponsabilidadeCreditoDescricao varchar(200),
    SubCentroCredito varchar(20) NOT NULL,
    SubCentroCreditoDescricao varchar(200),
    ContaProjetoCredito varchar(20),
    Valor numeric(18,2) NOT NULL,
    TipoTransferenciasInternas varchar(20),
    TipoTransferenciasInternasDescricao varchar(200),
    DataPretendidaEfectivacao timestamp,
    Estado varchar(50) NOT NULL,
    DataEstado timestamp NOT NULL,
    Observacoes varchar(1000),
    InseridoEm timestamp,
    InseridoPor_Nome varchar(200),
    InseridoPor varchar(100),
    AlteradoEm timestamp,
    AlteradoPor_Nome varchar(200),
    AlteradoPor varchar(100),
    AutorizadoUO_Em timestamp,
    AutorizadoUO_Por_Nome varchar(200),
    AutorizadoUO_Por varchar(100),
    AutorizadoADM_Em timestamp,
    AutorizadoADM_Por_Nome varchar(200),
    AutorizadoADM_Por varchar(100),
    PRIMARY KEY (Ano, ID)
);

-- Dimension lists. Who sees what: the profiles that administer or account for the budget see every
-- dimension; anyone else the dimensions they hold a permission on (by delegation when DelegadoPor
-- is set) or manage, each source giving a row of its own. contexto is Globals.DimensoesTipoContexto
-- (0 expense, 1 revenue, 2 internal transfers, 3 lookup: any access); Filtro is text found in the
-- code or the description ('%' for all); ativa keeps the active dimensions only.
CREATE FUNCTION verbas.SSP_GetDimensoes(Login varchar, Perfil varchar, Filtro varchar, contexto int, ativa boolean)
RETURNS TABLE (CentroResponsabilidade varchar, Subcentro varchar, Despesa boolean, Receita boolean, TransferenciasInternas boolean,
    OrigemAcesso varchar, Cargo varchar, CodigoEntidadeUtilizadorPerfil varchar, DelegadoPor varchar, DelegadoEm varchar,
    DescricaoCentroResponsabilidade varchar, DescricaoSubcentro varchar, Dimensoes varchar, DescricaoDimensoes varchar, Ativa boolean)
LANGUAGE sql STABLE AS $$
    WITH acessos (cr, sc, despesa, receita, ti, origem, delegadopor, delegadoem) AS (
        SELECT d.CentroResponsabilidade, d.Subcentro, true, true, true, 'Perfil', NULL::varchar, NULL::timestamp
        FROM verbas.TB_Dimensoes d WHERE $2 IN ('AdministradorGestaoVerbas', 'OperadorContabilidade')
        UNION ALL
        SELECT p.CentroResponsabilidade, p.Subcentro, p.Despesa, p.Receita, p.TransferenciasInternas,
               CASE WHEN p.DelegadoPor IS NULL THEN 'Permissão' ELSE 'Delegação' END, p.DelegadoPor, p.DelegadoEm
        FROM verbas.TB_PermissoesDimensoes p WHERE upper(p.Login) = upper($1)
        UNION ALL
        SELECT r.CentroResponsabilidade, r.Subcentro, true, true, true, 'Responsável', NULL, NULL
        FROM verbas.TB_Dimensoes_Responsaveis r WHERE upper(r.Login) = upper($1))
    SELECT d.CentroResponsabilidade, d.Subcentro, a.despesa, a.receita, a.ti, a.origem::varchar, NULL::varchar, NULL::varchar,
           a.delegadopor, to_char(a.delegadoem, 'YYYY-MM-DD HH24:MI')::varchar, c.Descricao, s.Descricao,
           (d.CentroResponsabilidade || '.' || d.Subcentro)::varchar, (c.Descricao || '/' || s.Descricao)::varchar, d.Ativa
    FROM acessos a
    JOIN verbas.TB_Dimensoes d ON d.CentroResponsabilidade = a.cr AND d.Subcentro = a.sc
    JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = d.CentroResponsabilidade
    JOIN verbas.TB_Subcentros s ON s.Subcentro = d.Subcentro
    WHERE (NOT $5 OR d.Ativa)
      AND CASE $4 WHEN 0 THEN a.despesa WHEN 1 THEN a.receita WHEN 2 THEN a.ti ELSE true END
      AND ($3 IS NULL OR d.CentroResponsabilidade || '.' || d.Subcentro || ' ' || c.Descricao || '/' || s.Descricao ILIKE '%' || $3 || '%')
    ORDER BY d.CentroResponsabilidade, d.Subcentro
$$;

-- A dimension of a year as the ERP has it, with its balance as text; CP is the project account.
CREATE FUNCTION verbas.GIAF_SSSP_Dimensoes(ano int, cr varchar, sc varchar, cp varchar)
RETURNS TABLE (DESPESA_RECEITA varchar, ANO int, CRESP varchar, DESC_CRESP varchar, SUBCENTRO varchar, DESC_SUBCENTRO varchar,
    TIPO_SUBCENTRO varchar, DESC_TIPO_SUBC varchar, CONTA_PROJECTO varchar, DESC_CONTA_PROJ varchar, SALDO varchar,
    SALDO_ORC varchar, AUT_NEG varchar, PLAF_AUT varchar, FLAG_ENC varchar)
LANGUAGE sql STABLE AS $$
    SELECT d.despesa_receita, d.ano, d.centro_responsabilidade, c.descricao, d.subcentro, s.descricao, s.tipo_subcentro,
           t.descricao, d.conta_projeto, p.descricao, d.saldo::varchar, d.saldo_orcamento::varchar, d.autoriza_negativo,
           d.plafond_negativo::varchar, d.encerrada
    FROM giaf.saldos_dimensoes d
    JOIN giaf.subcentros s ON s.subcentro = d.subcentro
    JOIN giaf.contas_projeto p ON p.conta_projeto = d.conta_projeto
    LEFT JOIN giaf.centros_responsabilidade c ON c.ano = d.ano AND c.centro_responsabilidade = d.centro_responsabilidade
    LEFT JOIN giaf.tipos_subcentro t ON t.codigo = s.tipo_subcentro
    WHERE d.ano = $1 AND d.centro_responsabilidade = $2 AND d.subcentro = $3 AND d.conta_projeto = $4
$$;

-- Requests whose amount the ERP balance does not hold yet (no order note issued, not closed or
-- cancelled): the total of their lines on a dimension.
CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa_DaTotalPendente(ano int, cr varchar, sc varchar, cp varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(l.Total), 0) FROM verbas.TB_PedidosDespesaLinhas l
    JOIN verbas.TB_PedidosDespesa p ON p.Ano = l.Ano AND p.ID = l.IDPedidoDespesa
    WHERE l.Ano = $1 AND l.CentroResponsabilidade = $2 AND l.Subcentro = $3 AND l.ContaProjeto = $4
      AND p.Estado NOT IN ('NOTA_ENCOMENDA_EMITIDA', 'NOTA_ENCOMENDA_ANULADA', 'ENCERRADO', 'ANULADO')
$$;

-- Transfers debiting a dimension that are neither executed, closed nor rejected.
CREATE FUNCTION verbas.SSSP_TB_TransferenciasInternas_DaTotalPendente(ano int, cr varchar, sc varchar, cp varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(t.Valor), 0) FROM verbas.TB_TransferenciasInternas t
    WHERE t.Ano = $1 AND t.CentroResponsabilidadeDebito = $2 AND t.SubCentroDebito = $3 AND t.ContaProjetoDebito = $4
      AND t.Estado NOT IN ('EXECUTADO', 'ENCERRADO', 'REJEITADO')
$$;

-- Dimensions with their local flags; a null or empty CR or SC leaves it unfiltered.
CREATE FUNCTION verbas.SSP_GetGestaoDimensao(idCR varchar, idSC varchar)
RETURNS TABLE (Dimensao varchar, DimensaoDescricao varchar, CentroResponsabilidade varchar, CentroResponsabilidadeDescricao varchar,
    Subcentro varchar, SubcentroDescricao varchar, Ativa boolean, RecuperaIVA boolean, Arquivar boolean, FatorDepreciacaoAcelerada boolean)
LANGUAGE sql STABLE AS $$
    SELECT (d.CentroResponsabilidade || '.' || d.Subcentro)::varchar, (c.Descricao || '/' || s.Descricao)::varchar,
           d.CentroResponsabilidade, c.Descricao, d.Subcentro, s.Descricao, d.Ativa, d.RecuperaIVA, d.Arquivar, d.FatorDepreciacaoAcelerada
    FROM verbas.TB_Dimensoes d
    JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = d.CentroResponsabilidade
    JOIN verbas.TB_Subcentros s ON s.Subcentro = d.Subcentro
    WHERE ($1 IS NULL OR $1 = '' OR d.CentroResponsabilidade = $1) AND ($2 IS NULL OR $2 = '' OR d.Subcentro = $2)
    ORDER BY d.CentroResponsabilidade, d.Subcentro
$$;

CREATE FUNCTION verbas.SSSP_GetGestaoDimensao(idCR varchar, idSC varchar)
RETURNS TABLE (Dimensao varchar, DimensaoDescricao varchar, CentroResponsabilidade varchar, CentroResponsabilidadeDescricao varchar,
    Subcentro varchar, SubcentroDescricao varchar, Ativa boolean, RecuperaIVA boolean, Arquivar boolean, FatorDepreciacaoAcelerada boolean)
LANGUAGE sql STABLE AS $$
    SELECT g.* FROM verbas.SSP_GetGestaoDimensao($1, $2) g WHERE g.CentroResponsabilidade = $1 AND g.Subcentro = $2
$$;

CREATE FUNCTION verbas.USP_TB_Dimensoes(idCR varchar, idSC varchar, Ativa boolean, recuperaIVA boolean, arquivar boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Dimensoes d SET Ativa = $3, RecuperaIVA = $4, Arquivar = $5
    WHERE d.CentroResponsabilidade = $1 AND d.Subcentro = $2
$$;

-- Takes the ERP's descriptions (and subcentre types) of the year for the CRs and subcentres of the
-- dimensions known here; creating missing dimensions is left to ISP_Dimensoes.
CREATE FUNCTION verbas.USP_TB_Dimensoes_FromGIAF(ano int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_CentrosResponsabilidade c SET Descricao = g.descricao
    FROM giaf.centros_responsabilidade g
    WHERE g.ano = $1 AND g.centro_responsabilidade = c.CentroResponsabilidade
      AND EXISTS (SELECT 1 FROM verbas.TB_Dimensoes d WHERE d.CentroResponsabilidade = c.CentroResponsabilidade);
    UPDATE verbas.TB_Subcentros s SET Descricao = g.descricao, TipoSubcentro = g.tipo_subcentro
    FROM giaf.subcentros g
    WHERE g.subcentro = s.Subcentro
      AND EXISTS (SELECT 1 FROM giaf.saldos_dimensoes e JOIN verbas.TB_Dimensoes d
                  ON d.CentroResponsabilidade = e.centro_responsabilidade AND d.Subcentro = e.subcentro
                  WHERE e.ano = $1 AND e.subcentro = s.Subcentro);
$$;

-- Managers of dimensions, named as the directory names them (giaf.pessoas, 060_erp_utilizadores.sql,
-- which loads after this file: hence plpgsql, whose body is bound when it runs).
CREATE FUNCTION verbas.SSP_TB_Dimensoes_Responsaveis_PorCR_SC(idCR varchar, idSC varchar)
RETURNS TABLE (CentroResponsabilidade varchar, Subcentro varchar, LoginResponsavel varchar, Nome varchar, PorDelegacao boolean)
LANGUAGE plpgsql STABLE AS $$ BEGIN RETURN QUERY
    SELECT r.CentroResponsabilidade, r.Subcentro, r.Login, p.nome, r.PorDelegacao FROM verbas.TB_Dimensoes_Responsaveis r
    LEFT JOIN giaf.pessoas p ON p.login = r.Login
    WHERE r.CentroResponsabilidade = $1 AND r.Subcentro = $2 ORDER BY r.Login;
END $$;

CREATE FUNCTION verbas.SSP_TB_Dimensoes_Responsaveis_ByLogin(Login varchar)
RETURNS TABLE (CentroResponsabilidade varchar, Subcentro varchar, LoginResponsavel varchar, Nome varchar, PorDelegacao boolean)
LANGUAGE plpgsql STABLE AS $$ BEGIN RETURN QUERY
    SELECT r.CentroResponsabilidade, r.Subcentro, r.Login, p.nome, r.PorDelegacao FROM verbas.TB_Dimensoes_Responsaveis r
    LEFT JOIN giaf.pessoas p ON p.login = r.Login
    WHERE upper(r.Login) = upper($1) ORDER BY r.CentroResponsabilidade, r.Subcentro;
END $$;

CREATE FUNCTION verbas.SSSP_TB_Dimensoes_Responsaveis(idCR varchar, idSC varchar, Login varchar)
RETURNS TABLE (CentroResponsabilidade varchar, Subcentro varchar, LoginResponsavel varchar, Nome varchar, PorDelegacao boolean)
LANGUAGE sql STABLE AS $$
    SELECT r.* FROM verbas.SSP_TB_Dimensoes_Responsaveis_PorCR_SC($1, $2) r WHERE upper(r.LoginResponsavel) = upper($3)
$$;

CREATE FUNCTION verbas.ISP_TB_Dimensoes_Responsaveis(idCR varchar, idSC varchar, Login varchar, porDelegacao boolean)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_Dimensoes_Responsaveis VALUES ($1, $2, $3, $4) $$;

CREATE FUNCTION verbas.DSP_TB_Dimensoes_Responsaveis(idCR varchar, idSC varchar, Login varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_Dimensoes_Responsaveis r WHERE r.CentroResponsabilidade = $1 AND r.Subcentro = $2 AND r.Login = $3
$$;

-- Request lines on the dimensions a login manages, filtered by year, the line's states, CR, SC,
-- supplier (the request's entity), line text and request (each filter off when null or empty, the
-- request when not above 0).
CREATE FUNCTION verbas.SSP_GetPDSP_PorResponsavelDimensao(Login varchar, Ano smallint, EstadoLinha varchar, EstadoUOLinha varchar,
    CR varchar, SC varchar, Fornecedor varchar, DescLinha varchar, IDPD int)
RETURNS TABLE (IDLinha int, IDPedidoDespesa int, Ano smallint, PedidoCompromisso varchar, PDSP varchar, CentroResponsabilidade varchar,
    CentroResponsabilidadeDescricao varchar, Subcentro varchar, SubcentroDescricao varchar, Dimensao varchar, DimensaoDescricao varchar,
    DimensaoDescricaoALL varchar, Descricao varchar, Valor numeric, LoginResponsavel varchar, NotasPNE text)
LANGUAGE sql STABLE AS $$
    SELECT l.ID, l.IDPedidoDespesa, l.Ano::smallint, p.EstadoPedidoCompromisso, (p.Ano || '/' || p.ID)::varchar,
           l.CentroResponsabilidade, c.Descricao, l.Subcentro, s.Descricao, (l.CentroResponsabilidade || '.' || l.Subcentro)::varchar,
           (c.Descricao || '/' || s.Descricao)::varchar,
           (l.CentroResponsabilidade || '.' || l.Subcentro || ' - ' || c.Descricao || '/' || s.Descricao)::varchar,
           l.Descricao, l.Total, r.Login, p.NotasPNE
    FROM verbas.TB_PedidosDespesaLinhas l
    JOIN verbas.TB_PedidosDespesa p ON p.Ano = l.Ano AND p.ID = l.IDPedidoDespesa
    JOIN verbas.TB_Dimensoes_Responsaveis r ON r.CentroResponsabilidade = l.CentroResponsabilidade AND r.Subcentro = l.Subcentro
    LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = l.CentroResponsabilidade
    LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = l.Subcentro
    WHERE upper(r.Login) = upper($1) AND l.Ano = $2
      AND ($3 IS NULL OR $3 = '' OR l.Estado = $3) AND ($4 IS NULL OR $4 = '' OR l.EstadoUO = $4)
      AND ($5 IS NULL OR $5 = '' OR l.CentroResponsabilidade = $5) AND ($6 IS NULL OR $6 = '' OR l.Subcentro = $6)
      AND ($7 IS NULL OR $7 = '' OR p.Entidade ILIKE '%' || $7 || '%') AND ($8 IS NULL OR $8 = '' OR l.Descricao ILIKE '%' || $8 || '%')
      AND ($9 IS NULL OR $9 <= 0 OR l.IDPedidoDespesa = $9)
    ORDER BY l.IDPedidoDespesa, l.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_Subcentros(sc varchar)
RETURNS SETOF verbas.TB_Subcentros LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_Subcentros s WHERE s.Subcentro = $1 $$;

-- A dimension's movements in the ERP in a year (P is its subcentre; a null or empty CP gives all
-- its project accounts).
CREATE FUNCTION verbas.SSP_GetExtratoDimensoes(AnoExercicio int, CR varchar, P varchar, CP varchar)
RETURNS TABLE (Data date, Documento varchar, Descricao varchar, ContaProjeto varchar, Rubrica int, Valor numeric)
LANGUAGE sql STABLE AS $$
    SELECT m.data, m.documento, m.descricao, m.conta_projeto, m.rubrica, m.valor FROM giaf.movimentos_projetos m
    WHERE extract(year FROM m.data) = $1 AND m.centro_responsabilidade = $2 AND m.subcentro = $3
      AND ($4 IS NULL OR $4 = '' OR m.conta_projeto = $4)
    ORDER BY m.data, m.id
$$;

-- The year's ERP dimensions (CR.SC) that the budget application does not have yet.
CREATE FUNCTION verbas.GIAF_SSP_DimensoesNaoCriadasGV(Ano int)
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT (e.centro_responsabilidade || '.' || e.subcentro)::varchar, (c.descricao || '/' || s.descricao)::varchar
    FROM giaf.saldos_dimensoes e
    JOIN giaf.subcentros s ON s.subcentro = e.subcentro
    LEFT JOIN giaf.centros_responsabilidade c ON c.ano = e.ano AND c.centro_responsabilidade = e.centro_responsabilidade
    WHERE e.ano = $1 AND NOT EXISTS (SELECT 1 FROM verbas.TB_Dimensoes d
                                     WHERE d.CentroResponsabilidade = e.centro_responsabilidade AND d.Subcentro = e.subcentro)
    ORDER BY 1
$$;

-- Creates a dimension, with its CR and subcentre when they are missing (existing ones stay).
CREATE FUNCTION verbas.ISP_Dimensoes(Dimensao varchar, CRCodigo varchar, CRDescricao varchar, SubCentroCodigo varchar,
    SubCentroDescricao varchar, TipoSubCentro varchar, DespesaCentralizada boolean, PresidenciaEscola boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao, DespesaCentralizada, PresidenciaEscola)
    VALUES ($2, $3, $7, $8) ON CONFLICT (CentroResponsabilidade) DO NOTHING;
    INSERT INTO verbas.TB_Subcentros VALUES ($4, $5, $6) ON CONFLICT (Subcentro) DO NOTHING;
    INSERT INTO verbas.TB_Dimensoes (CentroResponsabilidade, Subcentro) VALUES ($2, $4);
$$;

-- The ERP project of a dimension "CR.SC", with its funder.
CREATE FUNCTION verbas.SSP_GetProjetoByDimensoes(Dimensoes varchar)
RETURNS TABLE (ID int, EntidadeFinanciadoraID int, EntidadeFinanciadoraSigla varchar, EntidadeFinanciadoraNome varchar,
    DataTermoProjecto timestamp, DataExtensaoTermo timestamp, ValorDespesaExtensaoTermo numeric)
LANGUAGE sql STABLE AS $$
    SELECT p.id, f.id, f.sigla, f.nome, p.data_termo::timestamp, p.data_extensao_termo::timestamp, p.valor_despesa_extensao_termo
    FROM giaf.projetos p JOIN giaf.entidades_financiadoras f ON f.id = p.id_entidade_financiadora
    WHERE p.centro_responsabilidade || '.' || p.subcentro = $1
$$;

-- Spent on a project after its term: what the ERP booked after the term date, plus the lines of
-- requests dated after it that the ERP does not hold yet, leaving out the request being edited.
CREATE FUNCTION verbas.SSSP_GetTotalGastoPosTermoProjeto(CentroResponsabilidade varchar, Subcentro varchar, DataTermoProjeto timestamp,
    AnoCABEmEdicao smallint, IDCABEmEdicao int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT (SELECT coalesce(sum(m.valor), 0) FROM giaf.movimentos_projetos m
            WHERE m.centro_responsabilidade = $1 AND m.subcentro = $2 AND m.data > $3)
         + (SELECT coalesce(sum(l.Total), 0) FROM verbas.TB_PedidosDespesaLinhas l
            JOIN verbas.TB_PedidosDespesa p ON p.Ano = l.Ano AND p.ID = l.IDPedidoDespesa
            WHERE l.CentroResponsabilidade = $1 AND l.Subcentro = $2 AND p.Data > $3
              AND p.Estado NOT IN ('NOTA_ENCOMENDA_EMITIDA', 'NOTA_ENCOMENDA_ANULADA', 'ENCERRADO', 'ANULADO')
              AND NOT (p.Ano = $4 AND p.ID = $5))
$$;

-- Budget groups of a year (grupos de entidades) with their ceilings: commitments (cabimentos),
-- staff (DRH), order notes (compromissos) and expenses (despesas), each active or not and validated
-- automatically or by the group's administrators; and the closing of each stage.
CREATE TABLE verbas.TB_GruposEntidades (
    ID serial PRIMARY KEY,
    Ano int NOT NULL,
    SiglaGrupo varchar(20) NOT NULL,
    NomeGrupo varchar(200) NOT NULL,
    PlafondCabimentosAtivo boolean NOT NULL DEFAULT false,
    PlafondCabimentos numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDRHAtivo boolean NOT NULL DEFAULT false,
    PlafondDRH numeric(18,2) NOT NULL DEFAULT 0,
    EncerramentoCabimentos boolean NOT NULL DEFAULT false,
    EncerramentoCompromissos boolean NOT NULL DEFAULT false,
    EncerramentoDespesas boolean NOT NULL DEFAULT false,
    Cabimentos_ValidacaoAutomatica boolean NOT NULL DEFAULT false,
    DRH_ValidacaoAutomatica boolean NOT NULL DEFAULT false,
    PlafondCompromissos_Valor numeric(18,2) NOT NULL DEFAULT 0,
    PlafondCompromissos_ValidacaoAtiva boolean NOT NULL DEFAULT false,
    PlafondCompromissos_ValidacaoAutomatica boolean NOT NULL DEFAULT false,
    PlafondDespesas_Valor numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDespesas_ValidacaoAtiva boolean NOT NULL DEFAULT false,
    PlafondDespesas_ValidacaoAutomatica boolean NOT NULL DEFAULT false
);

-- The CRs of a group, with ceilings of the same kinds
CREATE TABLE verbas.TB_GruposEntidades_CentrosResponsabilidade (
    ID serial PRIMARY KEY,
    IDGrupo int NOT NULL REFERENCES verbas.TB_GruposEntidades,
    CentroResponsabilidade varchar(10) NOT NULL,
    DescricaoCentroResponsabilidade varchar(200),
    PlafondCabimentosAtivo boolean NOT NULL DEFAULT false,
    PlafondCabimentos numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDRHAtivo boolean NOT NULL DEFAULT false,
    PlafondDRH numeric(18,2) NOT NULL DEFAULT 0,
    EncerramentoCabimentos boolean NOT NULL DEFAULT false,
    EncerramentoCompromissos boolean NOT NULL DEFAULT false,
    EncerramentoDespesas boolean NOT NULL DEFAULT false,
    Cabimentos_ValidacaoAutomatica boolean NOT NULL DEFAULT false,
    DRH_ValidacaoAutomatica boolean NOT NULL DEFAULT false,
    PlafondCompromissos_Valor numeric(18,2) NOT NULL DEFAULT 0,
    PlafondCompromissos_ValidacaoAtiva boolean NOT NULL DEFAULT false,
    PlafondCompromissos_ValidacaoAutomatica boolean NOT NULL DEFAULT false,
    PlafondDespesas_Valor numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDespesas_ValidacaoAtiva boolean NOT NULL DEFAULT false,
    PlafondDespesas_ValidacaoAutomatica boolean NOT NULL DEFAULT false
);

-- Ceilings of a group's CR per subcentre and per economic classifier, and of a group per economic
-- classifier
CREATE TABLE verbas.TB_GruposEntidades_CRs_Dimensoes (
    ID serial PRIMARY KEY,
    IDGruposEntidadesCRs int NOT NULL REFERENCES verbas.TB_GruposEntidades_CentrosResponsabilidade,
    Subcentro varchar(20) NOT NULL,
    DescricaoSubcentro varchar(200),
    PlafondCabimentos numeric(18,2) NOT NULL DEFAULT 0,
    PlafondCompromisso numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDespesa numeric(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE verbas.TB_GruposEntidades_CRs_RCE (
    ID serial PRIMARY KEY,
    IDGruposEntidadesCRs int NOT NULL REFERENCES verbas.TB_GruposEntidades_CentrosResponsabilidade,
    ClassificadorEconomico varchar(20) NOT NULL,
    DescricaoClassificadorEconomico varchar(200),
    PlafondCabimentos numeric(18,2) NOT NULL DEFAULT 0,
    PlafondCompromisso numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDespesa numeric(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE verbas.TB_GruposEntidades_RCE (
    ID serial PRIMARY KEY,
    IDGrupo int NOT NULL REFERENCES verbas.TB_GruposEntidades,
    ClassificadorEconomico varchar(20) NOT NULL,
    DescricaoClassificadorEconomico varchar(200),
    PlafondCabimentos numeric(18,2) NOT NULL DEFAULT 0,
    PlafondCompromisso numeric(18,2) NOT NULL DEFAULT 0,
    PlafondDespesa numeric(18,2) NOT NULL DEFAULT 0
);

-- Administrators of a group, managers of a group's CR, and the system's administrators of groups
CREATE TABLE verbas.TB_GruposEntidades_Administradores (
    ID serial PRIMARY KEY,
    IDGrupo int NOT NULL REFERENCES verbas.TB_GruposEntidades,
    Login varchar(100) NOT NULL,
    Nome varchar(200)
);

CREATE TABLE verbas.TB_GruposEntidades_CRs_Gestores (
    ID serial PRIMARY KEY,
    IDGruposEntidadesCRs int NOT NULL REFERENCES verbas.TB_GruposEntidades_CentrosResponsabilidade,
    Login varchar(100) NOT NULL,
    Nome varchar(200)
);

CREATE TABLE verbas.TB_GruposEntidades_AdministradoresSistema (
    ID serial PRIMARY KEY,
    Login varchar(100) NOT NULL,
    Nome varchar(200)
);

-- Ceiling locks an administrator set on a CR (no subcentre) or on a CR.SC
CREATE TABLE verbas.TB_GruposEntidades_BloqueioPlafonds (
    ID serial PRIMARY KEY,
    CentroResponsabilidade varchar(10) NOT NULL,
    CentroResponsabilidadeDescricao varchar(200),
    SubCentro varchar(20),
    SubCentroDescricao varchar(200),
    Observacoes varchar(1000),
    BloqueioDimensaoAdministrador boolean NOT NULL DEFAULT true,
    Data timestamp NOT NULL DEFAULT now()
);

-- Kinds of ceiling change, each raising (+) or lowering (-) the ceiling; Perfil, when set, is the
-- only profile that may use it. The history of changes of a group's, a CR's and a subcentre's
-- ceiling, the PDF attached to each being kept in the upload folders of the settings.
CREATE TABLE verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos (
    Codigo varchar(20) PRIMARY KEY,
    Descricao varchar(200) NOT NULL,
    Natureza varchar(1) NOT NULL CHECK (Natureza IN ('+', '-')),
    Perfil varchar(100)
);

CREATE TABLE verbas.TB_GruposEntidades_HistoricoPlafonds_GR (
    ID serial PRIMARY KEY,
    GrupoEntidadeID int NOT NULL REFERENCES verbas.TB_GruposEntidades,
    TipoCodigo varchar(20) NOT NULL REFERENCES verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos,
    Natureza varchar(1) NOT NULL,
    DataAlteracao timestamp NOT NULL,
    ValorAbsoluto numeric(18,2) NOT NULL,
    Descricao varchar(1000),
    FicheiroAnexo varchar(500),
    AlteradoPor varchar(100)
);

CREATE TABLE verbas.TB_GruposEntidades_HistoricoPlafonds_CR (
    ID serial PRIMARY KEY,
    CentroResponsabilidadeID int NOT NULL REFERENCES verbas.TB_GruposEntidades_CentrosResponsabilidade,
    TipoCodigo varchar(20) NOT NULL REFERENCES verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos,
    Natureza varchar(1) NOT NULL,
    DataAlteracao timestamp NOT NULL,
    ValorAbsoluto numeric(18,2) NOT NULL,
    Descricao varchar(1000),
    FicheiroAnexo varchar(500),
    AlteradoPor varchar(100)
);

CREATE TABLE verbas.TB_GruposEntidades_HistoricoPlafonds_DIM (
    ID serial PRIMARY KEY,
    DimensaoID int NOT NULL REFERENCES verbas.TB_GruposEntidades_CRs_Dimensoes,
    TipoCodigo varchar(20) NOT NULL REFERENCES verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos,
    Natureza varchar(1) NOT NULL,
    DataAlteracao timestamp NOT NULL,
    ValorAbsoluto numeric(18,2) NOT NULL,
    Descricao varchar(1000),
    FicheiroAnexo varchar(500),
    AlteradoPor varchar(100)
);

-- Groups
CREATE FUNCTION verbas.SSP_TB_GruposEntidades(Ano int)
RETURNS SETOF verbas.TB_GruposEntidades LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades g WHERE g.Ano = $1 ORDER BY g.NomeGrupo, g.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades(ID int)
RETURNS SETOF verbas.TB_GruposEntidades LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_GruposEntidades g WHERE g.ID = $1 $$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades(Ano int, SiglaGrupo varchar, NomeGrupo varchar, PlafondCabimentosAtivo boolean,
    PlafondCabimentos numeric, PlafondDRHAtivo boolean, PlafondDRH numeric, EncerramentoCabimentos boolean,
    EncerramentoCompromissos boolean, EncerramentoDespesas boolean, Cabimentos_ValidacaoAutomatica boolean,
    DRH_ValidacaoAutomatica boolean, PlafondCompromissos_Valor numeric, PlafondCompromissos_ValidacaoAtiva boolean,
    PlafondCompromissos_ValidacaoAutomatica boolean, PlafondDespesas_Valor numeric, PlafondDespesas_ValidacaoAtiva boolean,
    PlafondDespesas_ValidacaoAutomatica boolean, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades (Ano, SiglaGrupo, NomeGrupo, PlafondCabimentosAtivo, PlafondCabimentos, PlafondDRHAtivo,
        PlafondDRH, EncerramentoCabimentos, EncerramentoCompromissos, EncerramentoDespesas, Cabimentos_ValidacaoAutomatica,
        DRH_ValidacaoAutomatica, PlafondCompromissos_Valor, PlafondCompromissos_ValidacaoAtiva, PlafondCompromissos_ValidacaoAutomatica,
        PlafondDespesas_Valor, PlafondDespesas_ValidacaoAtiva, PlafondDespesas_ValidacaoAutomatica)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18) RETURNING TB_GruposEntidades.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades(ID int, Ano int, SiglaGrupo varchar, NomeGrupo varchar, PlafondCabimentosAtivo boolean,
    PlafondCabimentos numeric, PlafondDRHAtivo boolean, PlafondDRH numeric, EncerramentoCabimentos boolean,
    EncerramentoCompromissos boolean, EncerramentoDespesas boolean, Cabimentos_ValidacaoAutomatica boolean,
    DRH_ValidacaoAutomatica boolean, PlafondCompromissos_Valor numeric, PlafondCompromissos_ValidacaoAtiva boolean,
    PlafondCompromissos_ValidacaoAutomatica boolean, PlafondDespesas_Valor numeric, PlafondDespesas_ValidacaoAtiva boolean,
    PlafondDespesas_ValidacaoAutomatica boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades g SET Ano = $2, SiglaGrupo = $3, NomeGrupo = $4, PlafondCabimentosAtivo = $5,
        PlafondCabimentos = $6, PlafondDRHAtivo = $7, PlafondDRH = $8, EncerramentoCabimentos = $9, EncerramentoCompromissos = $10,
        EncerramentoDespesas = $11, Cabimentos_ValidacaoAutomatica = $12, DRH_ValidacaoAutomatica = $13,
        PlafondCompromissos_Valor = $14, PlafondCompromissos_ValidacaoAtiva = $15, PlafondCompromissos_ValidacaoAutomatica = $16,
        PlafondDespesas_Valor = $17, PlafondDespesas_ValidacaoAtiva = $18, PlafondDespesas_ValidacaoAutomatica = $19
    WHERE g.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades g WHERE g.ID = $1 $$;

-- The group of a year that holds a CR.
CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_ByCentroResponsabilidade(ano int, CR varchar)
RETURNS SETOF verbas.TB_GruposEntidades LANGUAGE sql STABLE AS $$
    SELECT g.* FROM verbas.TB_GruposEntidades g
    WHERE g.Ano = $1 AND EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c
                                 WHERE c.IDGrupo = g.ID AND c.CentroResponsabilidade = $2)
    ORDER BY g.ID
$$;

-- The year's groups a login (upper case) administers, as a system administrator, as an
-- administrator of the group, or as a manager of one of its CRs.
CREATE FUNCTION verbas.SSP_TB_GruposEntidadesAdministrados(ano int, login varchar)
RETURNS SETOF verbas.TB_GruposEntidades LANGUAGE sql STABLE AS $$
    SELECT g.* FROM verbas.TB_GruposEntidades g
    WHERE g.Ano = $1
      AND (EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_AdministradoresSistema s WHERE upper(s.Login) = $2)
           OR EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_Administradores a WHERE a.IDGrupo = g.ID AND upper(a.Login) = $2)
           OR EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c
                      JOIN verbas.TB_GruposEntidades_CRs_Gestores m ON m.IDGruposEntidadesCRs = c.ID
                      WHERE c.IDGrupo = g.ID AND upper(m.Login) = $2))
    ORDER BY g.NomeGrupo, g.ID
$$;

-- The CRs of a group that a login (upper case) administers: all of them for a system or group
-- administrator, else those it manages; with the login's role.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CentrosResponsabilidadeGeridos(idGrupo int, login varchar)
RETURNS TABLE (ID int, IDGrupo int, CentroResponsabilidade varchar, DescricaoCentroResponsabilidade varchar,
    PlafondCabimentosAtivo boolean, PlafondCabimentos numeric, PlafondDRHAtivo boolean, PlafondDRH numeric,
    EncerramentoCabimentos boolean, EncerramentoCompromissos boolean, EncerramentoDespesas boolean,
    Cabimentos_ValidacaoAutomatica boolean, DRH_ValidacaoAutomatica boolean, PlafondCompromissos_Valor numeric,
    PlafondCompromissos_ValidacaoAtiva boolean, PlafondCompromissos_ValidacaoAutomatica boolean, PlafondDespesas_Valor numeric,
    PlafondDespesas_ValidacaoAtiva boolean, PlafondDespesas_ValidacaoAutomatica boolean, AdminSistema boolean, AdminGrupo boolean)
LANGUAGE sql STABLE AS $$
    SELECT c.*, f.sistema, f.grupo FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c
    CROSS JOIN (SELECT EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_AdministradoresSistema s WHERE upper(s.Login) = $2) AS sistema,
                       EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_Administradores a WHERE a.IDGrupo = $1 AND upper(a.Login) = $2) AS grupo) f
    WHERE c.IDGrupo = $1
      AND (f.sistema OR f.grupo OR EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_CRs_Gestores m
                                           WHERE m.IDGruposEntidadesCRs = c.ID AND upper(m.Login) = $2))
    ORDER BY c.CentroResponsabilidade
$$;

-- Subcentre types from the ERP, without the projects' type (PRJ) when asked.
CREATE FUNCTION verbas.SSP_GetTiposSubcentros(ExcluiProjectosID boolean)
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT t.codigo, t.descricao FROM giaf.tipos_subcentro t WHERE NOT ($1 AND t.codigo = 'PRJ') ORDER BY t.codigo
$$;

-- The CRs of a group
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CentrosResponsabilidade()
RETURNS SETOF verbas.TB_GruposEntidades_CentrosResponsabilidade LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c ORDER BY c.IDGrupo, c.CentroResponsabilidade
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CentrosResponsabilidade(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_CentrosResponsabilidade LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c WHERE c.ID = $1
$$;

-- A CR as a group of the year holds it.
CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CentrosResponsabilidadeByCR(CR varchar, Ano int)
RETURNS SETOF verbas.TB_GruposEntidades_CentrosResponsabilidade LANGUAGE sql STABLE AS $$
    SELECT c.* FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c JOIN verbas.TB_GruposEntidades g ON g.ID = c.IDGrupo
    WHERE c.CentroResponsabilidade = $1 AND g.Ano = $2 ORDER BY c.ID
$$;

-- The year's ERP CRs that no group of the year holds.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CentrosResponsabilidadePorAtribuir(ano int)
RETURNS TABLE (CentroResponsabilidade varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT e.centro_responsabilidade, e.descricao FROM giaf.centros_responsabilidade e
    WHERE e.ano = $1 AND NOT EXISTS (SELECT 1 FROM verbas.SSSP_TB_GruposEntidades_CentrosResponsabilidadeByCR(e.centro_responsabilidade, $1))
    ORDER BY e.centro_responsabilidade
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_CentrosResponsabilidade(IDGrupo int, CentroResponsabilidade varchar,
    DescricaoCentroResponsabilidade varchar, PlafondCabimentosAtivo boolean, PlafondCabimentos numeric, PlafondDRHAtivo boolean,
    PlafondDRH numeric, EncerramentoCabimentos boolean, EncerramentoCompromissos boolean, EncerramentoDespesas boolean,
    Cabimentos_ValidacaoAutomatica boolean, DRH_ValidacaoAutomatica boolean, PlafondCompromissos_Valor numeric,
    PlafondCompromissos_ValidacaoAtiva boolean, PlafondCompromissos_ValidacaoAutomatica boolean, PlafondDespesas_Valor numeric,
    PlafondDespesas_ValidacaoAtiva boolean, PlafondDespesas_ValidacaoAutomatica boolean, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_CentrosResponsabilidade (IDGrupo, CentroResponsabilidade, DescricaoCentroResponsabilidade,
        PlafondCabimentosAtivo, PlafondCabimentos, PlafondDRHAtivo, PlafondDRH, EncerramentoCabimentos, EncerramentoCompromissos,
        EncerramentoDespesas, Cabimentos_ValidacaoAutomatica, DRH_ValidacaoAutomatica, PlafondCompromissos_Valor,
        PlafondCompromissos_ValidacaoAtiva, PlafondCompromissos_ValidacaoAutomatica, PlafondDespesas_Valor,
        PlafondDespesas_ValidacaoAtiva, PlafondDespesas_ValidacaoAutomatica)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18)
    RETURNING TB_GruposEntidades_CentrosResponsabilidade.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_CentrosResponsabilidade(ID int, IDGrupo int, CentroResponsabilidade varchar,
    DescricaoCentroResponsabilidade varchar, PlafondCabimentosAtivo boolean, PlafondCabimentos numeric, PlafondDRHAtivo boolean,
    PlafondDRH numeric, EncerramentoCabimentos boolean, EncerramentoCompromissos boolean, EncerramentoDespesas boolean,
    Cabimentos_ValidacaoAutomatica boolean, DRH_ValidacaoAutomatica boolean, PlafondCompromissos_Valor numeric,
    PlafondCompromissos_ValidacaoAtiva boolean, PlafondCompromissos_ValidacaoAutomatica boolean, PlafondDespesas_Valor numeric,
    PlafondDespesas_ValidacaoAtiva boolean, PlafondDespesas_ValidacaoAutomatica boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_CentrosResponsabilidade c SET IDGrupo = $2, CentroResponsabilidade = $3,
        DescricaoCentroResponsabilidade = $4, PlafondCabimentosAtivo = $5, PlafondCabimentos = $6, PlafondDRHAtivo = $7,
        PlafondDRH = $8, EncerramentoCabimentos = $9, EncerramentoCompromissos = $10, EncerramentoDespesas = $11,
        Cabimentos_ValidacaoAutomatica = $12, DRH_ValidacaoAutomatica = $13, PlafondCompromissos_Valor = $14,
        PlafondCompromissos_ValidacaoAtiva = $15, PlafondCompromissos_ValidacaoAutomatica = $16, PlafondDespesas_Valor = $17,
        PlafondDespesas_ValidacaoAtiva = $18, PlafondDespesas_ValidacaoAutomatica = $19
    WHERE c.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_CentrosResponsabilidade(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c WHERE c.ID = $1 $$;

-- Subcentre ceilings of a group's CR
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_Dimensoes()
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Dimensoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_Dimensoes d ORDER BY d.IDGruposEntidadesCRs, d.Subcentro
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CRs_Dimensoes(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Dimensoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_Dimensoes d WHERE d.ID = $1
$$;

CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_Dimensoes_ByIDGE_CR(IDGruposEntidadesCRs int)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Dimensoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_Dimensoes d WHERE d.IDGruposEntidadesCRs = $1 ORDER BY d.Subcentro
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CRs_Dimensoes_ByGrupoEntCR_SC(IDGrupoEntCR int, SC varchar)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Dimensoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_Dimensoes d WHERE d.IDGruposEntidadesCRs = $1 AND d.Subcentro = $2
$$;

-- The ceiling of a CR.SC in the group of the year that holds the CR.
CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CRs_Dimensoes_ByAno_SC(Ano int, CR varchar, SC varchar)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Dimensoes LANGUAGE sql STABLE AS $$
    SELECT d.* FROM verbas.TB_GruposEntidades_CRs_Dimensoes d
    JOIN verbas.SSSP_TB_GruposEntidades_CentrosResponsabilidadeByCR($2, $1) c ON c.ID = d.IDGruposEntidadesCRs
    WHERE d.Subcentro = $3
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_CRs_Dimensoes(IDGruposEntidadesCRs int, Subcentro varchar, DescricaoSubcentro varchar,
    PlafondCabimentos numeric, PlafondCompromisso numeric, PlafondDespesa numeric, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_CRs_Dimensoes (IDGruposEntidadesCRs, Subcentro, DescricaoSubcentro, PlafondCabimentos,
        PlafondCompromisso, PlafondDespesa)
    VALUES ($1, $2, $3, $4, $5, $6) RETURNING TB_GruposEntidades_CRs_Dimensoes.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_CRs_Dimensoes(ID int, IDGruposEntidadesCRs int, Subcentro varchar, DescricaoSubcentro varchar,
    PlafondCabimentos numeric, PlafondCompromisso numeric, PlafondDespesa numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_CRs_Dimensoes d SET IDGruposEntidadesCRs = $2, Subcentro = $3, DescricaoSubcentro = $4,
        PlafondCabimentos = $5, PlafondCompromisso = $6, PlafondDespesa = $7
    WHERE d.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_CRs_Dimensoes(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_CRs_Dimensoes d WHERE d.ID = $1 $$;

-- The subcentres of a CR a login manages in a group (all of them for a system or group
-- administrator or a manager of the CR, else those of the dimensions it manages), with the ceiling
-- set for each, if any.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_SubcentrosGeridos(Ano int, IDGrupo int, CR varchar, Login varchar)
RETURNS TABLE (Subcentro varchar, Descricao varchar, SC_PlafondCabimentos numeric, PlafondDefinidoParaSubcentro boolean)
LANGUAGE sql STABLE AS $$
    SELECT d.Subcentro, s.Descricao, coalesce(p.PlafondCabimentos, 0), p.ID IS NOT NULL
    FROM verbas.TB_Dimensoes d
    JOIN verbas.TB_Subcentros s ON s.Subcentro = d.Subcentro
    JOIN verbas.TB_GruposEntidades_CentrosResponsabilidade c ON c.IDGrupo = $2 AND c.CentroResponsabilidade = d.CentroResponsabilidade
    JOIN verbas.TB_GruposEntidades g ON g.ID = c.IDGrupo AND g.Ano = $1
    LEFT JOIN verbas.TB_GruposEntidades_CRs_Dimensoes p ON p.IDGruposEntidadesCRs = c.ID AND p.Subcentro = d.Subcentro
    WHERE d.CentroResponsabilidade = $3
      AND (EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_AdministradoresSistema a WHERE upper(a.Login) = upper($4))
           OR EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_Administradores a WHERE a.IDGrupo = $2 AND upper(a.Login) = upper($4))
           OR EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_CRs_Gestores m WHERE m.IDGruposEntidadesCRs = c.ID AND upper(m.Login) = upper($4))
           OR EXISTS (SELECT 1 FROM verbas.TB_Dimensoes_Responsaveis r
                      WHERE r.CentroResponsabilidade = d.CentroResponsabilidade AND r.Subcentro = d.Subcentro AND upper(r.Login) = upper($4)))
    ORDER BY d.Subcentro
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_SubcentrosGeridos(Ano int, IDGrupo int, CR varchar, SC varchar, Login varchar)
RETURNS TABLE (Subcentro varchar, Descricao varchar, SC_PlafondCabimentos numeric, PlafondDefinidoParaSubcentro boolean)
LANGUAGE sql STABLE AS $$
    SELECT s.* FROM verbas.SSP_TB_GruposEntidades_SubcentrosGeridos($1, $2, $3, $5) s WHERE s.Subcentro = $4
$$;

-- The subcentres of a CR with no ceiling of their own in the group of the year that holds the CR.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_SubCentros_SemDefinicao(Ano int, CentroResponsabilidade varchar)
RETURNS SETOF verbas.TB_Subcentros LANGUAGE sql STABLE AS $$
    SELECT s.* FROM verbas.TB_Dimensoes d JOIN verbas.TB_Subcentros s ON s.Subcentro = d.Subcentro
    WHERE d.CentroResponsabilidade = $2
      AND NOT EXISTS (SELECT 1 FROM verbas.SSSP_TB_GruposEntidades_CRs_Dimensoes_ByAno_SC($1, $2, d.Subcentro))
    ORDER BY s.Subcentro
$$;

-- Economic-classifier ceilings of a group's CR
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_RCE()
RETURNS SETOF verbas.TB_GruposEntidades_CRs_RCE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_RCE r ORDER BY r.IDGruposEntidadesCRs, r.ClassificadorEconomico
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CRs_RCE(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_RCE LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_GruposEntidades_CRs_RCE r WHERE r.ID = $1 $$;

CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_RCE_ByIDGE_CR(idCentroResponsabilidade int)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_RCE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_RCE r WHERE r.IDGruposEntidadesCRs = $1 ORDER BY r.ClassificadorEconomico
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CRs_RCE_ByGrupoEntCR_CE(IDGrupoEntCR int, CE varchar)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_RCE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_RCE r WHERE r.IDGruposEntidadesCRs = $1 AND r.ClassificadorEconomico = $2
$$;

-- A classifier's ceilings in all the CRs of a group, but the one given.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_RCE_ByGrupo_CE(IDGrupo int, CE varchar, IDExluir_GruposEntidades_CRs_RCE int)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_RCE LANGUAGE sql STABLE AS $$
    SELECT r.* FROM verbas.TB_GruposEntidades_CRs_RCE r
    JOIN verbas.TB_GruposEntidades_CentrosResponsabilidade c ON c.ID = r.IDGruposEntidadesCRs
    WHERE c.IDGrupo = $1 AND r.ClassificadorEconomico = $2 AND r.ID IS DISTINCT FROM $3
    ORDER BY r.ID
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_CRs_RCE(IDGruposEntidadesCRs int, ClassificadorEconomico varchar,
    DescricaoClassificadorEconomico varchar, PlafondCabimentos numeric, PlafondCompromisso numeric, PlafondDespesa numeric, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_CRs_RCE (IDGruposEntidadesCRs, ClassificadorEconomico, DescricaoClassificadorEconomico,
        PlafondCabimentos, PlafondCompromisso, PlafondDespesa)
    VALUES ($1, $2, $3, $4, $5, $6) RETURNING TB_GruposEntidades_CRs_RCE.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_CRs_RCE(ID int, IDGruposEntidadesCRs int, ClassificadorEconomico varchar,
    DescricaoClassificadorEconomico varchar, PlafondCabimentos numeric, PlafondCompromisso numeric, PlafondDespesa numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_CRs_RCE r SET IDGruposEntidadesCRs = $2, ClassificadorEconomico = $3,
        DescricaoClassificadorEconomico = $4, PlafondCabimentos = $5, PlafondCompromisso = $6, PlafondDespesa = $7
    WHERE r.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_CRs_RCE(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_CRs_RCE r WHERE r.ID = $1 $$;

-- Economic-classifier ceilings of a group
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_RCE()
RETURNS SETOF verbas.TB_GruposEntidades_RCE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_RCE r ORDER BY r.IDGrupo, r.ClassificadorEconomico
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_RCE(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_RCE LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_GruposEntidades_RCE r WHERE r.ID = $1 $$;

CREATE FUNCTION verbas.SSP_TB_GruposEntidades_RCE_ByIDGrupo(IdGrupo int)
RETURNS SETOF verbas.TB_GruposEntidades_RCE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_RCE r WHERE r.IDGrupo = $1 ORDER BY r.ClassificadorEconomico
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_RCE_ByGrupo_CE(IDGrupo int, CE varchar)
RETURNS SETOF verbas.TB_GruposEntidades_RCE LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_RCE r WHERE r.IDGrupo = $1 AND r.ClassificadorEconomico = $2
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_RCE(IDGrupo int, ClassificadorEconomico varchar, DescricaoClassificadorEconomico varchar,
    PlafondCabimentos numeric, PlafondCompromisso numeric, PlafondDespesa numeric, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_RCE (IDGrupo, ClassificadorEconomico, DescricaoClassificadorEconomico, PlafondCabimentos,
        PlafondCompromisso, PlafondDespesa)
    VALUES ($1, $2, $3, $4, $5, $6) RETURNING TB_GruposEntidades_RCE.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_RCE(ID int, IDGrupo int, ClassificadorEconomico varchar, DescricaoClassificadorEconomico varchar,
    PlafondCabimentos numeric, PlafondCompromisso numeric, PlafondDespesa numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_RCE r SET IDGrupo = $2, ClassificadorEconomico = $3, DescricaoClassificadorEconomico = $4,
        PlafondCabimentos = $5, PlafondCompromisso = $6, PlafondDespesa = $7
    WHERE r.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_RCE(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_RCE r WHERE r.ID = $1 $$;

-- Administrators of a group
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_Administradores(idGrupo int)
RETURNS SETOF verbas.TB_GruposEntidades_Administradores LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_Administradores a WHERE a.IDGrupo = $1 ORDER BY a.Login
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_Administradores(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_Administradores LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_Administradores a WHERE a.ID = $1
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_Administradores(IDGrupo int, Login varchar, Nome varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_Administradores (IDGrupo, Login, Nome) VALUES ($1, $2, $3)
    RETURNING TB_GruposEntidades_Administradores.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_Administradores(ID int, IDGrupo int, Login varchar, Nome varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_Administradores a SET IDGrupo = $2, Login = $3, Nome = $4 WHERE a.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_Administradores(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_Administradores a WHERE a.ID = $1 $$;

-- System administrators of groups (the insert takes the id first, and makes a new one)
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_AdministradoresSistema()
RETURNS SETOF verbas.TB_GruposEntidades_AdministradoresSistema LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_AdministradoresSistema a ORDER BY a.Login
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_AdministradoresSistema(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_AdministradoresSistema LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_AdministradoresSistema a WHERE a.ID = $1
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_AdministradoresSistema(INOUT ID int, Login varchar, Nome varchar)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_AdministradoresSistema (Login, Nome) VALUES ($2, $3)
    RETURNING TB_GruposEntidades_AdministradoresSistema.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_AdministradoresSistema(ID int, Login varchar, Nome varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_AdministradoresSistema a SET Login = $2, Nome = $3 WHERE a.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_AdministradoresSistema(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_AdministradoresSistema a WHERE a.ID = $1 $$;

-- Managers of a group's CR
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_CRs_Gestores()
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Gestores LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_Gestores m ORDER BY m.IDGruposEntidadesCRs, m.Login
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_CRs_Gestores(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_CRs_Gestores LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_CRs_Gestores m WHERE m.ID = $1
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_CRs_Gestores(IDGruposEntidadesCRs int, Login varchar, Nome varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_CRs_Gestores (IDGruposEntidadesCRs, Login, Nome) VALUES ($1, $2, $3)
    RETURNING TB_GruposEntidades_CRs_Gestores.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_CRs_Gestores(ID int, IDGruposEntidadesCRs int, Login varchar, Nome varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_CRs_Gestores m SET IDGruposEntidadesCRs = $2, Login = $3, Nome = $4 WHERE m.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_CRs_Gestores(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_CRs_Gestores m WHERE m.ID = $1 $$;

-- Ceiling locks: one by id, or all with a null id; and whether a CR (null subcentre) or a CR.SC is
-- locked, by a lock on the CR as a whole or on that subcentre.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_BloqueioPlafonds(ID int)
RETURNS SETOF verbas.TB_GruposEntidades_BloqueioPlafonds LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_GruposEntidades_BloqueioPlafonds b WHERE $1 IS NULL OR b.ID = $1
    ORDER BY b.CentroResponsabilidade, b.SubCentro NULLS FIRST, b.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_BloqueioPlafonds(centroResponsabilidade varchar, subCentro varchar)
RETURNS TABLE (Existe boolean) LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM verbas.TB_GruposEntidades_BloqueioPlafonds b
                   WHERE b.CentroResponsabilidade = $1 AND b.BloqueioDimensaoAdministrador
                     AND (b.SubCentro IS NULL OR b.SubCentro = '' OR b.SubCentro = $2))
$$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_BloqueioPlafonds(CentroResponsabilidade varchar, CentroResponsabilidadeDescricao varchar,
    SubCentro varchar, SubCentroDescricao varchar, Observacoes varchar, BloqueioDimensaoAdministrador boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_BloqueioPlafonds (CentroResponsabilidade, CentroResponsabilidadeDescricao, SubCentro,
        SubCentroDescricao, Observacoes, BloqueioDimensaoAdministrador)
    VALUES ($1, $2, $3, $4, $5, $6)
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_BloqueioPlafonds(ID int, Observacoes varchar, BloqueioDimensaoAdministrador boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_BloqueioPlafonds b SET Observacoes = $2, BloqueioDimensaoAdministrador = $3, Data = now()
    WHERE b.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_GruposEntidades_BloqueioPlafonds(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_GruposEntidades_BloqueioPlafonds b WHERE b.ID = $1 $$;

-- Ceiling history: the kinds of change a user's profiles (given concatenated) may use, and the
-- changes of a group, CR or subcentre ceiling, Valor being the change with its sign.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_Tipos(PerfisUtilizadorConcatenados varchar)
RETURNS TABLE (Codigo varchar, Descricao varchar, Natureza varchar) LANGUAGE sql STABLE AS $$
    SELECT t.Codigo, t.Descricao, t.Natureza FROM verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos t
    WHERE t.Perfil IS NULL OR strpos($1, t.Perfil) > 0
    ORDER BY t.Descricao
$$;

CREATE FUNCTION verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_GR(grupoEntidadeID int)
RETURNS TABLE (ID int, DataAlteracao timestamp, Tipo varchar, TipoDescricao varchar, Valor numeric, ValorAbsoluto numeric,
    Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar)
LANGUAGE sql STABLE AS $$
    SELECT h.ID, h.DataAlteracao, h.TipoCodigo, t.Descricao, CASE h.Natureza WHEN '-' THEN -h.ValorAbsoluto ELSE h.ValorAbsoluto END,
           h.ValorAbsoluto, h.Descricao, h.FicheiroAnexo, h.AlteradoPor
    FROM verbas.TB_GruposEntidades_HistoricoPlafonds_GR h JOIN verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos t ON t.Codigo = h.TipoCodigo
    WHERE $1 IS NULL OR h.GrupoEntidadeID = $1 ORDER BY h.DataAlteracao, h.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_HistoricoPlafonds_GR(ID int)
RETURNS TABLE (ID int, DataAlteracao timestamp, Tipo varchar, TipoDescricao varchar, Valor numeric, ValorAbsoluto numeric,
    Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar)
LANGUAGE sql STABLE AS $$ SELECT h.* FROM verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_GR(NULL) h WHERE h.ID = $1 $$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_HistoricoPlafonds_GR(GrupoEntidadeID int, TipoCodigo varchar, Natureza varchar,
    DataAlteracao timestamp, ValorAbsoluto numeric, Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_HistoricoPlafonds_GR (GrupoEntidadeID, TipoCodigo, Natureza, DataAlteracao, ValorAbsoluto,
        Descricao, FicheiroAnexo, AlteradoPor)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8) RETURNING TB_GruposEntidades_HistoricoPlafonds_GR.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_HistoricoPlafonds_GR(ID int, Descricao varchar, FicheiroAnexo varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_HistoricoPlafonds_GR h SET Descricao = $2, FicheiroAnexo = $3 WHERE h.ID = $1
$$;

CREATE FUNCTION verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_CR(centroResponsabilidadeID int)
RETURNS TABLE (ID int, DataAlteracao timestamp, Tipo varchar, TipoDescricao varchar, Valor numeric, ValorAbsoluto numeric,
    Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar)
LANGUAGE sql STABLE AS $$
    SELECT h.ID, h.DataAlteracao, h.TipoCodigo, t.Descricao, CASE h.Natureza WHEN '-' THEN -h.ValorAbsoluto ELSE h.ValorAbsoluto END,
           h.ValorAbsoluto, h.Descricao, h.FicheiroAnexo, h.AlteradoPor
    FROM verbas.TB_GruposEntidades_HistoricoPlafonds_CR h JOIN verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos t ON t.Codigo = h.TipoCodigo
    WHERE $1 IS NULL OR h.CentroResponsabilidadeID = $1 ORDER BY h.DataAlteracao, h.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_HistoricoPlafonds_CR(ID int)
RETURNS TABLE (ID int, DataAlteracao timestamp, Tipo varchar, TipoDescricao varchar, Valor numeric, ValorAbsoluto numeric,
    Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar)
LANGUAGE sql STABLE AS $$ SELECT h.* FROM verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_CR(NULL) h WHERE h.ID = $1 $$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_HistoricoPlafonds_CR(CentroResponsabilidadeID int, TipoCodigo varchar, Natureza varchar,
    DataAlteracao timestamp, ValorAbsoluto numeric, Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_HistoricoPlafonds_CR (CentroResponsabilidadeID, TipoCodigo, Natureza, DataAlteracao,
        ValorAbsoluto, Descricao, FicheiroAnexo, AlteradoPor)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8) RETURNING TB_GruposEntidades_HistoricoPlafonds_CR.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_HistoricoPlafonds_CR(ID int, Descricao varchar, FicheiroAnexo varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_HistoricoPlafonds_CR h SET Descricao = $2, FicheiroAnexo = $3 WHERE h.ID = $1
$$;

CREATE FUNCTION verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_DIM(dimensaoID int)
RETURNS TABLE (ID int, DataAlteracao timestamp, Tipo varchar, TipoDescricao varchar, Valor numeric, ValorAbsoluto numeric,
    Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar)
LANGUAGE sql STABLE AS $$
    SELECT h.ID, h.DataAlteracao, h.TipoCodigo, t.Descricao, CASE h.Natureza WHEN '-' THEN -h.ValorAbsoluto ELSE h.ValorAbsoluto END,
           h.ValorAbsoluto, h.Descricao, h.FicheiroAnexo, h.AlteradoPor
    FROM verbas.TB_GruposEntidades_HistoricoPlafonds_DIM h JOIN verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos t ON t.Codigo = h.TipoCodigo
    WHERE $1 IS NULL OR h.DimensaoID = $1 ORDER BY h.DataAlteracao, h.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_GruposEntidades_HistoricoPlafonds_DIM(ID int)
RETURNS TABLE (ID int, DataAlteracao timestamp, Tipo varchar, TipoDescricao varchar, Valor numeric, ValorAbsoluto numeric,
    Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar)
LANGUAGE sql STABLE AS $$ SELECT h.* FROM verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_DIM(NULL) h WHERE h.ID = $1 $$;

CREATE FUNCTION verbas.ISP_TB_GruposEntidades_HistoricoPlafonds_DIM(DimensaoID int, TipoCodigo varchar, Natureza varchar,
    DataAlteracao timestamp, ValorAbsoluto numeric, Descricao varchar, FicheiroAnexo varchar, AlteradoPor varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_GruposEntidades_HistoricoPlafonds_DIM (DimensaoID, TipoCodigo, Natureza, DataAlteracao, ValorAbsoluto,
        Descricao, FicheiroAnexo, AlteradoPor)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8) RETURNING TB_GruposEntidades_HistoricoPlafonds_DIM.ID
$$;

CREATE FUNCTION verbas.USP_TB_GruposEntidades_HistoricoPlafonds_DIM(ID int, Descricao varchar, FicheiroAnexo varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_GruposEntidades_HistoricoPlafonds_DIM h SET Descricao = $2, FicheiroAnexo = $3 WHERE h.ID = $1
$$;

-- Request lines the ceilings count (cabimentado), by the stage their request has reached: UO
-- (authorised in the unit, now at the DFP), DFP (authorised by the DFP) and COMPROMISSO (order note
-- issued, or closed). Requests still being made, returned or cancelled are not counted.
CREATE VIEW verbas.VW_GruposEntidades_LinhasCabimentadas AS
SELECT l.Ano, l.CentroResponsabilidade, l.Subcentro, l.CodigoClassificadorEconomico, l.Total,
       CASE WHEN p.Estado = 'AUTORIZADO_DFP' THEN 'DFP'
            WHEN p.Estado IN ('NOTA_ENCOMENDA_EMITIDA', 'ENCERRADO') THEN 'COMPROMISSO'
            ELSE 'UO' END AS Fase
FROM verbas.TB_PedidosDespesaLinhas l JOIN verbas.TB_PedidosDespesa p ON p.Ano = l.Ano AND p.ID = l.IDPedidoDespesa
WHERE p.Estado IN ('SUBMETIDO_DFP', 'EM_AUTORIZACAO_DFP', 'AUTORIZADO_UOEISERV', 'AUTORIZADO_DFP', 'NOTA_ENCOMENDA_EMITIDA', 'ENCERRADO');

-- Totals counted against the ceilings in a year (all stages): of a group's CRs, of a group's CRs
-- on one economic classifier, of a CR, of a CR on one classifier, of a CR.SC, and of a CR's
-- subcentres with no ceiling of their own; and the sum of the subcentre ceilings of a group's CR.
-- Some callers give the year as text: the parameter is int all the same.
CREATE FUNCTION verbas.FN_GruposEntidades_GetTotalCabimentadoGrupo(Ano int, IDGrupo int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.CentroResponsabilidade IN (SELECT c.CentroResponsabilidade FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c
                                                      WHERE c.IDGrupo = $2)
$$;

CREATE FUNCTION verbas.FN_GruposEntidades_GetTotalCabimentadoGrupoRCE(Ano int, IDGrupo int, RCE varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.CodigoClassificadorEconomico = $3
      AND v.CentroResponsabilidade IN (SELECT c.CentroResponsabilidade FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c
                                       WHERE c.IDGrupo = $2)
$$;

CREATE FUNCTION verbas.FN_GruposEntidades_GetTotalCabimentadoCR(Ano int, CR varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v WHERE v.Ano = $1 AND v.CentroResponsabilidade = $2
$$;

CREATE FUNCTION verbas.FN_GruposEntidades_GetTotalCabimentadoCR_RCE(Ano int, CR varchar, RCE varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.CentroResponsabilidade = $2 AND v.CodigoClassificadorEconomico = $3
$$;

CREATE FUNCTION verbas.FN_GruposEntidades_GetTotalCabimentadoDimensoes(Ano int, CR varchar, S varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.CentroResponsabilidade = $2 AND v.Subcentro = $3
$$;

CREATE FUNCTION verbas.FN_GruposEntidades_GetTotalCabimentadoEmDimensoesSemPlafondDefinido(Ano int, CR varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.CentroResponsabilidade = $2
      AND NOT EXISTS (SELECT 1 FROM verbas.SSSP_TB_GruposEntidades_CRs_Dimensoes_ByAno_SC($1, $2, v.Subcentro))
$$;

CREATE FUNCTION verbas.FN_GruposEntidades_GetDIM_PlafondCabimentos(IDCR int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(d.PlafondCabimentos), 0) FROM verbas.TB_GruposEntidades_CRs_Dimensoes d WHERE d.IDGruposEntidadesCRs = $1
$$;

-- What of a year is authorised in the unit (UO), authorised by the DFP, and committed by order
-- notes, for a group, a CR and a CR.SC.
CREATE FUNCTION verbas.SSP_Plafonds_GetAutorizadosUO_Grupo(ano int, idGrupo int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'UO' AND v.CentroResponsabilidade IN
        (SELECT c.CentroResponsabilidade FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c WHERE c.IDGrupo = $2)
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetAutorizadosDFP_Grupo(ano int, idGrupo int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'DFP' AND v.CentroResponsabilidade IN
        (SELECT c.CentroResponsabilidade FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c WHERE c.IDGrupo = $2)
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetCompromissos_Grupo(ano int, idGrupo int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'COMPROMISSO' AND v.CentroResponsabilidade IN
        (SELECT c.CentroResponsabilidade FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c WHERE c.IDGrupo = $2)
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetAutorizadosUO_CR(ano int, cr varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'UO' AND v.CentroResponsabilidade = $2
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetAutorizadosDFP_CR(ano int, cr varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'DFP' AND v.CentroResponsabilidade = $2
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetCompromissos_CR(ano int, cr varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'COMPROMISSO' AND v.CentroResponsabilidade = $2
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetAutorizadosUO_SC(ano int, cr varchar, sc varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'UO' AND v.CentroResponsabilidade = $2 AND v.Subcentro = $3
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetAutorizadosDFP_SC(ano int, cr varchar, sc varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'DFP' AND v.CentroResponsabilidade = $2 AND v.Subcentro = $3
$$;

CREATE FUNCTION verbas.SSP_Plafonds_GetCompromissos_SC(ano int, cr varchar, sc varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(v.Total), 0) FROM verbas.VW_GruposEntidades_LinhasCabimentadas v
    WHERE v.Ano = $1 AND v.Fase = 'COMPROMISSO' AND v.CentroResponsabilidade = $2 AND v.Subcentro = $3
$$;

-- The group's map in detail: each of its CRs with its commitments ceiling, what is counted against
-- it by stage, and what is left.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_MapaGrupo_Detalhe(ano int, idGrupo int)
RETURNS TABLE (CentroResponsabilidade varchar, DescricaoCentroResponsabilidade varchar, PlafondCabimentos numeric,
    TotalCabimentado numeric, AutorizadosUO numeric, AutorizadosDFP numeric, Compromissos numeric, Saldo numeric)
LANGUAGE sql STABLE AS $$
    SELECT c.CentroResponsabilidade, c.DescricaoCentroResponsabilidade, c.PlafondCabimentos, t.total,
           verbas.SSP_Plafonds_GetAutorizadosUO_CR($1, c.CentroResponsabilidade),
           verbas.SSP_Plafonds_GetAutorizadosDFP_CR($1, c.CentroResponsabilidade),
           verbas.SSP_Plafonds_GetCompromissos_CR($1, c.CentroResponsabilidade), c.PlafondCabimentos - t.total
    FROM verbas.TB_GruposEntidades_CentrosResponsabilidade c
    CROSS JOIN LATERAL (SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoCR($1, c.CentroResponsabilidade) AS total) t
    WHERE c.IDGrupo = $2
    ORDER BY c.CentroResponsabilidade
$$;

-- The year's requests in a state with lines on the group's CRs, optionally of one CR, subcentre
-- type and subcentre, for their ceiling to be authorised; the supplier is the request's entity.
CREATE FUNCTION verbas.SSP_TB_GruposEntidades_getPDSPsAutorizacaoPlafond(ano int, estado varchar, idGrupo int, centroResponsabilidade varchar,
    tipoSubcentro varchar, sc varchar)
RETURNS TABLE (ID int, PDSP varchar, Data timestamp, ValorTotal numeric, Estado varchar, Fornecedores varchar, Dimensoes varchar,
    InfoFornecedorComDIM varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.ID, (p.Ano || '/' || p.ID)::varchar, p.Data::timestamp, p.ValorTotal, p.Estado, p.Entidade, d.dims,
           (coalesce(p.Entidade, '') || ' (' || d.dims || ')')::varchar
    FROM verbas.TB_PedidosDespesa p
    CROSS JOIN LATERAL (SELECT string_agg(DISTINCT l.CentroResponsabilidade || '.' || l.Subcentro, ', ')::varchar AS dims
                        FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID) d
    WHERE p.Ano = $1 AND p.Estado = $2
      AND EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l
                  JOIN verbas.TB_GruposEntidades_CentrosResponsabilidade c ON c.CentroResponsabilidade = l.CentroResponsabilidade
                  LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = l.Subcentro
                  WHERE l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID AND c.IDGrupo = $3
                    AND ($4 IS NULL OR $4 = '' OR l.CentroResponsabilidade = $4)
                    AND ($5 IS NULL OR $5 = '' OR s.TipoSubcentro = $5)
                    AND ($6 IS NULL OR $6 = '' OR l.Subcentro = $6))
    ORDER BY p.Data, p.ID
$$;

-- Seed: the CRs of the requests in 040 and their subcentres; CR95 (ERP year 2095) with an
-- operating subcentre and a project, their ERP balances (and a dimension the application does not
-- have yet, CR95.PRS96), the project's funder, term and extension, its budget on two of the funder's
-- headings, and its movements after the term. Requests of 2095 on CR95 (ids 1..5) at each stage:
-- being made (pending only), at the DFP,
-- authorised by the DFP, with an order note, and waiting for the unit to authorise its ceiling;
-- a pending and an executed transfer debiting CR95.FUN95. A group of 2095 holds CR95, with
-- ceilings on FUN95 and on classifier 02.01.21 (in the group and in the CR). Kinds of ceiling change.
INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao) VALUES
    ('CR10', 'Departamento de Sistemas de Informação'), ('CR20', 'Serviços de Ação Social'), ('CR95', 'Instituto de Ciências Sociais')
ON CONFLICT (CentroResponsabilidade) DO NOTHING;

INSERT INTO verbas.TB_Subcentros VALUES
    ('PRJ01', 'Projeto de investigação 1', 'PRJ'),
    ('PRJ02', 'Projeto de investigação 2', 'PRJ'),
    ('ACD01', 'Ajudas de custo', 'FUN'),
    ('FUN95', 'Funcionamento', 'FUN'),
    ('PRJ95', 'Projeto Arquivos Orais', 'PRJ');

INSERT INTO verbas.TB_Dimensoes (CentroResponsabilidade, Subcentro) VALUES
    ('CR10', 'PRJ01'), ('CR10', 'PRJ02'), ('CR20', 'ACD01'), ('CR95', 'FUN95'), ('CR95', 'PRJ95');

INSERT INTO giaf.centros_responsabilidade VALUES (2095, 'CR95', 'Instituto de Ciências Sociais', NULL);

INSERT INTO giaf.subcentros VALUES
    ('FUN95', 'Funcionamento', 'FUN'), ('PRJ95', 'Projeto Arquivos Orais', 'PRJ'), ('PRS96', 'Prestação de serviços', 'PRS');

INSERT INTO giaf.contas_projeto VALUES ('P2095', 'Orçamento de 2095');

INSERT INTO giaf.saldos_dimensoes VALUES
    (2095, 'CR95', 'FUN95', 'P2095', 'D', 1000, 5000, 'N', 0, 'N'),
    (2095, 'CR95', 'PRJ95', 'P2095', 'D', 100, 3000, 'S', 500, 'N'),
    (2095, 'CR95', 'PRS96', 'P2095', 'D', 0, 0, 'N', 0, 'S');

INSERT INTO giaf.entidades_financiadoras VALUES (501, 'FCT', 'Fundação para a Ciência e a Tecnologia');

INSERT INTO giaf.projetos VALUES (9501, 'CR95', 'PRJ95', 501, current_date - 30, current_date + 30, 1000);

INSERT INTO giaf.orcamento_projetos VALUES ('CR95', 'PRJ95', 'P2095', 2, 1500, 0), ('CR95', 'PRJ95', 'P2095', 3, 2500, 0);

INSERT INTO giaf.movimentos_projetos (centro_responsabilidade, subcentro, conta_projeto, rubrica, data, valor, documento, descricao) VALUES
    ('CR95', 'PRJ95', 'P2095', 3, current_date - 60, 999, 'CMP 95/1', 'Gravadores'),
    ('CR95', 'PRJ95', 'P2095', 3, current_date - 10, 500, 'CMP 95/2', 'Transcrições');

INSERT INTO verbas.TB_PedidosDespesa (Ano, ID, NumeroRequisicao, Data, Estado, DataEstado, ValorTotal, Entidade) VALUES
    (2095, 1, NULL, '2095-02-01', 'EMITIDO', '2095-02-01', 250, 'Papelaria Central'),
    (2095, 2, NULL, '2095-02-02', 'SUBMETIDO_DFP', '2095-02-03', 300, 'Papelaria Central'),
    (2095, 3, NULL, '2095-02-03', 'AUTORIZADO_DFP', '2095-02-05', 200, 'Som e Imagem, Lda'),
    (2095, 4, 'REQ 2095/4', '2095-02-04', 'NOTA_ENCOMENDA_EMITIDA', '2095-02-09', 400, 'Papelaria Central'),
    (2095, 5, NULL, '2095-02-05', 'SUBMETIDO_UOEISERV', '2095-02-05', 60, 'Som e Imagem, Lda');

INSERT INTO verbas.TB_PedidosDespesaLinhas (Ano, IDPedidoDespesa, CentroResponsabilidade, Subcentro, ContaProjeto,
    CodigoClassificadorEconomico, Quantidade, PrecoUnitario, PrecoLiquido, Total, Descricao, Estado) VALUES
    (2095, 1, 'CR95', 'FUN95', 'P2095', '02.01.21', 1, 250, 250, 250, 'Papel', 'PENDENTE'),
    (2095, 2, 'CR95', 'FUN95', 'P2095', '02.01.21', 1, 300, 300, 300, 'Toner', 'AUTORIZADA'),
    (2095, 3, 'CR95', 'PRJ95', 'P2095', '07.01.10', 1, 200, 200, 200, 'Microfone', 'AUTORIZADA'),
    (2095, 4, 'CR95', 'FUN95', 'P2095', '02.01.21', 1, 400, 400, 400, 'Consumíveis', 'AUTORIZADA'),
    (2095, 5, 'CR95', 'PRJ95', 'P2095', '07.01.10', 1, 60, 60, 60, 'Cabos', 'PENDENTE');

INSERT INTO verbas.TB_TransferenciasInternas (Ano, ID, CentroResponsabilidadeDebito, SubCentroDebito, ContaProjetoDebito,
    CentroResponsabilidadeCredito, SubCentroCredito, ContaProjetoCredito, Valor, Estado, DataEstado) VALUES
    (2095, 1, 'CR95', 'FUN95', 'P2095', 'CR95', 'PRJ95', 'P2095', 100, 'EMITIDO', '2095-02-01'),
    (2095, 2, 'CR95', 'FUN95', 'P2095', 'CR95', 'PRJ95', 'P2095', 70, 'EXECUTADO', '2095-01-15');

INSERT INTO verbas.TB_GruposEntidades (Ano, SiglaGrupo, NomeGrupo, PlafondCabimentosAtivo, PlafondCabimentos, Cabimentos_ValidacaoAutomatica)
VALUES (2095, 'ICS', 'Institutos', true, 5000, true);
INSERT INTO verbas.TB_GruposEntidades_CentrosResponsabilidade (IDGrupo, CentroResponsabilidade, DescricaoCentroResponsabilidade,
    PlafondCabimentosAtivo, PlafondCabimentos, Cabimentos_ValidacaoAutomatica)
SELECT g.ID, 'CR95', 'Instituto de Ciências Sociais', true, 3000, true FROM verbas.TB_GruposEntidades g WHERE g.Ano = 2095;
INSERT INTO verbas.TB_GruposEntidades_CRs_Dimensoes (IDGruposEntidadesCRs, Subcentro, DescricaoSubcentro, PlafondCabimentos)
SELECT c.ID, 'FUN95', 'Funcionamento', 1500 FROM verbas.SSSP_TB_GruposEntidades_CentrosResponsabilidadeByCR('CR95', 2095) c;
INSERT INTO verbas.TB_GruposEntidades_CRs_RCE (IDGruposEntidadesCRs, ClassificadorEconomico, DescricaoClassificadorEconomico, PlafondCabimentos)
SELECT c.ID, '02.01.21', 'Outros bens', 800 FROM verbas.SSSP_TB_GruposEntidades_CentrosResponsabilidadeByCR('CR95', 2095) c;
INSERT INTO verbas.TB_GruposEntidades_RCE (IDGrupo, ClassificadorEconomico, DescricaoClassificadorEconomico, PlafondCabimentos)
SELECT g.ID, '02.01.21', 'Outros bens', 1000 FROM verbas.TB_GruposEntidades g WHERE g.Ano = 2095;

INSERT INTO verbas.TB_GruposEntidades_HistoricoPlafonds_Tipos VALUES
    ('INICIAL', 'Plafond inicial', '+', 'AdministradorGestaoVerbas'),
    ('REFORCO', 'Reforço', '+', NULL),
    ('ANULACAO', 'Anulação', '-', NULL);
