-- ERP (GIAF) lookups, the ERP's clients and suppliers, and the budget application's users and
-- permissions (DSBanco, DSBensMoveis, DSCPV, DSCodigoPostal, DSPais, DSIVA, DSNatJuridica,
-- DSProcedimentoCompra, DSTipoContrato, DSTipoDespesa, DSRubricasClassificacaoEconomica,
-- DSEntidadeFinanciadora, DSRececaoBensServicos, DSTipoDocumento, DSTiposDocumentos, DSCliente,
-- DSFornecedor, DSUtilizador, DSPermissaoDimensao, DSUnidadesPremissao, DSCargoAutorizacaoUO), and
-- the NIF check that Utils.ValidaNIF calls. The ERP's code lists, its entities (one table for
-- clients and suppliers), the people of the university's directory and the roles they hold in
-- organic units are tables of schema giaf; the application's users, their profiles and the
-- officers who authorise per CR are tables of verbas; dimension permissions are
-- verbas.TB_PermissoesDimensoes (050). Profiles are held by their Globals.PerfisGestaoVerbas name.

-- Banks, treasuries and their cash desks (with the CR a cash desk serves), and the bank each cash
-- desk of a treasury deposits into per payment mode
CREATE TABLE giaf.bancos (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.tesourarias (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.caixas (
    codigo_tesouraria varchar(10) NOT NULL REFERENCES giaf.tesourarias,
    caixa varchar(10) NOT NULL,
    descricao varchar(200) NOT NULL,
    centro_responsabilidade varchar(10),
    PRIMARY KEY (codigo_tesouraria, caixa)
);

CREATE TABLE giaf.caixas_bancos (
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    modo_pagamento varchar(10) NOT NULL,
    banco varchar(10) NOT NULL REFERENCES giaf.bancos,
    PRIMARY KEY (codigo_tesouraria, caixa, modo_pagamento),
    FOREIGN KEY (codigo_tesouraria, caixa) REFERENCES giaf.caixas
);

CREATE FUNCTION verbas.GIAF_SSP_Bancos()
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao FROM giaf.bancos ORDER BY descricao
$$;

-- The banks that some cash desk deposits into.
CREATE FUNCTION verbas.GIAF_SSP_BancosCaixa()
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT b.codigo, b.descricao FROM giaf.bancos b
    WHERE EXISTS (SELECT 1 FROM giaf.caixas_bancos c WHERE c.banco = b.codigo) ORDER BY b.descricao
$$;

-- No row when none matches, so that the caller reads null.
CREATE FUNCTION verbas.GIAF_SSSP_BancoByCaixaAndModoPagamento(CodigoTesouraria varchar, Caixa varchar, ModoPagamento varchar)
RETURNS TABLE (Banco varchar) LANGUAGE sql STABLE AS $$
    SELECT c.banco FROM giaf.caixas_bancos c WHERE c.codigo_tesouraria = $1 AND c.caixa = $2 AND c.modo_pagamento = $3
$$;

-- Movable assets (class, asset type, asset) and CPV codes; the filter matches code or description.
CREATE TABLE giaf.bens_moveis (
    classe varchar(10) NOT NULL,
    tipo_bem varchar(10) NOT NULL,
    bem varchar(10) NOT NULL,
    descricao varchar(200) NOT NULL,
    PRIMARY KEY (classe, tipo_bem, bem)
);

CREATE FUNCTION verbas.GIAF_SSP_BensMoveis(Filtro varchar)
RETURNS TABLE (ID varchar, CLASSE varchar, TIPOBEM varchar, BEM varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT b.classe || '.' || b.tipo_bem || '.' || b.bem, b.classe, b.tipo_bem, b.bem, b.descricao FROM giaf.bens_moveis b
    WHERE $1 IS NULL OR b.classe || '.' || b.tipo_bem || '.' || b.bem || ' ' || b.descricao ILIKE '%' || $1 || '%'
    ORDER BY b.classe, b.tipo_bem, b.bem
$$;

CREATE TABLE giaf.cpv (
    codigo varchar(12) PRIMARY KEY,
    descricao varchar(300) NOT NULL
);

CREATE FUNCTION verbas.GIAF_SSP_CPV(Filtro varchar)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT c.codigo, c.descricao FROM giaf.cpv c
    WHERE $1 IS NULL OR c.codigo || ' ' || c.descricao ILIKE '%' || $1 || '%' ORDER BY c.codigo
$$;

-- Countries, with their VAT area (C Portugal, E European Union, O other), and postal codes
CREATE TABLE giaf.paises (
    codigo varchar(3) PRIMARY KEY,
    descricao varchar(100) NOT NULL,
    area_pais varchar(1) NOT NULL
);

CREATE TABLE giaf.codigos_postais (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL,
    pais varchar(3) NOT NULL REFERENCES giaf.paises
);

CREATE FUNCTION verbas.GIAF_SSP_Paises(Filtro varchar, nReg int)
RETURNS TABLE (Codigo varchar, Descricao varchar, AreaPais varchar) LANGUAGE sql STABLE AS $$
    SELECT p.codigo, p.descricao, p.area_pais FROM giaf.paises p
    WHERE $1 IS NULL OR p.codigo = upper($1) OR p.descricao ILIKE '%' || $1 || '%' ORDER BY p.descricao LIMIT $2
$$;

CREATE FUNCTION verbas.GIAF_SSPS_Paises(codigo varchar)
RETURNS TABLE (Codigo varchar, Descricao varchar, AreaPais varchar) LANGUAGE sql STABLE AS $$
    SELECT p.codigo, p.descricao, p.area_pais FROM giaf.paises p WHERE p.codigo = $1
$$;

-- Postal codes starting with the filter or whose place contains it, of one country when given.
CREATE FUNCTION verbas.GIAF_SSP_CodigosPostais(Filtro varchar, nReg int, codPais varchar)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar, PAIS varchar) LANGUAGE sql STABLE AS $$
    SELECT c.codigo, c.descricao, c.pais FROM giaf.codigos_postais c
    WHERE ($1 IS NULL OR c.codigo LIKE $1 || '%' OR c.descricao ILIKE '%' || $1 || '%') AND ($3 IS NULL OR c.pais = $3)
    ORDER BY c.codigo LIMIT $2
$$;

CREATE FUNCTION verbas.GIAF_SSSP_CodigosPostais(codigo varchar)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar, PAIS varchar) LANGUAGE sql STABLE AS $$
    SELECT c.codigo, c.descricao, c.pais FROM giaf.codigos_postais c WHERE c.codigo = $1
$$;

-- VAT rates by type (N normal, I intermediate, R reduced, ISE exempt) and region (C mainland,
-- A Azores, M Madeira, O outside the European Union), each valid from a date until another; expense
-- types with the VAT type they take.
CREATE TABLE giaf.taxas_iva (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(100) NOT NULL,
    tipo varchar(3) NOT NULL,
    regiao varchar(1) NOT NULL,
    taxa numeric(5,2) NOT NULL,
    data_inicio date NOT NULL,
    data_fim date
);

CREATE FUNCTION verbas.GIAF_SSP_IVA()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar, TIPO varchar, REGIAO varchar, TAXA numeric) LANGUAGE sql STABLE AS $$
    SELECT t.codigo, t.descricao, t.tipo, t.regiao, t.taxa FROM giaf.taxas_iva t
    WHERE t.data_inicio <= current_date AND (t.data_fim IS NULL OR t.data_fim >= current_date)
    ORDER BY t.regiao, t.taxa DESC
$$;

-- The rate, as text, of a type in a region on a date.
CREATE FUNCTION verbas.GIAF_SSP_IVA_PORTIPO(tipo varchar, regiaoIVA varchar, dataReferencia timestamp)
RETURNS TABLE (CODIGO varchar, IVA text) LANGUAGE sql STABLE AS $$
    SELECT t.codigo, trim_scale(t.taxa)::text FROM giaf.taxas_iva t
    WHERE t.tipo = $1 AND t.regiao = $2 AND t.data_inicio <= $3::date AND (t.data_fim IS NULL OR t.data_fim >= $3::date)
    ORDER BY t.data_inicio DESC
$$;

CREATE TABLE giaf.tipos_despesa (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL,
    tipo_iva varchar(3) NOT NULL
);

CREATE FUNCTION verbas.GIAF_SSP_TipoDespesa()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar, TIPOIVA varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao, tipo_iva FROM giaf.tipos_despesa ORDER BY codigo
$$;

-- Legal natures, purchase procedures, contract types, economic classification lines per year,
-- funders
CREATE TABLE giaf.naturezas_juridicas (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE FUNCTION verbas.GIAF_SSP_NAT_JUR()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao FROM giaf.naturezas_juridicas ORDER BY codigo
$$;

CREATE TABLE giaf.procedimentos_compra (
    codigo varchar(20) PRIMARY KEY,
    descricao varchar(200) NOT NULL,
    legislacao varchar(500)
);

CREATE FUNCTION verbas.GIAF_SSP_ProcedimentoCompra()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar, LEGISLACAO varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao, legislacao FROM giaf.procedimentos_compra ORDER BY codigo
$$;

CREATE TABLE giaf.tipos_contrato (
    codigo varchar(20) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE FUNCTION verbas.GIAF_SSP_TipoContrato()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao FROM giaf.tipos_contrato ORDER BY codigo
$$;

CREATE TABLE giaf.rubricas_classificacao_economica (
    ano int NOT NULL,
    codigo varchar(20) NOT NULL,
    descricao varchar(200) NOT NULL,
    PRIMARY KEY (ano, codigo)
);

CREATE FUNCTION verbas.GIAF_SSP_GetRubricasClassificacaoEconomica(ano int)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT r.codigo, r.descricao FROM giaf.rubricas_classificacao_economica r WHERE r.ano = $1 ORDER BY r.codigo
$$;

-- Funders (giaf.entidades_financiadoras, 050_dimensoes_grupos.sql)
CREATE FUNCTION verbas.SSP_GP_EntidadesFinanciadoras()
RETURNS TABLE (IDEntidadeFinanciadora int, DescricaoEntidadeFinanciadora varchar) LANGUAGE sql STABLE AS $$
    SELECT id, nome FROM giaf.entidades_financiadoras ORDER BY nome
$$;

-- Where received assets are placed: location, building, floor, room
CREATE TABLE giaf.imo_localizacoes (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.imo_edificios (
    localizacao varchar(10) NOT NULL REFERENCES giaf.imo_localizacoes,
    codigo varchar(10) NOT NULL,
    descricao varchar(200) NOT NULL,
    PRIMARY KEY (localizacao, codigo)
);

CREATE TABLE giaf.imo_pisos (
    localizacao varchar(10) NOT NULL,
    edificio varchar(10) NOT NULL,
    codigo varchar(10) NOT NULL,
    descricao varchar(200) NOT NULL,
    PRIMARY KEY (localizacao, edificio, codigo),
    FOREIGN KEY (localizacao, edificio) REFERENCES giaf.imo_edificios
);

CREATE TABLE giaf.imo_salas (
    localizacao varchar(10) NOT NULL,
    edificio varchar(10) NOT NULL,
    piso varchar(10) NOT NULL,
    codigo varchar(10) NOT NULL,
    descricao varchar(200) NOT NULL,
    PRIMARY KEY (localizacao, edificio, piso, codigo),
    FOREIGN KEY (localizacao, edificio, piso) REFERENCES giaf.imo_pisos
);

CREATE FUNCTION verbas.GIAF_SSP_IMO_Localizacao()
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao FROM giaf.imo_localizacoes ORDER BY codigo
$$;

CREATE FUNCTION verbas.GIAF_SSP_IMO_Edificio(CodLocal varchar)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT e.codigo, e.descricao FROM giaf.imo_edificios e WHERE e.localizacao = $1 ORDER BY e.codigo
$$;

CREATE FUNCTION verbas.GIAF_SSP_IMO_Piso(CodLocal varchar, CodEdificio varchar)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT p.codigo, p.descricao FROM giaf.imo_pisos p WHERE p.localizacao = $1 AND p.edificio = $2 ORDER BY p.codigo
$$;

CREATE FUNCTION verbas.GIAF_SSP_IMO_Sala(CodLocal varchar, CodEdificio varchar, CodPiso varchar)
RETURNS TABLE (CODIGO varchar, DESCRICAO varchar) LANGUAGE sql STABLE AS $$
    SELECT s.codigo, s.descricao FROM giaf.imo_salas s
    WHERE s.localizacao = $1 AND s.edificio = $2 AND s.piso = $3 ORDER BY s.codigo
$$;

-- Document types of the revenue configuration, per set (GV_RD: direct revenue), with the ERP
-- document type and series they are posted as
CREATE TABLE gr.TB_CFG_TipoDocumento (
    Aplicacao varchar(20) NOT NULL,
    TipoDocDALVOTRO varchar(20) NOT NULL,
    DescricaoTipoDocDALVOTRO varchar(200) NOT NULL,
    Classificacao varchar(50),
    TipoDocGIAF varchar(20),
    SerieDocGIAF varchar(20),
    SuspenderLancamento boolean NOT NULL DEFAULT false,
    AplicavelA varchar(50),
    PRIMARY KEY (Aplicacao, TipoDocDALVOTRO)
);

CREATE FUNCTION gr.SSP_TB_CFG_TipoDocumento(Aplicacao varchar)
RETURNS SETOF gr.TB_CFG_TipoDocumento LANGUAGE sql STABLE AS $$
    SELECT * FROM gr.TB_CFG_TipoDocumento t WHERE t.Aplicacao = $1 ORDER BY t.TipoDocDALVOTRO
$$;

-- Types of the documents attached to expenses, with the document-management type they are filed as
CREATE TABLE verbas.TB_TiposDocumentos (
    ID serial PRIMARY KEY,
    Descricao varchar(200) NOT NULL,
    TipoZalreVan varchar(50),
    Ativo boolean NOT NULL
);

CREATE FUNCTION verbas.SSP_TB_TiposDocumentos(apenasAtivos boolean)
RETURNS SETOF verbas.TB_TiposDocumentos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TiposDocumentos t WHERE t.Ativo OR NOT $1 ORDER BY t.Descricao
$$;

CREATE FUNCTION verbas.SSSP_TB_TiposDocumentos(ID int)
RETURNS SETOF verbas.TB_TiposDocumentos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TiposDocumentos t WHERE t.ID = $1
$$;

CREATE FUNCTION verbas.SSSP_TB_TiposDocumentos_ByDescricao(descricao varchar)
RETURNS SETOF verbas.TB_TiposDocumentos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TiposDocumentos t WHERE t.Descricao = $1 ORDER BY t.ID
$$;

-- Portuguese tax number (NIF): nine digits, a first digit (or two) in use, and a check digit that
-- is 11 less the weighted sum (9..2) of the first eight modulo 11, or 0 when that is 10 or 11.
CREATE FUNCTION verbas.GIAF_VALIDA_NIF(NIF varchar)
RETURNS varchar LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE
        WHEN $1 IS NULL OR $1 !~ '^[0-9]{9}$' THEN 'O NIF tem de ter 9 algarismos.'
        WHEN left($1, 1) NOT IN ('1', '2', '3', '5', '6', '8')
             AND left($1, 2) NOT IN ('45', '70', '71', '72', '74', '75', '77', '78', '79', '90', '91', '98', '99')
            THEN 'O NIF ' || $1 || ' não começa por um algarismo válido.'
        WHEN (SELECT CASE WHEN sum(substr($1, i, 1)::int * (10 - i)) % 11 < 2 THEN 0
                          ELSE 11 - sum(substr($1, i, 1)::int * (10 - i)) % 11 END
              FROM generate_series(1, 8) AS i) <> substr($1, 9, 1)::int
            THEN 'O dígito de controlo do NIF ' || $1 || ' não está correto.'
        ELSE 'OK' END
$$;

-- The ERP's entities: every entity is both a client and a supplier. New ones take the next code.
CREATE SEQUENCE giaf.entidades_codigo_seq START 900001;

CREATE TABLE giaf.entidades (
    codigo varchar(20) PRIMARY KEY,
    nome varchar(200) NOT NULL,
    nif varchar(20),
    pais_nif varchar(3),
    pais_nacionalidade varchar(3),
    morada varchar(300),
    localidade varchar(100),
    codigo_postal varchar(10),
    pais_morada varchar(3),
    email varchar(200),
    telefone_1 varchar(30),
    telefone_2 varchar(30),
    fax varchar(30),
    web varchar(200),
    nat_jur varchar(10),
    mod_pag varchar(10),
    iban varchar(40),
    swift varchar(20)
);

-- An entity as clients and suppliers are read, with the descriptions of its codes; REGIAOIVA is
-- the VAT area of the address's country.
CREATE VIEW giaf.vw_entidades AS
    SELECT e.codigo AS CODIGO, e.nome AS NOME, e.nif AS NIF, e.morada AS MORADA, e.localidade AS LOCALIDADE,
           e.codigo_postal AS CODIGOPOSTAL, cp.descricao AS CODIGOPOSTALDESCRICAO, e.pais_morada AS PAISMORADA,
           e.pais_nif AS PAISNIF, e.pais_nacionalidade AS PAISNACIONALIDADE, pm.descricao AS PAISMORADADESCRICAO,
           pn.descricao AS PAISNIFDESCRICAO, pa.descricao AS PAISNACIONALIDADEDESCRICAO, e.telefone_1 AS TELEFONE,
           e.fax AS FAX, e.email AS EMAIL, e.web AS URL, pm.area_pais AS REGIAOIVA
    FROM giaf.entidades e
    LEFT JOIN giaf.codigos_postais cp ON cp.codigo = e.codigo_postal
    LEFT JOIN giaf.paises pm ON pm.codigo = e.pais_morada
    LEFT JOIN giaf.paises pn ON pn.codigo = e.pais_nif
    LEFT JOIN giaf.paises pa ON pa.codigo = e.pais_nacionalidade;

-- Entities whose code is the filter, whose NIF starts with it or whose name contains it.
CREATE FUNCTION verbas.GIAF_SSP_GetFornecedores(Filtro varchar, NumRegistos int)
RETURNS SETOF giaf.vw_entidades LANGUAGE sql STABLE AS $$
    SELECT * FROM giaf.vw_entidades e
    WHERE $1 IS NULL OR e.codigo = $1 OR e.nif LIKE $1 || '%' OR e.nome ILIKE '%' || $1 || '%'
    ORDER BY e.nome, e.codigo LIMIT $2
$$;

CREATE FUNCTION verbas.GIAF_SSP_GetClientes_ROWNUMBER(Filtro varchar, NumRegistos int)
RETURNS SETOF giaf.vw_entidades LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.GIAF_SSP_GetFornecedores($1, $2) $$;

CREATE FUNCTION verbas.GIAF_SSP_GetClientes(Filtro varchar)
RETURNS SETOF giaf.vw_entidades LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.GIAF_SSP_GetFornecedores($1, NULL) $$;

CREATE FUNCTION verbas.GIAF_SSSP_GetFornecedor(CodigoGIAF varchar)
RETURNS SETOF giaf.vw_entidades LANGUAGE sql STABLE AS $$ SELECT * FROM giaf.vw_entidades e WHERE e.codigo = $1 $$;

CREATE FUNCTION verbas.GIAF_SSSP_GetCliente(CodigoGIAF varchar)
RETURNS SETOF giaf.vw_entidades LANGUAGE sql STABLE AS $$ SELECT * FROM giaf.vw_entidades e WHERE e.codigo = $1 $$;

-- What the ERP refuses in an entity's data: no name, a country or legal nature it does not know,
-- a Portuguese NIF that fails the check; the error text, or null when there is none.
CREATE FUNCTION giaf.erro_entidade(nome varchar, paises varchar[], nat_jur varchar, nif varchar, pais_nif varchar)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT CASE
        WHEN $1 IS NOT NULL AND trim($1) = '' THEN 'O nome da entidade é obrigatório.'
        WHEN EXISTS (SELECT 1 FROM unnest($2) AS p(codigo)
                     WHERE trim(p.codigo) <> '' AND NOT EXISTS (SELECT 1 FROM giaf.paises g WHERE g.codigo = p.codigo))
            THEN 'País desconhecido: ' || (SELECT string_agg(p.codigo, ', ') FROM unnest($2) AS p(codigo)
                     WHERE trim(p.codigo) <> '' AND NOT EXISTS (SELECT 1 FROM giaf.paises g WHERE g.codigo = p.codigo)) || '.'
        WHEN trim($3) <> '' AND NOT EXISTS (SELECT 1 FROM giaf.naturezas_juridicas n WHERE n.codigo = $3)
            THEN 'Natureza jurídica desconhecida: ' || $3 || '.'
        WHEN $5 = 'PT' AND trim($4) <> '' AND verbas.GIAF_VALIDA_NIF(trim($4)) <> 'OK' THEN verbas.GIAF_VALIDA_NIF(trim($4))
    END
$$;

-- Creates the entity and gives back its new code, or gives back the error text and writes nothing
-- (also when another entity has the same NIF of the same country).
CREATE FUNCTION verbas.GIAF_ISP_ENTIDADE_GETCODGIAF(I_NOME_ENT varchar, I_NUM_FIS varchar, I_PAIS_NIF varchar,
    I_PAIS_NACIONALIDADE varchar, I_MORADA varchar, I_LOCALIDADE varchar, I_CODIGO_POSTAL varchar, I_EMAIL varchar,
    I_TELEFONE_1 varchar, I_TELEFONE_2 varchar, I_FAX varchar, I_WEB varchar, I_NAT_JUR varchar, I_MOD_PAG varchar,
    I_IBAN varchar, I_SWIFT varchar, I_PAIS_MORADA varchar, INOUT ERRO_MSG varchar, INOUT ReturnValue_GIAF_CRIA_ENTIDADE varchar)
LANGUAGE plpgsql AS $$
DECLARE
    outra varchar;
BEGIN
    ERRO_MSG := giaf.erro_entidade(coalesce(I_NOME_ENT, ''), ARRAY[I_PAIS_NIF, I_PAIS_NACIONALIDADE, I_PAIS_MORADA], I_NAT_JUR, I_NUM_FIS, I_PAIS_NIF);
    IF ERRO_MSG IS NULL AND trim(I_NUM_FIS) <> '' THEN
        SELECT e.codigo INTO outra FROM giaf.entidades e
        WHERE e.nif = trim(I_NUM_FIS) AND coalesce(e.pais_nif, '') = coalesce(I_PAIS_NIF, '') LIMIT 1;
        IF outra IS NOT NULL THEN
            ERRO_MSG := 'Já existe a entidade ' || outra || ' com o NIF ' || trim(I_NUM_FIS) || '.';
        END IF;
    END IF;
    IF ERRO_MSG IS NOT NULL THEN
        ReturnValue_GIAF_CRIA_ENTIDADE := NULL;
        RETURN;
    END IF;
    ReturnValue_GIAF_CRIA_ENTIDADE := nextval('giaf.entidades_codigo_seq')::varchar;
    INSERT INTO giaf.entidades VALUES (ReturnValue_GIAF_CRIA_ENTIDADE, I_NOME_ENT, nullif(trim(I_NUM_FIS), ''), I_PAIS_NIF,
        I_PAIS_NACIONALIDADE, I_MORADA, I_LOCALIDADE, I_CODIGO_POSTAL, I_PAIS_MORADA, I_EMAIL, I_TELEFONE_1, I_TELEFONE_2,
        I_FAX, I_WEB, I_NAT_JUR, I_MOD_PAG, I_IBAN, I_SWIFT);
END $$;

-- Changes an entity; a null value leaves its field as it is. Gives back the error text, and then
-- writes nothing.
CREATE FUNCTION verbas.GIAF_USP_ENTIDADE(I_COD_ENT_GIAF varchar, I_NOME_ENT varchar, I_PAIS_NACIONALIDADE varchar,
    I_MORADA varchar, I_LOCALIDADE varchar, I_CODIGO_POSTAL varchar, I_EMAIL varchar, I_TELEFONE_1 varchar,
    I_TELEFONE_2 varchar, I_FAX varchar, I_WEB varchar, I_NAT_JUR varchar, I_MOD_PAG varchar, I_IBAN varchar,
    I_SWIFT varchar, I_PAIS_MORADA varchar, INOUT ERRO_MSG varchar)
LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM giaf.entidades e WHERE e.codigo = I_COD_ENT_GIAF) THEN
        ERRO_MSG := 'A entidade ' || coalesce(I_COD_ENT_GIAF, '') || ' não existe.';
        RETURN;
    END IF;
    ERRO_MSG := giaf.erro_entidade(I_NOME_ENT, ARRAY[I_PAIS_NACIONALIDADE, I_PAIS_MORADA], I_NAT_JUR, NULL, NULL);
    IF ERRO_MSG IS NOT NULL THEN
        RETURN;
    END IF;
    UPDATE giaf.entidades e SET nome = coalesce(I_NOME_ENT, e.nome), pais_nacionalidade = coalesce(I_PAIS_NACIONALIDADE, e.pais_nacionalidade),
        morada = coalesce(I_MORADA, e.morada), localidade = coalesce(I_LOCALIDADE, e.localidade),
        codigo_postal = coalesce(I_CODIGO_POSTAL, e.codigo_postal), email = coalesce(I_EMAIL, e.email),
        telefone_1 = coalesce(I_TELEFONE_1, e.telefone_1), telefone_2 = coalesce(I_TELEFONE_2, e.telefone_2),
        fax = coalesce(I_FAX, e.fax), web = coalesce(I_WEB, e.web), nat_jur = coalesce(I_NAT_JUR, e.nat_jur),
        mod_pag = coalesce(I_MOD_PAG, e.mod_pag), iban = coalesce(I_IBAN, e.iban), swift = coalesce(I_SWIFT, e.swift),
        pais_morada = coalesce(I_PAIS_MORADA, e.pais_morada)
    WHERE e.codigo = I_COD_ENT_GIAF;
END $$;

-- The university's directory (staff F and students E) and the roles people hold in organic units
CREATE TABLE giaf.pessoas (
    login varchar(100) PRIMARY KEY,
    nome varchar(200) NOT NULL,
    email varchar(200),
    numero varchar(20) NOT NULL,
    tipo varchar(1) NOT NULL,
    codigo_unidade varchar(20) REFERENCES giaf.unidades_organicas,
    ativo boolean NOT NULL
);

CREATE TABLE giaf.cargos (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.cargos_pessoas (
    login varchar(100) NOT NULL REFERENCES giaf.pessoas,
    codigo_cargo varchar(10) NOT NULL REFERENCES giaf.cargos,
    codigo_unidade varchar(20) NOT NULL REFERENCES giaf.unidades_organicas,
    data_inicio date NOT NULL,
    data_fim date,
    PRIMARY KEY (login, codigo_cargo, codigo_unidade, data_inicio)
);

-- Active people whose name contains the filter or whose login or number starts with it.
CREATE FUNCTION verbas.SSP_GetDRHUsers(Filtro varchar, NumeroRegistos int)
RETURNS TABLE (Nome varchar, Login varchar, Email varchar, Numero varchar) LANGUAGE sql STABLE AS $$
    SELECT p.nome, p.login, p.email, p.numero FROM giaf.pessoas p
    WHERE p.ativo AND ($1 IS NULL OR p.nome ILIKE '%' || $1 || '%' OR p.login ILIKE $1 || '%' OR p.numero LIKE $1 || '%')
    ORDER BY p.nome LIMIT $2
$$;

CREATE FUNCTION verbas.SSSP_GetDRHUser(Login varchar)
RETURNS TABLE (Login varchar, Nome varchar, Email varchar, Numero varchar, Tipo varchar, CodigoUnidade varchar, NomeUnidade varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.login, p.nome, p.email, p.numero, p.tipo, p.codigo_unidade, u.nome_unidade FROM giaf.pessoas p
    LEFT JOIN giaf.unidades_organicas u ON u.codigo_unidade = p.codigo_unidade
    WHERE p.login = $1 AND p.ativo
$$;

-- The roles a person holds today.
CREATE VIEW giaf.vw_cargos_atuais AS
    SELECT cp.login, cp.codigo_cargo, c.descricao, cp.codigo_unidade, cp.data_inicio, cp.data_fim FROM giaf.cargos_pessoas cp
    JOIN giaf.cargos c ON c.codigo = cp.codigo_cargo
    WHERE cp.data_inicio <= current_date AND (cp.data_fim IS NULL OR cp.data_fim >= current_date);

-- Users of the budget application
CREATE TABLE verbas.TB_Utilizadores (
    Login varchar(100) PRIMARY KEY,
    Nome varchar(200) NOT NULL,
    DelegadoPor varchar(100),
    DelegadoEm timestamp,
    UltimoAcesso timestamp
);

CREATE FUNCTION verbas.SSP_TB_Utilizadores()
RETURNS SETOF verbas.TB_Utilizadores LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_Utilizadores ORDER BY Nome, Login $$;

CREATE FUNCTION verbas.SSSP_TB_Utilizadores(Login varchar)
RETURNS SETOF verbas.TB_Utilizadores LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_Utilizadores u WHERE u.Login = $1 $$;

CREATE FUNCTION verbas.ISP_TB_Utilizadores(Login varchar, Nome varchar, DelegadoPor varchar, DelegadoEm timestamp, UltimoAcesso timestamp)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_Utilizadores VALUES ($1, $2, $3, $4, $5) $$;

CREATE FUNCTION verbas.USP_TB_Utilizadores(Login varchar, Nome varchar, DelegadoPor varchar, DelegadoEm timestamp, UltimoAcesso timestamp)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Utilizadores u SET Nome = $2, DelegadoPor = $3, DelegadoEm = $4, UltimoAcesso = $5 WHERE u.Login = $1
$$;

CREATE FUNCTION verbas.USP_TB_Utilizadores_UltimoAcesso(Login varchar)
RETURNS void LANGUAGE sql AS $$ UPDATE verbas.TB_Utilizadores u SET UltimoAcesso = localtimestamp WHERE u.Login = $1 $$;

-- Budget profiles of users in organic units (CodigoEntidade), given by someone (DelegadoPor) or not
CREATE TABLE verbas.TB_UtilizadoresPerfis (
    Login varchar(100) NOT NULL REFERENCES verbas.TB_Utilizadores ON DELETE CASCADE,
    PerfilID varchar(100) NOT NULL,
    CodigoEntidade varchar(20) NOT NULL REFERENCES giaf.unidades_organicas,
    CodigoTipoEntidade varchar(10) NOT NULL,
    DelegadoPor varchar(100),
    DelegadoEm timestamp,
    PRIMARY KEY (Login, PerfilID, CodigoEntidade)
);

-- A user leaves with the profiles and the dimension permissions they held.
CREATE FUNCTION verbas.DSP_TB_Utilizadores(Login varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PermissoesDimensoes p WHERE p.Login = $1;
    DELETE FROM verbas.TB_Utilizadores u WHERE u.Login = $1;
$$;

-- Organic units a login administers: those where it holds a role today, and those of its unit
-- administrator profiles; with the unit's CRs of the current year.
CREATE FUNCTION verbas.FN_GetUnidadesAdministradas(Login varchar)
RETURNS TABLE (OrigemAcesso varchar, PerfilCargo varchar, CodigoUnidade varchar, NomeUnidade varchar, CentroResponsabilidade varchar)
LANGUAGE sql STABLE AS $$
    WITH a(origem, perfil, unidade) AS (
        SELECT 'Cargo'::varchar, c.descricao, c.codigo_unidade FROM giaf.vw_cargos_atuais c WHERE c.login = $1
        UNION
        SELECT 'Perfil', p.PerfilID, p.CodigoEntidade FROM verbas.TB_UtilizadoresPerfis p
        WHERE p.Login = $1 AND p.PerfilID = 'AdministradorUnidade')
    SELECT a.origem, a.perfil, u.codigo_unidade, u.nome_unidade, cr.centro_responsabilidade
    FROM a JOIN giaf.unidades_organicas u ON u.codigo_unidade = a.unidade
    LEFT JOIN giaf.centros_responsabilidade cr ON cr.codigo_unidade = u.codigo_unidade AND cr.ano = extract(year FROM current_date)::int
    ORDER BY u.codigo_unidade, a.origem, cr.centro_responsabilidade
$$;

-- The units a login may use: those it administers and those of the CRs it holds permissions on,
-- with every unit below them.
CREATE FUNCTION verbas.SSP_UnidadesPermissao(Login varchar)
RETURNS TABLE (Codigo varchar, Descricao varchar, CodigoUnidadeMae varchar) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE abaixo(codigo) AS (
        SELECT a.CodigoUnidade FROM verbas.FN_GetUnidadesAdministradas($1) a
        UNION
        SELECT (SELECT g.codigo_unidade FROM giaf.centros_responsabilidade g WHERE g.centro_responsabilidade = p.CentroResponsabilidade
                ORDER BY g.ano DESC LIMIT 1)
        FROM verbas.TB_PermissoesDimensoes p WHERE p.Login = $1
        UNION
        SELECT u.codigo_unidade FROM giaf.unidades_organicas u JOIN abaixo b ON u.unidade_mae = b.codigo)
    SELECT u.codigo_unidade, u.nome_unidade, u.unidade_mae FROM giaf.unidades_organicas u
    WHERE u.codigo_unidade IN (SELECT codigo FROM abaixo) ORDER BY u.codigo_unidade
$$;

-- Dimension permissions (verbas.TB_PermissoesDimensoes, 050), with the CR's and subcentre's
-- descriptions
CREATE FUNCTION verbas.SSP_TB_PermissoesDimensoes(Login varchar)
RETURNS TABLE (Login varchar, CentroResponsabilidade varchar, Subcentro varchar, Despesa boolean, Receita boolean,
    TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp, CentroResponsabilidadeDescricao varchar,
    SubcentroDescricao varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.Login, p.CentroResponsabilidade, p.Subcentro, p.Despesa, p.Receita, p.TransferenciasInternas, p.DelegadoPor,
           p.DelegadoEm, c.Descricao, s.Descricao
    FROM verbas.TB_PermissoesDimensoes p
    LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = p.CentroResponsabilidade
    LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = p.Subcentro
    WHERE p.Login = $1 ORDER BY p.CentroResponsabilidade, p.Subcentro
$$;

CREATE FUNCTION verbas.SSSP_TB_PermissoesDimensoes(Login varchar)
RETURNS TABLE (Login varchar, CentroResponsabilidade varchar, Subcentro varchar, Despesa boolean, Receita boolean,
    TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp, CentroResponsabilidadeDescricao varchar,
    SubcentroDescricao varchar)
LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.SSP_TB_PermissoesDimensoes($1) $$;

CREATE FUNCTION verbas.SSP_TB_AcessoUtilizador(Login varchar, CentroResponsabilidade varchar)
RETURNS TABLE (Login varchar, CentroResponsabilidade varchar, Subcentro varchar, Despesa boolean, Receita boolean,
    TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp, CentroResponsabilidadeDescricao varchar,
    SubcentroDescricao varchar)
LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.SSP_TB_PermissoesDimensoes($1) p WHERE p.CentroResponsabilidade = $2
$$;

CREATE FUNCTION verbas.ISP_TB_PermissoesDimensoes(Login varchar, CentroResponsabilidade varchar, Subcentro varchar,
    Despesa boolean, Receita boolean, TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PermissoesDimensoes (Login, CentroResponsabilidade, Subcentro, Despesa, Receita,
        TransferenciasInternas, DelegadoPor, DelegadoEm)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8)
$$;

CREATE FUNCTION verbas.USP_TB_PermissoesDimensoes(Login varchar, CentroResponsabilidade varchar, Subcentro varchar,
    Despesa boolean, Receita boolean, TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PermissoesDimensoes p SET Despesa = $4, Receita = $5, TransferenciasInternas = $6, DelegadoPor = $7,
        DelegadoEm = $8
    WHERE p.Login = $1 AND p.CentroResponsabilidade = $2 AND p.Subcentro = $3
$$;

-- The same permission on every active dimension of the CR; those held already take the new one.
CREATE FUNCTION verbas.ISP_TB_PermissoesDimensoesEmLote(Login varchar, CentroResponsabilidade varchar, Despesa boolean,
    Receita boolean, TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PermissoesDimensoes (Login, CentroResponsabilidade, Subcentro, Despesa, Receita,
        TransferenciasInternas, DelegadoPor, DelegadoEm)
    SELECT $1, d.CentroResponsabilidade, d.Subcentro, $3, $4, $5, $6, $7 FROM verbas.TB_Dimensoes d
    WHERE d.CentroResponsabilidade = $2 AND d.Ativa
    ON CONFLICT (Login, CentroResponsabilidade, Subcentro) DO UPDATE SET Despesa = EXCLUDED.Despesa,
        Receita = EXCLUDED.Receita, TransferenciasInternas = EXCLUDED.TransferenciasInternas,
        DelegadoPor = EXCLUDED.DelegadoPor, DelegadoEm = EXCLUDED.DelegadoEm
$$;

CREATE FUNCTION verbas.DSP_TB_PermissoesDimensoes(Login varchar)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PermissoesDimensoes p WHERE p.Login = $1 $$;

CREATE FUNCTION verbas.DSP_TB_PermissoesDimensoes(Login varchar, CentroResponsabilidade varchar, Subcentro varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PermissoesDimensoes p WHERE p.Login = $1 AND p.CentroResponsabilidade = $2 AND p.Subcentro = $3
$$;

CREATE FUNCTION verbas.DSP_TB_PermissoesDimensoesEmLote(Login varchar, CentroResponsabilidade varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PermissoesDimensoes p WHERE p.Login = $1 AND p.CentroResponsabilidade = $2
$$;

-- A login's active dimensions whose subcentre type the profile (by name) may use
-- (verbas.TB_TipoSubCentroPorPerfil).
CREATE FUNCTION verbas.SSP_AcessosDimensoes(Login varchar, Perfil varchar)
RETURNS TABLE (Dimensao text, CentroResponsabilidade varchar, CentroResponsabilidadeDescricao varchar, Subcentro varchar,
    SubcentroDescricao varchar, Despesa boolean, Receita boolean, TransferenciasInternas boolean)
LANGUAGE sql STABLE AS $$
    SELECT p.CentroResponsabilidade || '.' || p.Subcentro, p.CentroResponsabilidade, c.Descricao, p.Subcentro, s.Descricao,
           p.Despesa, p.Receita, p.TransferenciasInternas
    FROM verbas.TB_PermissoesDimensoes p
    JOIN verbas.TB_Dimensoes d ON d.CentroResponsabilidade = p.CentroResponsabilidade AND d.Subcentro = p.Subcentro AND d.Ativa
    JOIN verbas.TB_Subcentros s ON s.Subcentro = p.Subcentro
    JOIN verbas.TB_TipoSubCentroPorPerfil t ON t.TipoSubCentro = s.TipoSubcentro AND t.PerfilGV = $2
    LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = p.CentroResponsabilidade
    WHERE p.Login = $1 ORDER BY 1
$$;

-- The users with permissions on a dimension (on every dimension of the CR without a subcentre).
CREATE FUNCTION verbas.SSP_UtilizadoresAcessoDimensoes(CentroResponsabilidade varchar, Subcentro varchar)
RETURNS TABLE (Login varchar, Nome varchar, CentroResponsabilidade varchar, Subcentro varchar, Despesa boolean, Receita boolean,
    TransferenciasInternas boolean, DelegadoPor varchar, DelegadoEm timestamp)
LANGUAGE sql STABLE AS $$
    SELECT p.Login, coalesce(u.Nome, g.nome), p.CentroResponsabilidade, p.Subcentro, p.Despesa, p.Receita,
           p.TransferenciasInternas, p.DelegadoPor, p.DelegadoEm
    FROM verbas.TB_PermissoesDimensoes p
    LEFT JOIN verbas.TB_Utilizadores u ON u.Login = p.Login
    LEFT JOIN giaf.pessoas g ON g.login = p.Login
    WHERE p.CentroResponsabilidade = $1 AND ($2 IS NULL OR p.Subcentro = $2) ORDER BY p.Subcentro, p.Login
$$;

-- Every user of the application with the dimensions they hold.
CREATE FUNCTION verbas.SSP_AcessosDimensoesTodosUtilizadores()
RETURNS TABLE (Login varchar, Nome varchar, UltimoAcesso timestamp, Dimensao text, CentroResponsabilidade varchar, Subcentro varchar,
    Despesa boolean, Receita boolean, TransferenciasInternas boolean, DelegadoPor varchar)
LANGUAGE sql STABLE AS $$
    SELECT u.Login, u.Nome, u.UltimoAcesso, p.CentroResponsabilidade || '.' || p.Subcentro, p.CentroResponsabilidade, p.Subcentro,
           p.Despesa, p.Receita, p.TransferenciasInternas, p.DelegadoPor
    FROM verbas.TB_Utilizadores u JOIN verbas.TB_PermissoesDimensoes p ON p.Login = u.Login
    ORDER BY u.Nome, u.Login, 4
$$;

-- The roles a login holds today, and its profiles
CREATE FUNCTION verbas.SSP_CargosUtilizador(Login varchar)
RETURNS TABLE (CodigoCargo varchar, DescricaoCargo varchar, CodigoUnidade varchar, NomeUnidade varchar, DataInicio date, DataFim date)
LANGUAGE sql STABLE AS $$
    SELECT c.codigo_cargo, c.descricao, c.codigo_unidade, u.nome_unidade, c.data_inicio, c.data_fim FROM giaf.vw_cargos_atuais c
    JOIN giaf.unidades_organicas u ON u.codigo_unidade = c.codigo_unidade
    WHERE c.login = $1 ORDER BY c.codigo_unidade, c.codigo_cargo
$$;

CREATE FUNCTION verbas.SSP_PerfisUtilizador(Login varchar)
RETURNS TABLE (Login varchar, PerfilID varchar, CodigoEntidade varchar, NomeEntidade varchar, CodigoTipoEntidade varchar,
    DelegadoPor varchar, DelegadoEm timestamp)
LANGUAGE sql STABLE AS $$
    SELECT p.Login, p.PerfilID, p.CodigoEntidade, u.nome_unidade, p.CodigoTipoEntidade, p.DelegadoPor, p.DelegadoEm
    FROM verbas.TB_UtilizadoresPerfis p JOIN giaf.unidades_organicas u ON u.codigo_unidade = p.CodigoEntidade
    WHERE p.Login = $1 ORDER BY p.PerfilID, p.CodigoEntidade
$$;

-- Delegations a login made: of a profile (in one unit, or in any), of dimensions (in a list of
-- CR.SC separated by commas or semicolons, or all), and both together.
CREATE FUNCTION verbas.SSP_DelegacoesPerfilUtilizador_CodigoEntidade(Login varchar, PerfilID varchar, CodigoEntidade varchar,
    CodigoTipoEntidade varchar)
RETURNS TABLE (Login varchar, Nome varchar, PerfilID varchar, CodigoEntidade varchar, NomeEntidade varchar,
    CodigoTipoEntidade varchar, DelegadoPor varchar, DelegadoEm timestamp)
LANGUAGE sql STABLE AS $$
    SELECT p.Login, u.Nome, p.PerfilID, p.CodigoEntidade, o.nome_unidade, p.CodigoTipoEntidade, p.DelegadoPor, p.DelegadoEm
    FROM verbas.TB_UtilizadoresPerfis p JOIN verbas.TB_Utilizadores u ON u.Login = p.Login
    JOIN giaf.unidades_organicas o ON o.codigo_unidade = p.CodigoEntidade
    WHERE p.DelegadoPor = $1 AND p.PerfilID = $2 AND ($3 IS NULL OR p.CodigoEntidade = $3) AND ($4 IS NULL OR p.CodigoTipoEntidade = $4)
    ORDER BY u.Nome, p.CodigoEntidade
$$;

CREATE FUNCTION verbas.SSP_DelegacoesPerfilUtilizador(Login varchar, PerfilID varchar)
RETURNS TABLE (Login varchar, Nome varchar, PerfilID varchar, CodigoEntidade varchar, NomeEntidade varchar,
    CodigoTipoEntidade varchar, DelegadoPor varchar, DelegadoEm timestamp)
LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.SSP_DelegacoesPerfilUtilizador_CodigoEntidade($1, $2, NULL, NULL) $$;

CREATE FUNCTION verbas.SSP_DelegacoesDimensoesUtilizador(Login varchar, Dimensoes varchar)
RETURNS TABLE (Login varchar, Nome varchar, Dimensao text, CentroResponsabilidade varchar, Subcentro varchar, Despesa boolean,
    Receita boolean, TransferenciasInternas boolean, DelegadoEm timestamp)
LANGUAGE sql STABLE AS $$
    SELECT p.Login, u.Nome, p.CentroResponsabilidade || '.' || p.Subcentro, p.CentroResponsabilidade, p.Subcentro, p.Despesa,
           p.Receita, p.TransferenciasInternas, p.DelegadoEm
    FROM verbas.TB_PermissoesDimensoes p LEFT JOIN verbas.TB_Utilizadores u ON u.Login = p.Login
    WHERE p.DelegadoPor = $1 AND (coalesce(trim($2), '') = ''
        OR p.CentroResponsabilidade || '.' || p.Subcentro IN (SELECT trim(d) FROM regexp_split_to_table($2, '[,;]') AS d))
    ORDER BY 3, p.Login
$$;

CREATE FUNCTION verbas.SSP_Delegacoes_PorUtilizador(Login varchar)
RETURNS TABLE (TipoDelegacao varchar, Login varchar, Nome varchar, Delegacao text, DelegadoEm timestamp)
LANGUAGE sql STABLE AS $$
    SELECT 'Perfil'::varchar, p.Login, u.Nome, p.PerfilID || ' (' || p.CodigoEntidade || ')', p.DelegadoEm
    FROM verbas.TB_UtilizadoresPerfis p JOIN verbas.TB_Utilizadores u ON u.Login = p.Login WHERE p.DelegadoPor = $1
    UNION ALL
    SELECT 'Dimensao', p.Login, u.Nome, p.CentroResponsabilidade || '.' || p.Subcentro, p.DelegadoEm
    FROM verbas.TB_PermissoesDimensoes p LEFT JOIN verbas.TB_Utilizadores u ON u.Login = p.Login WHERE p.DelegadoPor = $1
    ORDER BY 1, 4, 2
$$;

-- Delegates a dimension: the delegate becomes a user when not one yet, and holds the permission
-- from now, as given by the delegator.
CREATE FUNCTION verbas.ISP_TB_PermissoesDimensoes_Delegacao(Login varchar, NomeUtilizador varchar, CentroResponsabilidade varchar,
    Subcentro varchar, Despesa boolean, Receita boolean, TransferenciasInternas boolean, DelgadoPor varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_Utilizadores (Login, Nome, DelegadoPor, DelegadoEm) VALUES ($1, $2, $8, localtimestamp)
    ON CONFLICT (Login) DO NOTHING;
    INSERT INTO verbas.TB_PermissoesDimensoes (Login, CentroResponsabilidade, Subcentro, Despesa, Receita,
        TransferenciasInternas, DelegadoPor, DelegadoEm)
    VALUES ($1, $3, $4, $5, $6, $7, $8, localtimestamp)
    ON CONFLICT (Login, CentroResponsabilidade, Subcentro) DO UPDATE SET Despesa = EXCLUDED.Despesa,
        Receita = EXCLUDED.Receita, TransferenciasInternas = EXCLUDED.TransferenciasInternas,
        DelegadoPor = EXCLUDED.DelegadoPor, DelegadoEm = EXCLUDED.DelegadoEm;
$$;

-- Officers who authorise spending per CR: a role (CodigoCargo) and the person holding it. The _PFA
-- set is kept apart. Candidates for a role are the people holding it today in the CR's unit or in
-- a unit above it.
CREATE TABLE verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO (
    ID serial PRIMARY KEY,
    CodigoCR varchar(10) NOT NULL REFERENCES verbas.TB_CentrosResponsabilidade,
    CodigoCargo varchar(10) NOT NULL REFERENCES giaf.cargos,
    DescricaoCargo varchar(200),
    Login varchar(100) NOT NULL,
    Nome varchar(200),
    UNIQUE (CodigoCR, CodigoCargo, Login)
);

CREATE TABLE verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA (
    ID serial PRIMARY KEY,
    CodigoCR varchar(10) NOT NULL REFERENCES verbas.TB_CentrosResponsabilidade,
    CodigoCargo varchar(10) NOT NULL REFERENCES giaf.cargos,
    DescricaoCargo varchar(200),
    Login varchar(100) NOT NULL,
    Nome varchar(200),
    UNIQUE (CodigoCR, CodigoCargo, Login)
);

CREATE FUNCTION verbas.SSP_CargosAutorizacaoUO()
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT codigo, descricao FROM giaf.cargos ORDER BY descricao
$$;

CREATE FUNCTION verbas.SSP_Responsaveis_CargosAutorizacaoUO(CentroResponsabilidade varchar, CodigoCargo varchar)
RETURNS TABLE (Login varchar, Nome varchar, CodigoUnidade varchar, NomeUnidade varchar) LANGUAGE sql STABLE AS $$
    SELECT c.login, p.nome, u.CodigoUnidade, u.NomeUnidade
    FROM verbas.GetUnidadesUpFromCentroResponsabilidade($1) u
    JOIN giaf.vw_cargos_atuais c ON c.codigo_unidade = u.CodigoUnidade AND c.codigo_cargo = $2
    JOIN giaf.pessoas p ON p.login = c.login
    ORDER BY p.nome
$$;

CREATE FUNCTION verbas.SSP_CentrosResponsabilidadeCargoAutorizacaoUO(CR varchar)
RETURNS TABLE (ID int, CodigoCR varchar, CodigoCargo varchar, DescricaoCargo varchar, DescricaoCR varchar, Login varchar, Nome varchar)
LANGUAGE sql STABLE AS $$
    SELECT a.ID, a.CodigoCR, a.CodigoCargo, a.DescricaoCargo, c.Descricao, a.Login, a.Nome
    FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO a JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = a.CodigoCR
    WHERE $1 IS NULL OR a.CodigoCR = $1 ORDER BY a.CodigoCR, a.CodigoCargo, a.Nome
$$;

CREATE FUNCTION verbas.SSP_Responsaveis_CargosAutorizacaoUO_Listagem()
RETURNS TABLE (ID int, CodigoCR varchar, CodigoCargo varchar, DescricaoCargo varchar, DescricaoCR varchar, Login varchar, Nome varchar)
LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.SSP_CentrosResponsabilidadeCargoAutorizacaoUO(NULL) $$;

CREATE FUNCTION verbas.ISP_TB_CentrosResponsabilidadeCargoAutorizacaoUO(CodigoCR varchar, CodigoCargo varchar, DescricaoCargo varchar,
    Login varchar, Nome varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO (CodigoCR, CodigoCargo, DescricaoCargo, Login, Nome)
    VALUES ($1, $2, $3, $4, $5)
$$;

CREATE FUNCTION verbas.DSP_TB_CentrosResponsabilidadeCargoAutorizacaoUO(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO a WHERE a.ID = $1 $$;

CREATE FUNCTION verbas.SSP_CentrosResponsabilidadeCargoAutorizacaoUO_PFA(CR varchar)
RETURNS TABLE (ID int, CodigoCR varchar, CodigoCargo varchar, DescricaoCargo varchar, DescricaoCR varchar, Login varchar, Nome varchar)
LANGUAGE sql STABLE AS $$
    SELECT a.ID, a.CodigoCR, a.CodigoCargo, a.DescricaoCargo, c.Descricao, a.Login, a.Nome
    FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA a JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = a.CodigoCR
    WHERE $1 IS NULL OR a.CodigoCR = $1 ORDER BY a.CodigoCR, a.CodigoCargo, a.Nome
$$;

CREATE FUNCTION verbas.SSP_Responsaveis_CargosAutorizacaoUO_Listagem_PFA()
RETURNS TABLE (ID int, CodigoCR varchar, CodigoCargo varchar, DescricaoCargo varchar, DescricaoCR varchar, Login varchar, Nome varchar)
LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.SSP_CentrosResponsabilidadeCargoAutorizacaoUO_PFA(NULL) $$;

CREATE FUNCTION verbas.ISP_TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA(CodigoCR varchar, CodigoCargo varchar,
    DescricaoCargo varchar, Login varchar, Nome varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA (CodigoCR, CodigoCargo, DescricaoCargo, Login, Nome)
    VALUES ($1, $2, $3, $4, $5)
$$;

CREATE FUNCTION verbas.DSP_TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA a WHERE a.ID = $1 $$;

CREATE FUNCTION verbas.SSP_TB_ResponsaveisUO_PFA_PorCR(CR varchar)
RETURNS TABLE (Login varchar, Nome varchar) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT a.Login, a.Nome FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA a WHERE a.CodigoCR = $1 ORDER BY a.Nome
$$;

-- Those responsible for the UO of a dimension (DSDimensao): the authorising officers of its CR.
CREATE FUNCTION verbas.SSP_TB_ResponsaveisUO_PorCR_SC(idCR varchar, idSC varchar)
RETURNS TABLE (CentroResponsabilidade varchar, Subcentro varchar, LoginResponsavel varchar, Nome varchar, PorDelegacao boolean)
LANGUAGE sql STABLE AS $$
    SELECT DISTINCT a.CodigoCR, d.Subcentro, a.Login, a.Nome, false FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO a
    JOIN verbas.TB_Dimensoes d ON d.CentroResponsabilidade = a.CodigoCR AND d.Subcentro = $2
    WHERE a.CodigoCR = $1 ORDER BY a.Nome
$$;

-- Request lines of the CRs whose UO a login authorises, filtered as SSP_GetPDSP_PorResponsavelDimensao
-- (050) filters, with no UO line-state filter.
CREATE FUNCTION verbas.SSP_GetPDSP_PorResponsavelUO(Login varchar, Ano smallint, EstadoLinha varchar, CR varchar, SC varchar,
    Fornecedor varchar, DescLinha varchar, IDPD int)
RETURNS TABLE (IDLinha int, IDPedidoDespesa int, Ano smallint, PedidoCompromisso varchar, PDSP varchar, CentroResponsabilidade varchar,
    CentroResponsabilidadeDescricao varchar, Subcentro varchar, SubcentroDescricao varchar, Dimensao varchar, DimensaoDescricao varchar,
    DimensaoDescricaoALL varchar, Descricao varchar, Valor numeric, LoginResponsavel varchar, NotasPNE text)
LANGUAGE sql STABLE AS $$
    SELECT l.ID, l.IDPedidoDespesa, l.Ano::smallint, p.EstadoPedidoCompromisso, (p.Ano || '/' || p.ID)::varchar,
           l.CentroResponsabilidade, c.Descricao, l.Subcentro, s.Descricao, (l.CentroResponsabilidade || '.' || l.Subcentro)::varchar,
           (c.Descricao || '/' || s.Descricao)::varchar,
           (l.CentroResponsabilidade || '.' || l.Subcentro || ' - ' || c.Descricao || '/' || s.Descricao)::varchar,
           l.Descricao, l.Total, $1, p.NotasPNE
    FROM verbas.TB_PedidosDespesaLinhas l
    JOIN verbas.TB_PedidosDespesa p ON p.Ano = l.Ano AND p.ID = l.IDPedidoDespesa
    LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = l.CentroResponsabilidade
    LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = l.Subcentro
    WHERE EXISTS (SELECT 1 FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO a
                  WHERE a.CodigoCR = l.CentroResponsabilidade AND upper(a.Login) = upper($1))
      AND l.Ano = $2 AND ($3 IS NULL OR $3 = '' OR l.Estado = $3)
      AND ($4 IS NULL OR $4 = '' OR l.CentroResponsabilidade = $4) AND ($5 IS NULL OR $5 = '' OR l.Subcentro = $5)
      AND ($6 IS NULL OR $6 = '' OR p.Entidade ILIKE '%' || $6 || '%') AND ($7 IS NULL OR $7 = '' OR l.Descricao ILIKE '%' || $7 || '%')
      AND ($8 IS NULL OR $8 <= 0 OR l.IDPedidoDespesa = $8)
    ORDER BY l.IDPedidoDespesa, l.ID
$$;

-- Seed rows: ERP code lists, two entities, the directory's people and their roles, users with
-- profiles, dimension permissions and a delegation (logins of this file only).
INSERT INTO giaf.bancos VALUES ('CGD', 'Caixa Geral de Depósitos'), ('BPI', 'Banco BPI'), ('NB', 'Novo Banco');
INSERT INTO giaf.tesourarias VALUES ('1', 'Tesouraria Central');
INSERT INTO giaf.caixas VALUES ('1', '10', 'Caixa da Reitoria', NULL);
INSERT INTO giaf.caixas_bancos VALUES ('1', '10', 'NU', 'CGD'), ('1', '10', 'MB', 'BPI');

INSERT INTO giaf.bens_moveis VALUES
    ('07', '01', '001', 'Computador portátil'), ('07', '01', '002', 'Monitor'), ('07', '02', '001', 'Secretária');

INSERT INTO giaf.cpv VALUES
    ('30213100-6', 'Computadores portáteis'), ('30231300-0', 'Monitores'), ('39121100-7', 'Secretárias');

INSERT INTO giaf.paises VALUES ('PT', 'Portugal', 'C'), ('ES', 'Espanha', 'E'), ('FR', 'França', 'E'), ('US', 'Estados Unidos', 'O');
INSERT INTO giaf.codigos_postais VALUES
    ('4710-057', 'BRAGA', 'PT'), ('4800-058', 'GUIMARÃES', 'PT'), ('1000-001', 'LISBOA', 'PT'), ('28001', 'MADRID', 'ES');

INSERT INTO giaf.taxas_iva VALUES
    ('NOR', 'Taxa normal', 'N', 'C', 23, '2011-01-01', NULL),
    ('NOR10', 'Taxa normal (2010)', 'N', 'C', 21, '2010-07-01', '2010-12-31'),
    ('INT', 'Taxa intermédia', 'I', 'C', 13, '2011-01-01', NULL),
    ('RED', 'Taxa reduzida', 'R', 'C', 6, '2011-01-01', NULL),
    ('ISE', 'Isento', 'ISE', 'C', 0, '2011-01-01', NULL),
    ('NORA', 'Taxa normal (Açores)', 'N', 'A', 16, '2024-01-01', NULL),
    ('EXT', 'Fora da União Europeia', 'N', 'O', 0, '2011-01-01', NULL);
INSERT INTO giaf.tipos_despesa VALUES
    ('BENS', 'Aquisição de bens', 'N'), ('LIVROS', 'Livros', 'R'), ('FORM', 'Formação', 'ISE');

INSERT INTO giaf.naturezas_juridicas VALUES
    ('1', 'Pessoa singular'), ('2', 'Sociedade comercial'), ('3', 'Administração pública');
INSERT INTO giaf.procedimentos_compra VALUES
    ('AD', 'Ajuste direto', 'Código dos Contratos Públicos, art. 112.º'),
    ('CP', 'Consulta prévia', 'Código dos Contratos Públicos, art. 114.º'),
    ('CPUB', 'Concurso público', 'Código dos Contratos Públicos, art. 130.º');
INSERT INTO giaf.tipos_contrato VALUES ('AB', 'Aquisição de bens'), ('AS', 'Aquisição de serviços'), ('EOP', 'Empreitada de obras públicas');
INSERT INTO giaf.rubricas_classificacao_economica
SELECT extract(year FROM current_date)::int, r.* FROM (VALUES
    ('02.01.21', 'Outros bens'), ('02.02.20', 'Outros trabalhos especializados'), ('07.01.10', 'Equipamento básico')) AS r;
INSERT INTO giaf.rubricas_classificacao_economica VALUES (2098, '02.01.21', 'Outros bens');
INSERT INTO giaf.entidades_financiadoras VALUES (502, 'CE', 'Comissão Europeia');

INSERT INTO giaf.imo_localizacoes VALUES ('GUA', 'Campus de Gualtar'), ('AZU', 'Campus de Azurém');
INSERT INTO giaf.imo_edificios VALUES ('GUA', 'E01', 'Edifício 1'), ('GUA', 'E02', 'Edifício 2'), ('AZU', 'E01', 'Escola de Engenharia');
INSERT INTO giaf.imo_pisos VALUES ('GUA', 'E01', 'P0', 'Piso 0'), ('GUA', 'E01', 'P1', 'Piso 1');
INSERT INTO giaf.imo_salas VALUES ('GUA', 'E01', 'P1', '1.01', 'Sala 1.01'), ('GUA', 'E01', 'P1', '1.02', 'Sala 1.02');

INSERT INTO gr.TB_CFG_TipoDocumento VALUES
    ('GV_RD', 'FT', 'Fatura', 'Receita', 'FT', 'A', false, 'Cliente'),
    ('GV_RD', 'RC', 'Recibo', 'Receita', 'RC', 'A', false, 'Cliente'),
    ('GV_RD', 'ND', 'Nota de débito', 'Receita', 'ND', 'A', true, 'Cliente'),
    ('GV_TI', 'TI', 'Transferência interna', 'Transferência', NULL, NULL, false, NULL);

INSERT INTO verbas.TB_TiposDocumentos (Descricao, TipoZalreVan, Ativo) VALUES
    ('Fatura', 'FATURA', true), ('Nota de crédito', 'NOTA_CREDITO', true), ('Guia de remessa', 'GUIA_REMESSA', false);

INSERT INTO giaf.entidades VALUES
    ('10001', 'Papelaria Central, Lda.', '503504564', 'PT', 'PT', 'Rua do Souto, 10', 'Braga', '4710-057', 'PT',
     'geral@papelaria.test', '253000001', ' ', ' ', ' ', '2', 'MB', ' ', ' '),
    ('10002', 'Librería Madrid, S.L.', 'B12345678', 'ES', 'ES', 'Calle Mayor, 1', 'Madrid', '28001', 'ES',
     ' ', ' ', ' ', ' ', ' ', '2', 'TB', ' ', ' ');

INSERT INTO giaf.pessoas VALUES
    ('utilizador.teste', 'Utilizador Teste', 'utilizador.teste@localhost', '1001', 'F', 'DSI', true),
    ('gestor.teste', 'Gestor Teste', 'gestor.teste@localhost', '1002', 'F', 'DSI', true),
    ('presidente.teste', 'Presidente Teste', 'presidente.teste@localhost', '1003', 'F', 'EENG', true),
    ('delegado.teste', 'Delegado Teste', 'delegado.teste@localhost', '1004', 'F', 'SAS', true),
    ('antigo.teste', 'Antigo Funcionário Teste', NULL, '0999', 'F', 'DSI', false),
    ('a90001', 'Aluno Teste', 'a90001@localhost', '90001', 'E', NULL, true);

INSERT INTO giaf.cargos VALUES ('DIR', 'Diretor'), ('PRES', 'Presidente'), ('ADM', 'Administrador');
INSERT INTO giaf.cargos_pessoas VALUES
    ('gestor.teste', 'DIR', 'DSI', '2020-01-01', NULL),
    ('presidente.teste', 'PRES', 'EENG', '2020-01-01', NULL),
    ('antigo.teste', 'DIR', 'SAS', '2010-01-01', '2019-12-31');

INSERT INTO verbas.TB_Utilizadores VALUES
    ('utilizador.teste', 'Utilizador Teste', NULL, NULL, NULL),
    ('gestor.teste', 'Gestor Teste', NULL, NULL, NULL),
    ('presidente.teste', 'Presidente Teste', NULL, NULL, NULL),
    ('delegado.teste', 'Delegado Teste', 'gestor.teste', '2024-02-01', NULL);

INSERT INTO verbas.TB_UtilizadoresPerfis VALUES
    ('gestor.teste', 'UtilizadorGestaoVerbas', 'DSI', 'DEP', NULL, NULL),
    ('gestor.teste', 'AdministradorUnidade', 'SAS', 'SERV', NULL, NULL),
    ('delegado.teste', 'UtilizadorGestaoVerbas', 'DSI', 'DEP', 'gestor.teste', '2024-02-01');

INSERT INTO verbas.TB_PermissoesDimensoes VALUES
    ('gestor.teste', 'CR10', 'PRJ01', true, true, true, NULL, NULL),
    ('gestor.teste', 'CR20', 'ACD01', true, false, false, NULL, NULL),
    ('delegado.teste', 'CR10', 'PRJ01', true, false, false, 'gestor.teste', '2024-02-01');

-- A budget user may use project and operating subcentres.
INSERT INTO verbas.TB_TipoSubCentroPorPerfil VALUES ('PRJ', 'UtilizadorGestaoVerbas'), ('FUN', 'UtilizadorGestaoVerbas')
ON CONFLICT DO NOTHING;
