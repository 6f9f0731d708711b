-- Configuration and administration: budget years, economic classifiers, bibliographic validation
-- categories, stamp templates, subcentre types per profile, virtual-supplier purchase procedures,
-- profile mappings, funders' budget lines, responsibility centres (DS classes of the same names).
-- Each SQL Server procedure is a function of the same name and parameter order; its OUTPUT
-- parameters are INOUT parameters, returned in the function's row.

-- Budget years
CREATE TABLE verbas.TB_Anos (
    Ano int PRIMARY KEY,
    Ativo boolean NOT NULL,
    DespesaAtiva boolean NOT NULL,
    ReceitaAtiva boolean NOT NULL,
    TransferenciaInternaAtiva boolean NOT NULL,
    ValidacaoPlafondsAtiva boolean NOT NULL,
    IVA_Cod varchar(10),
    IVA_Desc varchar(100),
    ContaProjetoReceita varchar(20),
    DespesaCentralizada boolean NOT NULL,
    ReceitaCentralizada boolean NOT NULL,
    ValidaPlafondsCompromisso boolean NOT NULL,
    ValidaPlafondsDespesa boolean NOT NULL,
    TemplateEmailNE text,
    TemplateEmailDRD text,
    TemplateEmailNE_EN text,
    TemplateEmailDRD_EN text,
    MensagemDespesaInativa varchar(500),
    MensagemReceitaInativa varchar(500),
    MensagemTransferenciaInternaInativa varchar(500)
);

-- Atual: the year is the calendar's current one.
CREATE FUNCTION verbas.SSSP_TB_Anos(Ano int)
RETURNS TABLE (Ano int, Ativo boolean, DespesaAtiva boolean, ReceitaAtiva boolean, TransferenciaInternaAtiva boolean,
    ValidacaoPlafondsAtiva boolean, IVA_Cod varchar, IVA_Desc varchar, ContaProjetoReceita varchar, DespesaCentralizada boolean,
    ReceitaCentralizada boolean, Atual boolean, ValidaPlafondsCompromisso boolean, ValidaPlafondsDespesa boolean,
    TemplateEmailNE text, TemplateEmailDRD text, TemplateEmailNE_EN text, TemplateEmailDRD_EN text,
    MensagemDespesaInativa varchar, MensagemReceitaInativa varchar, MensagemTransferenciaInternaInativa varchar)
LANGUAGE sql STABLE AS $$
    SELECT a.Ano, a.Ativo, a.DespesaAtiva, a.ReceitaAtiva, a.TransferenciaInternaAtiva, a.ValidacaoPlafondsAtiva,
           a.IVA_Cod, a.IVA_Desc, a.ContaProjetoReceita, a.DespesaCentralizada, a.ReceitaCentralizada,
           a.Ano = extract(year FROM current_date)::int, a.ValidaPlafondsCompromisso, a.ValidaPlafondsDespesa,
           a.TemplateEmailNE, a.TemplateEmailDRD, a.TemplateEmailNE_EN, a.TemplateEmailDRD_EN,
           a.MensagemDespesaInativa, a.MensagemReceitaInativa, a.MensagemTransferenciaInternaInativa
    FROM verbas.TB_Anos a WHERE $1 IS NULL OR a.Ano = $1 ORDER BY a.Ano DESC
$$;

CREATE FUNCTION verbas.SSP_TB_Anos()
RETURNS TABLE (Ano int, Ativo boolean, DespesaAtiva boolean, ReceitaAtiva boolean, TransferenciaInternaAtiva boolean,
    ValidacaoPlafondsAtiva boolean, IVA_Cod varchar, IVA_Desc varchar, ContaProjetoReceita varchar, DespesaCentralizada boolean,
    ReceitaCentralizada boolean, Atual boolean, ValidaPlafondsCompromisso boolean, ValidaPlafondsDespesa boolean,
    TemplateEmailNE text, TemplateEmailDRD text, TemplateEmailNE_EN text, TemplateEmailDRD_EN text,
    MensagemDespesaInativa varchar, MensagemReceitaInativa varchar, MensagemTransferenciaInternaInativa varchar)
LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.SSSP_TB_Anos(NULL) $$;

CREATE FUNCTION verbas.ISP_TB_Anos(Ano int, Ativo boolean, DespesaAtiva boolean, ReceitaAtiva boolean,
    TransferenciaInternaAtiva boolean, ValidacaoPlafondsAtiva boolean, IVA_Cod varchar, IVA_Desc varchar,
    ContaProjetoReceita varchar, DespesaCentralizada boolean, ReceitaCentralizada boolean, ValidaPlafondsCompromisso boolean,
    ValidaPlafondsDespesa boolean, TemplateEmailNE text, TemplateEmailDRD text, TemplateEmailNE_EN text,
    TemplateEmailDRD_EN text, MensagemDespesaInativa varchar, MensagemReceitaInativa varchar,
    MensagemTransferenciaInternaInativa varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_Anos (Ano, Ativo, DespesaAtiva, ReceitaAtiva, TransferenciaInternaAtiva, ValidacaoPlafondsAtiva,
        IVA_Cod, IVA_Desc, ContaProjetoReceita, DespesaCentralizada, ReceitaCentralizada, ValidaPlafondsCompromisso,
        ValidaPlafondsDespesa, TemplateEmailNE, TemplateEmailDRD, TemplateEmailNE_EN, TemplateEmailDRD_EN,
        MensagemDespesaInativa, MensagemReceitaInativa, MensagemTransferenciaInternaInativa)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20)
$$;

CREATE FUNCTION verbas.USP_TB_Anos(Ano int, Ativo boolean, DespesaAtiva boolean, ReceitaAtiva boolean,
    TransferenciaInternaAtiva boolean, ValidacaoPlafondsAtiva boolean, IVA_Cod varchar, IVA_Desc varchar,
    ContaProjetoReceita varchar, DespesaCentralizada boolean, ReceitaCentralizada boolean, ValidaPlafondsCompromisso boolean,
    ValidaPlafondsDespesa boolean, TemplateEmailNE text, TemplateEmailDRD text, TemplateEmailNE_EN text,
    TemplateEmailDRD_EN text, MensagemDespesaInativa varchar, MensagemReceitaInativa varchar,
    MensagemTransferenciaInternaInativa varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Anos SET Ativo = $2, DespesaAtiva = $3, ReceitaAtiva = $4, TransferenciaInternaAtiva = $5,
        ValidacaoPlafondsAtiva = $6, IVA_Cod = $7, IVA_Desc = $8, ContaProjetoReceita = $9, DespesaCentralizada = $10,
        ReceitaCentralizada = $11, ValidaPlafondsCompromisso = $12, ValidaPlafondsDespesa = $13, TemplateEmailNE = $14,
        TemplateEmailDRD = $15, TemplateEmailNE_EN = $16, TemplateEmailDRD_EN = $17, MensagemDespesaInativa = $18,
        MensagemReceitaInativa = $19, MensagemTransferenciaInternaInativa = $20
    WHERE TB_Anos.Ano = $1
$$;

CREATE FUNCTION verbas.DSP_TB_Anos(Ano int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_Anos WHERE TB_Anos.Ano = $1 $$;

-- Economic classifiers
CREATE TABLE verbas.TB_ClassificadoresEconomicos (
    ClassificacaoEconomica varchar(20) PRIMARY KEY,
    DescricaoClassificacaoEconomica varchar(200) NOT NULL,
    ContaProjeto varchar(20),
    ObrigaInclusaoIVAIntracomunitario boolean NOT NULL,
    EntidadeParceira boolean NOT NULL,
    ObrigaClassificacaoPatrimonial boolean NOT NULL,
    ObrigaCatalogacaoBibliografica boolean NOT NULL,
    Activa boolean NOT NULL
);

CREATE FUNCTION verbas.SSP_TB_ClassificadoresEconomicos(ContaProjeto varchar, Ativas boolean)
RETURNS SETOF verbas.TB_ClassificadoresEconomicos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ClassificadoresEconomicos c
    WHERE ($1 IS NULL OR c.ContaProjeto = $1) AND ($2 IS NULL OR c.Activa = $2)
    ORDER BY c.ClassificacaoEconomica
$$;

CREATE FUNCTION verbas.SSSP_TB_ClassificadoresEconomicos(ClassificacaoEconomica varchar)
RETURNS SETOF verbas.TB_ClassificadoresEconomicos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ClassificadoresEconomicos c WHERE c.ClassificacaoEconomica = $1
$$;

-- Bibliographic validation categories (read only)
CREATE TABLE verbas.TB_ClassificacaoValidacaoBibliografica (
    Codigo int PRIMARY KEY,
    Descricao varchar(200) NOT NULL
);

CREATE FUNCTION verbas.SSP_TB_ClassificacaoValidacaoBibliografica()
RETURNS SETOF verbas.TB_ClassificacaoValidacaoBibliografica LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ClassificacaoValidacaoBibliografica ORDER BY Codigo
$$;

-- Stamp templates
CREATE TABLE verbas.TB_TemplatesCarimbos (
    IDTemplate serial PRIMARY KEY,
    Descricao varchar(200) NOT NULL,
    CarimboURL varchar(500),
    CamposXML text,
    Ativo boolean NOT NULL
);

CREATE FUNCTION verbas.SSP_TB_TemplatesCarimbos()
RETURNS SETOF verbas.TB_TemplatesCarimbos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TemplatesCarimbos ORDER BY IDTemplate
$$;

CREATE FUNCTION verbas.SSSP_TB_TemplatesCarimbos(IDTemplate int)
RETURNS SETOF verbas.TB_TemplatesCarimbos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TemplatesCarimbos t WHERE t.IDTemplate = $1
$$;

CREATE FUNCTION verbas.USP_TB_TemplatesCarimbos(IDTemplate int, Descricao varchar, CarimboURL varchar, CamposXML text, Ativo boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_TemplatesCarimbos SET Descricao = $2, CarimboURL = $3, CamposXML = $4, Ativo = $5
    WHERE TB_TemplatesCarimbos.IDTemplate = $1
$$;

CREATE FUNCTION verbas.DSP_TB_TemplatesCarimbos(IDTemplate int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_TemplatesCarimbos WHERE TB_TemplatesCarimbos.IDTemplate = $1 $$;

-- Subcentre types a profile may use
CREATE TABLE verbas.TB_TipoSubCentroPorPerfil (
    TipoSubCentro varchar(10) NOT NULL,
    PerfilGV varchar(100) NOT NULL,
    PRIMARY KEY (TipoSubCentro, PerfilGV)
);

CREATE FUNCTION verbas.SSP_TB_TipoSubCentroPorPerfil()
RETURNS SETOF verbas.TB_TipoSubCentroPorPerfil LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TipoSubCentroPorPerfil ORDER BY TipoSubCentro, PerfilGV
$$;

CREATE FUNCTION verbas.SSSP_TB_TipoSubCentroPorPerfil(TipoSubCentro varchar, PerfilGV varchar)
RETURNS SETOF verbas.TB_TipoSubCentroPorPerfil LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TipoSubCentroPorPerfil t WHERE t.TipoSubCentro = $1 AND t.PerfilGV = $2
$$;

CREATE FUNCTION verbas.ISP_TB_TipoSubCentroPorPerfil(TipoSubCentro varchar, PerfilGV varchar)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_TipoSubCentroPorPerfil VALUES ($1, $2) $$;

CREATE FUNCTION verbas.DSP_TB_TipoSubCentroPorPerfil(TipoSubCentro varchar, PerfilGV varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_TipoSubCentroPorPerfil t WHERE t.TipoSubCentro = $1 AND t.PerfilGV = $2
$$;

CREATE FUNCTION verbas.SSP_TB_TipoSubCentroPorPerfil_ComDescricao()
RETURNS TABLE (TipoSubCentro varchar, PerfilGV varchar, TipoSubCentroDescricao varchar) LANGUAGE sql STABLE AS $$
    SELECT t.TipoSubCentro, t.PerfilGV, g.descricao FROM verbas.TB_TipoSubCentroPorPerfil t
    LEFT JOIN giaf.tipos_subcentro g ON g.codigo = t.TipoSubCentro ORDER BY t.TipoSubCentro, t.PerfilGV
$$;

CREATE FUNCTION verbas.GIAF_SSP_TiposSubcentro()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao FROM giaf.tipos_subcentro ORDER BY codigo
$$;

-- Purchase procedures that suppliers impose on quotation requests
CREATE TABLE verbas.TB_ProcedimentosFornecedorVirtual (
    ProcedimentoCodigo varchar(20) PRIMARY KEY,
    ProcedimentoDescricao varchar(200) NOT NULL
);

CREATE FUNCTION verbas.SSP_TB_ProcedimentosFornecedorVirtual()
RETURNS SETOF verbas.TB_ProcedimentosFornecedorVirtual LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ProcedimentosFornecedorVirtual ORDER BY ProcedimentoCodigo
$$;

CREATE FUNCTION verbas.SSSP_TB_ProcedimentosFornecedorVirtual(ProcedimentoCodigo varchar)
RETURNS SETOF verbas.TB_ProcedimentosFornecedorVirtual LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ProcedimentosFornecedorVirtual p WHERE p.ProcedimentoCodigo = $1
$$;

CREATE FUNCTION verbas.ISP_TB_ProcedimentosFornecedorVirtual(ProcedimentoCodigo varchar, ProcedimentoDescricao varchar)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_ProcedimentosFornecedorVirtual VALUES ($1, $2) $$;

CREATE FUNCTION verbas.USP_TB_ProcedimentosFornecedorVirtual(ProcedimentoCodigo varchar, ProcedimentoDescricao varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_ProcedimentosFornecedorVirtual p SET ProcedimentoDescricao = $2 WHERE p.ProcedimentoCodigo = $1
$$;

CREATE FUNCTION verbas.DSP_TB_ProcedimentosFornecedorVirtual(ProcedimentoCodigo varchar)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_ProcedimentosFornecedorVirtual p WHERE p.ProcedimentoCodigo = $1 $$;

-- Profiles of this application mapped to profiles of other applications
CREATE TABLE verbas.TB_MapeamentoPerfisOutrasAplicacoes (
    PerfilGestaoVerbas varchar(100) NOT NULL,
    AplicacaoID int NOT NULL,
    PerfilAplicacao varchar(100) NOT NULL,
    PRIMARY KEY (PerfilGestaoVerbas, AplicacaoID)
);

CREATE FUNCTION verbas.SSP_TB_MapeamentoPerfisOutrasAplicacoes(PerfilGestaoVerbas varchar)
RETURNS SETOF verbas.TB_MapeamentoPerfisOutrasAplicacoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_MapeamentoPerfisOutrasAplicacoes m WHERE m.PerfilGestaoVerbas = $1 ORDER BY m.AplicacaoID
$$;

CREATE FUNCTION verbas.SSSP_TB_MapeamentoPerfisOutrasAplicacoes(PerfilGestaoVerbas varchar, AplicacaoID int)
RETURNS SETOF verbas.TB_MapeamentoPerfisOutrasAplicacoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_MapeamentoPerfisOutrasAplicacoes m WHERE m.PerfilGestaoVerbas = $1 AND m.AplicacaoID = $2
$$;

CREATE FUNCTION verbas.SSP_TB_MapeamentoPerfisOutrasAplicacoesPorPerfilRemoto(AplicacaoID int, PerfilRemoto varchar)
RETURNS SETOF verbas.TB_MapeamentoPerfisOutrasAplicacoes LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_MapeamentoPerfisOutrasAplicacoes m WHERE m.AplicacaoID = $1 AND m.PerfilAplicacao = $2
    ORDER BY m.PerfilGestaoVerbas
$$;

-- Funders' budget lines, each tied to an economic classifier
CREATE TABLE verbas.TB_RubricasEntidadesFinanciadoras (
    ID serial PRIMARY KEY,
    IDEntidadeFinanciadora int NOT NULL,
    DescricaoEntidadeFinanciadora varchar(200),
    IDRubricaEntidadeFinanciadora int NOT NULL,
    DescricaoRubricaEntidadeFinanciadora varchar(200),
    CodigoClassificadorEconomico varchar(20) NOT NULL,
    DescricaoClassificadorEconomico varchar(200)
);

CREATE FUNCTION verbas.SSP_TB_RubricasEntidadesFinanciadoras()
RETURNS SETOF verbas.TB_RubricasEntidadesFinanciadoras LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_RubricasEntidadesFinanciadoras ORDER BY IDEntidadeFinanciadora, IDRubricaEntidadeFinanciadora, ID
$$;

CREATE FUNCTION verbas.SSSP_TB_RubricasEntidadesFinanciadoras(ID int)
RETURNS SETOF verbas.TB_RubricasEntidadesFinanciadoras LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_RubricasEntidadesFinanciadoras r WHERE r.ID = $1
$$;

-- The funder's lines for a classifier; with a CR (and SC) only those budgeted in that project.
CREATE FUNCTION verbas.SSSP_TB_RubricasEntidadesFinanciadoras_ByIDEntFin_ClassEcon_CR_SC(IDEntFin int, ClassEcon varchar, CR varchar, SC varchar)
RETURNS SETOF verbas.TB_RubricasEntidadesFinanciadoras LANGUAGE sql STABLE AS $$
    SELECT r.* FROM verbas.TB_RubricasEntidadesFinanciadoras r
    WHERE r.IDEntidadeFinanciadora = $1 AND r.CodigoClassificadorEconomico = $2
      AND ($3 IS NULL OR $3 = '' OR EXISTS (SELECT 1 FROM giaf.orcamento_projetos o
          WHERE o.centro_responsabilidade = $3 AND ($4 IS NULL OR $4 = '' OR o.subcentro = $4)
            AND o.rubrica = r.IDRubricaEntidadeFinanciadora))
    ORDER BY r.IDRubricaEntidadeFinanciadora
$$;

CREATE FUNCTION verbas.ISP_TB_RubricasEntidadesFinanciadoras(IDEntidadeFinanciadora int, DescricaoEntidadeFinanciadora varchar,
    IDRubricaEntidadeFinanciadora int, DescricaoRubricaEntidadeFinanciadora varchar, CodigoClassificadorEconomico varchar,
    DescricaoClassificadorEconomico varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_RubricasEntidadesFinanciadoras (IDEntidadeFinanciadora, DescricaoEntidadeFinanciadora,
        IDRubricaEntidadeFinanciadora, DescricaoRubricaEntidadeFinanciadora, CodigoClassificadorEconomico, DescricaoClassificadorEconomico)
    VALUES ($1, $2, $3, $4, $5, $6) RETURNING TB_RubricasEntidadesFinanciadoras.ID
$$;

CREATE FUNCTION verbas.USP_TB_RubricasEntidadesFinanciadoras(ID int, IDEntidadeFinanciadora int, DescricaoEntidadeFinanciadora varchar,
    IDRubricaEntidadeFinanciadora int, DescricaoRubricaEntidadeFinanciadora varchar, CodigoClassificadorEconomico varchar,
    DescricaoClassificadorEconomico varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_RubricasEntidadesFinanciadoras r SET IDEntidadeFinanciadora = $2, DescricaoEntidadeFinanciadora = $3,
        IDRubricaEntidadeFinanciadora = $4, DescricaoRubricaEntidadeFinanciadora = $5, CodigoClassificadorEconomico = $6,
        DescricaoClassificadorEconomico = $7
    WHERE r.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_RubricasEntidadesFinanciadoras(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_RubricasEntidadesFinanciadoras r WHERE r.ID = $1 $$;

-- A funder's budget lines as the project management part of the ERP knows them
CREATE FUNCTION verbas.SSP_GP_RubricasEntidadesFinanciadoras(idEntidadeFinanciadora int)
RETURNS TABLE (IDRubricaEntidadeFinanciadora int, DescricaoRubricaEntidadeFinanciadora varchar) LANGUAGE sql STABLE AS $$
    SELECT id_rubrica, descricao FROM giaf.rubricas_entidades_financiadoras WHERE id_entidade_financiadora = $1 ORDER BY id_rubrica
$$;

-- Budget, spending before the ERP, and spending booked in the ERP, of one project's budget line;
-- always one row, with nulls where the project has no such line.
CREATE FUNCTION verbas.SSP_GetValoresOrcamentoProjeto(CentroResponsabilidade varchar, Subcentro varchar, ContaProjeto varchar, RubricaEntidadeFinanciadora int)
RETURNS TABLE (ValorOrcamentado numeric, ValorGastoVerbas2011 numeric, ValorGasto numeric) LANGUAGE sql STABLE AS $$
    SELECT (SELECT sum(o.valor_orcamentado) FROM giaf.orcamento_projetos o
             WHERE o.centro_responsabilidade = $1 AND o.subcentro = $2 AND o.conta_projeto = $3 AND o.rubrica = $4),
           (SELECT sum(o.valor_gasto_verbas_2011) FROM giaf.orcamento_projetos o
             WHERE o.centro_responsabilidade = $1 AND o.subcentro = $2 AND o.conta_projeto = $3 AND o.rubrica = $4),
           (SELECT sum(m.valor) FROM giaf.movimentos_projetos m
             WHERE m.centro_responsabilidade = $1 AND m.subcentro = $2 AND m.conta_projeto = $3 AND m.rubrica = $4)
$$;

CREATE FUNCTION verbas.ISP_TB_ClassificadoresEconomicos(ClassificacaoEconomica varchar, DescricaoClassificacaoEconomica varchar,
    ContaProjeto varchar, ObrigaInclusaoIVAIntracomunitario boolean, EntidadeParceira boolean, ObrigaClassificacaoPatrimonial boolean,
    ObrigaCatalogacaoBibliografica boolean, Activa boolean)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_ClassificadoresEconomicos VALUES ($1, $2, $3, $4, $5, $6, $7, $8)
$$;

CREATE FUNCTION verbas.USP_TB_ClassificadoresEconomicos(ClassificacaoEconomica varchar, DescricaoClassificacaoEconomica varchar,
    ContaProjeto varchar, ObrigaInclusaoIVAIntracomunitario boolean, EntidadeParceira boolean, ObrigaClassificacaoPatrimonial boolean,
    ObrigaCatalogacaoBibliografica boolean, Activa boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_ClassificadoresEconomicos c SET DescricaoClassificacaoEconomica = $2, ContaProjeto = $3,
        ObrigaInclusaoIVAIntracomunitario = $4, EntidadeParceira = $5, ObrigaClassificacaoPatrimonial = $6,
        ObrigaCatalogacaoBibliografica = $7, Activa = $8
    WHERE c.ClassificacaoEconomica = $1
$$;

CREATE FUNCTION verbas.DSP_TB_ClassificadoresEconomicos(ClassificacaoEconomica varchar)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_ClassificadoresEconomicos c WHERE c.ClassificacaoEconomica = $1 $$;

-- Active classifiers that the funder's budget lines use, optionally of one project account, whose
-- code or description contains the filter.
CREATE FUNCTION verbas.SSP_TB_ClassificadoresEconomicosPorIDEntidadeFinanciadora(idEntidadeFinanciadora int, ContaProjeto varchar, Filtro varchar)
RETURNS SETOF verbas.TB_ClassificadoresEconomicos LANGUAGE sql STABLE AS $$
    SELECT c.* FROM verbas.TB_ClassificadoresEconomicos c
    WHERE c.Activa AND ($2 IS NULL OR $2 = '' OR c.ContaProjeto = $2)
      AND ($3 IS NULL OR c.ClassificacaoEconomica || ' ' || c.DescricaoClassificacaoEconomica ILIKE '%' || $3 || '%')
      AND c.ClassificacaoEconomica IN (SELECT r.CodigoClassificadorEconomico FROM verbas.TB_RubricasEntidadesFinanciadoras r
                                       WHERE r.IDEntidadeFinanciadora = $1)
    ORDER BY c.ClassificacaoEconomica
$$;

-- Responsibility centres (CR), copied from the ERP with local settings
CREATE TABLE verbas.TB_CentrosResponsabilidade (
    CentroResponsabilidade varchar(10) PRIMARY KEY,
    Descricao varchar(200),
    DespesaCentralizada boolean NOT NULL DEFAULT false,
    PresidenciaEscola boolean NOT NULL DEFAULT false
);

CREATE FUNCTION verbas.SSP_TB_CentrosResponsabilidade()
RETURNS SETOF verbas.TB_CentrosResponsabilidade LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_CentrosResponsabilidade ORDER BY CentroResponsabilidade
$$;

CREATE FUNCTION verbas.SSSP_TB_CentrosResponsabilidade(CentroResponsabilidade varchar)
RETURNS SETOF verbas.TB_CentrosResponsabilidade LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_CentrosResponsabilidade c WHERE c.CentroResponsabilidade = $1
$$;

CREATE FUNCTION verbas.USP_TB_CentrosResponsabilidade(CentroResponsabilidade varchar, Descricao varchar, DespesaCentralizada boolean, PresidenciaEscola boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_CentrosResponsabilidade c SET Descricao = $2, DespesaCentralizada = $3, PresidenciaEscola = $4
    WHERE c.CentroResponsabilidade = $1
$$;

-- Adds the year's ERP centres that are missing and takes the ERP's description for the others;
-- local settings stay.
CREATE FUNCTION verbas.USP_TB_CentrosResponsabilidade_FromGIAF(Ano int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao)
    SELECT g.centro_responsabilidade, g.descricao FROM giaf.centros_responsabilidade g WHERE g.ano = $1
    ON CONFLICT (CentroResponsabilidade) DO UPDATE SET Descricao = EXCLUDED.Descricao
$$;

-- The organic unit of a CR (its latest year in the ERP) and every unit above it.
CREATE FUNCTION verbas.GetUnidadesUpFromCentroResponsabilidade(CentroResponsabilidade varchar)
RETURNS TABLE (CodigoUnidade varchar, NomeUnidade varchar, SiglaUnidade varchar, TipoUnidade varchar, UnidadeMae varchar)
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE acima(codigo, nivel) AS (
        (SELECT g.codigo_unidade, 0 FROM giaf.centros_responsabilidade g
         WHERE g.centro_responsabilidade = $1 ORDER BY g.ano DESC LIMIT 1)
        UNION ALL
        SELECT u.unidade_mae, a.nivel + 1 FROM acima a JOIN giaf.unidades_organicas u ON u.codigo_unidade = a.codigo
        WHERE u.unidade_mae IS NOT NULL)
    SELECT u.codigo_unidade, u.nome_unidade, u.sigla_unidade, u.tipo_unidade, u.unidade_mae
    FROM acima a JOIN giaf.unidades_organicas u ON u.codigo_unidade = a.codigo ORDER BY a.nivel
$$;

-- The CRs of an organic unit and of the units below it.
CREATE FUNCTION verbas.SSP_CentrosResponsabilidadeUnidadesPermissao(Login varchar, CodigoUnidade varchar)
RETURNS TABLE (CentroResponsabilidade varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE abaixo(codigo) AS (
        SELECT $2::varchar
        UNION
        SELECT u.codigo_unidade FROM giaf.unidades_organicas u JOIN abaixo b ON u.unidade_mae = b.codigo)
    SELECT c.CentroResponsabilidade, c.Descricao FROM verbas.TB_CentrosResponsabilidade c
    WHERE (SELECT g.codigo_unidade FROM giaf.centros_responsabilidade g WHERE g.centro_responsabilidade = c.CentroResponsabilidade
           ORDER BY g.ano DESC LIMIT 1) IN (SELECT codigo FROM abaixo)
    ORDER BY c.CentroResponsabilidade
$$;

-- Audit log (one row per changed field) and application errors
CREATE TABLE logging.Logs (
    ID serial PRIMARY KEY,
    Tabela varchar(100) NOT NULL,
    Operacao varchar(20) NOT NULL,
    Chave varchar(200),
    Campo varchar(100),
    ValorOriginal text,
    Valor text,
    Data timestamp NOT NULL,
    Utilizador varchar(100)
);

CREATE FUNCTION logging.ISP_Logs(Tabela varchar, Operacao varchar, Chave varchar, Campo varchar, ValorOriginal text,
    Valor text, Data timestamp, Utilizador varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO logging.Logs (Tabela, Operacao, Chave, Campo, ValorOriginal, Valor, Data, Utilizador)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8) RETURNING Logs.ID
$$;

CREATE TABLE logging.AppErrosLog (
    ID serial PRIMARY KEY,
    Login varchar(100),
    Operacao varchar(20),
    Data timestamp NOT NULL,
    Mensagem text,
    StackTrace text,
    InnerException text
);

CREATE FUNCTION logging.ISP_AppErrosLog(Login varchar, Operacao varchar, Data timestamp, Mensagem text, StackTrace text, InnerException text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO logging.AppErrosLog (Login, Operacao, Data, Mensagem, StackTrace, InnerException) VALUES ($1, $2, $3, $4, $5, $6)
$$;

-- Seed rows: the current budget year, categories, templates, profile mappings, classifiers, the
-- headings of funder 501 (FCT) that they are spent under, and a virtual-supplier procedure; the
-- current year's CRs come from the ERP.
INSERT INTO verbas.TB_Anos VALUES (extract(year FROM current_date)::int, true, true, true, true, true, 'NOR', 'Taxa normal', 'RECEITA',
    false, false, true, true, NULL, NULL, NULL, NULL, 'A despesa está encerrada.', 'A receita está encerrada.',
    'As transferências internas estão encerradas.');

INSERT INTO verbas.TB_ClassificacaoValidacaoBibliografica VALUES
    (1, 'Monografia'), (2, 'Publicação periódica'), (3, 'Recurso eletrónico');

INSERT INTO verbas.TB_TemplatesCarimbos (Descricao, CarimboURL, CamposXML, Ativo) VALUES
    ('Carimbo de cabimento', '~/Imagens/carimbo_cabimento.png', '<Campos><Campo Nome="Data"/></Campos>', true),
    ('Carimbo de compromisso', '~/Imagens/carimbo_compromisso.png', '<Campos><Campo Nome="Numero"/></Campos>', true),
    ('Carimbo antigo', NULL, NULL, false);

INSERT INTO verbas.TB_MapeamentoPerfisOutrasAplicacoes VALUES
    ('AdministradorGestaoVerbas', 2, 'Administrador'),
    ('AdministradorUnidade', 2, 'Gestor'),
    ('AdministradorUnidade', 3, 'Gestor');

INSERT INTO verbas.TB_ClassificadoresEconomicos VALUES
    ('02.01.21', 'Outros bens', NULL, false, false, false, false, true),
    ('07.01.10', 'Equipamento básico', NULL, false, false, true, false, true);

INSERT INTO verbas.TB_RubricasEntidadesFinanciadoras (IDEntidadeFinanciadora, DescricaoEntidadeFinanciadora,
    IDRubricaEntidadeFinanciadora, DescricaoRubricaEntidadeFinanciadora, CodigoClassificadorEconomico, DescricaoClassificadorEconomico) VALUES
    (501, 'FCT', 2, 'Missões', '02.01.21', 'Outros bens'),
    (501, 'FCT', 3, 'Aquisição de bens e serviços', '02.01.21', 'Outros bens'),
    (501, 'FCT', 3, 'Aquisição de bens e serviços', '07.01.10', 'Equipamento básico');

INSERT INTO verbas.TB_ProcedimentosFornecedorVirtual VALUES ('CP', 'Consulta prévia');

DO $$ BEGIN PERFORM verbas.USP_TB_CentrosResponsabilidade_FromGIAF(extract(year FROM current_date)::int); END $$;
