-- Expenses (DESP) beyond what 040 and 070 hold: the routines of the expense header
-- (verbas.TB_Despesas, 070), its supplier documents and their lines (verbas.TB_DespesasDocumentos and
-- verbas.TB_DespesasDocumentosLinhas, 040); the files uploaded to the documents (kept in the
-- document management), the fixed-asset details of a line, the suppliers' ratings given on the
-- lines, and the bibliographic catalogue validation of the lines that buy books; the approval and
-- reception lists, the reports and the project statement - DSDespesa, DSDespesaDocumento,
-- DSDespesaDocumentoLinha, DSDespesaDocumentoUploads, DSDespesasDocumentosLinhas_Imobilizado,
-- DSDespesasDocumentosLinhas_AvaliacaoFornecedor, DSAvaliacaoFornecedor,
-- DSValidacaoCatalogacaoBibliografica, DSValidacaoBibliograficaMapaAnual. A line's reception is
-- validated (EstadoValidacaoRececao PENDENTE, VALIDADA, ERRO_NA_FATURA) and its payment authorised
-- (EstadoAutorizacaoPagamento POR_AUTORIZAR, AUTORIZADA, AUTORIZADO, NAO_AUTORIZADO); a document of
-- Natureza C is an invoice, any other a credit note. Each SQL Server procedure is a function of the
-- same name and parameter order (names longer than 63 characters are cut, as PostgreSQL cuts them);
-- its OUTPUT parameters are INOUT or OUT parameters, returned in the function's row.

-- Files uploaded to an expense's documents (or to one of their lines), kept in the document
-- management: its record and document; Tipo is the kind of document (verbas.TB_TiposDocumentos).
-- A file may be uploaded before its document exists (IDDespesaDocumento is changed later).
CREATE TABLE verbas.TB_DespesasDocumentosUploads (
    ID serial PRIMARY KEY,
    Tipo varchar(200),
    Ano int NOT NULL,
    IDDespesaDocumento int NOT NULL,
    IDDespesaDocumentoLinha int,
    IDRegistoZalreVan varchar(40),
    IDDocumentoZalreVan varchar(40),
    NomeFicheiro varchar(260)
);

-- Where the assets a line buys are placed (locations of giaf.imo_*), how many and of what value.
CREATE TABLE verbas.TB_DespesasDocumentosLinhas_Imobilizado (
    ID serial PRIMARY KEY,
    IDDespesaDocumentosLinhas int NOT NULL REFERENCES verbas.TB_DespesasDocumentosLinhas,
    Quantidade numeric(18,4) NOT NULL DEFAULT 0,
    Valor numeric(18,2) NOT NULL DEFAULT 0,
    IMOLocalizacao varchar(10),
    IMOEdificio varchar(10),
    IMOPiso varchar(10),
    IMOSala varchar(10),
    IMOMarca varchar(100),
    IMOModelo varchar(100),
    IMOObservacoes varchar(500)
);

-- Ratings (1 to 5) of a supplier, each given on a line of one of its expenses when its reception
-- is validated; a supplier's rating is the average of them.
CREATE TABLE verbas.TB_AvaliacaoFornecedores (
    ID serial PRIMARY KEY,
    IDDespesaDocumentoLinha int NOT NULL,
    CodigoFornecedor varchar(20) NOT NULL,
    NomeFornecedor varchar(200),
    Avaliacao int NOT NULL CHECK (Avaliacao BETWEEN 1 AND 5),
    AvaliadoPorLogin varchar(100),
    AvaliadoPorNome varchar(200),
    AvaliadoEm timestamp NOT NULL
);

-- Bibliographic catalogue validation of a line whose economic classifier asks for it: by whom and
-- when, its category (verbas.TB_ClassificacaoValidacaoBibliografica) and whether the item joins the
-- institution's collection.
CREATE TABLE verbas.TB_ValidacaoCatalogacaoBibliografica (
    ID serial PRIMARY KEY,
    IDDespesaDocumentoLinha int NOT NULL UNIQUE REFERENCES verbas.TB_DespesasDocumentosLinhas,
    Observacoes varchar(1000),
    CatalogadoEm timestamp NOT NULL,
    CatalogadoPor varchar(100),
    InclusaoAcervoUM boolean NOT NULL DEFAULT false,
    ClassificacaoCodigo int REFERENCES verbas.TB_ClassificacaoValidacaoBibliografica
);

-- Who made each expense, and when: the first row of its requests' history about it.
CREATE VIEW verbas.VW_DespesasCriacao AS
SELECT DISTINCT ON (h.Ano, h.IDDocumento) h.Ano, h.IDDocumento AS IDDespesa, h.Login AS InseridoPor, h.Data AS InseridoEm
FROM verbas.TB_PedidosDespesaHistorico h WHERE h.TipoDocumento = 'DESP' ORDER BY h.Ano, h.IDDocumento, h.ID;

-- Each line of an expense with its document, its request line and what is known of it: the
-- dimension (CR.SC), the value it counts (credit notes subtract), whether its classifier asks for a
-- bibliographic catalogue and its validation.
CREATE VIEW verbas.VW_DespesasLinhas AS
SELECT dl.ID, dl.IDDespesaDocumento, dl.IDPedidoDespesaLinha, dl.Descricao, dl.Valor, dl.EstadoValidacaoRececao,
       dl.RecececaoValidadaPor, dl.RecececaoValidadaEm, dl.EstadoAutorizacaoPagamento, dl.AutorizacaoPagamentoPor,
       dl.AutorizacaoPagamentoEm, dl.NotaEstado, dd.Ano, dd.IDDespesa, dd.Numero, dd.DataEmissao, dd.Natureza,
       CASE WHEN dd.Natureza = 'C' THEN dl.Valor ELSE -dl.Valor END AS ValorContado,
       pl.Ano AS AnoPedidoDespesa, pl.IDPedidoDespesa, pl.CentroResponsabilidade, pl.Subcentro,
       (pl.CentroResponsabilidade || '.' || pl.Subcentro)::varchar AS Dimensao,
       coalesce(c.ObrigaCatalogacaoBibliografica, false) AS ObrigaCatalogacao, v.ID AS IDValidacaoCatalogacao
FROM verbas.TB_DespesasDocumentosLinhas dl
JOIN verbas.TB_DespesasDocumentos dd ON dd.ID = dl.IDDespesaDocumento
JOIN verbas.TB_PedidosDespesaLinhas pl ON pl.ID = dl.IDPedidoDespesaLinha
LEFT JOIN verbas.TB_ClassificadoresEconomicos c ON c.ClassificacaoEconomica = pl.CodigoClassificadorEconomico
LEFT JOIN verbas.TB_ValidacaoCatalogacaoBibliografica v ON v.IDDespesaDocumentoLinha = dl.ID;

-- The state of a set of lines: reception VALIDADA when all are validated, ERRO_NA_FATURA when one
-- is, else PENDENTE; payment AUTORIZADO when all are authorised, NAO_AUTORIZADO when one is not,
-- else POR_AUTORIZAR; catalogue VALIDADO when every line that asks for it is validated,
-- NAO_VALIDADO when one is not, none when no line asks for it.
CREATE VIEW verbas.VW_DespesasDocumentosEstados AS
SELECT l.IDDespesaDocumento,
       (CASE WHEN bool_or(l.EstadoValidacaoRececao = 'ERRO_NA_FATURA') THEN 'ERRO_NA_FATURA'
             WHEN bool_and(coalesce(l.EstadoValidacaoRececao = 'VALIDADA', false)) THEN 'VALIDADA' ELSE 'PENDENTE' END)::varchar
           AS EstadoValidacaoRececao,
       (CASE WHEN bool_or(l.EstadoAutorizacaoPagamento = 'NAO_AUTORIZADO') THEN 'NAO_AUTORIZADO'
             WHEN bool_and(coalesce(l.EstadoAutorizacaoPagamento IN ('AUTORIZADA', 'AUTORIZADO'), false)) THEN 'AUTORIZADO'
             ELSE 'POR_AUTORIZAR' END)::varchar AS EstadoAutorizacaoPagamento,
       (CASE WHEN NOT bool_or(l.ObrigaCatalogacao) THEN NULL
             WHEN bool_and(NOT l.ObrigaCatalogacao OR l.IDValidacaoCatalogacao IS NOT NULL) THEN 'VALIDADO'
             ELSE 'NAO_VALIDADO' END)::varchar AS EstadoValidacaoBibliografica,
       string_agg(DISTINCT l.Dimensao, '; ')::varchar AS Dimensoes
FROM verbas.VW_DespesasLinhas l GROUP BY l.IDDespesaDocumento;

-- An expense with its order note's commitment, whether a request of it is centralised, and the
-- state of all its lines.
CREATE VIEW verbas.VW_Despesas_ComNCompromisso AS
SELECT d.*, ne.NumeroCompromisso AS NCompromisso,
       coalesce((SELECT bool_or(p.Centralizado) FROM verbas.VW_PedidosDespesa_Despesas v
                 JOIN verbas.TB_PedidosDespesa p ON p.Ano = v.AnoPedidoDespesa AND p.ID = v.IDPedidoDespesa
                 WHERE v.AnoDespesa = d.Ano AND v.IDDespesa = d.ID), false) AS Centralizado,
       (SELECT CASE WHEN bool_or(l.EstadoAutorizacaoPagamento = 'NAO_AUTORIZADO') THEN 'NAO_AUTORIZADO'
                    WHEN bool_and(coalesce(l.EstadoAutorizacaoPagamento IN ('AUTORIZADA', 'AUTORIZADO'), false)) THEN 'AUTORIZADO'
                    ELSE 'POR_AUTORIZAR' END
        FROM verbas.VW_DespesasLinhas l WHERE l.Ano = d.Ano AND l.IDDespesa = d.ID)::varchar AS EstadoAutorizacaoPagamento,
       (SELECT CASE WHEN bool_or(l.EstadoValidacaoRececao = 'ERRO_NA_FATURA') THEN 'ERRO_NA_FATURA'
                    WHEN bool_and(coalesce(l.EstadoValidacaoRececao = 'VALIDADA', false)) THEN 'VALIDADA' ELSE 'PENDENTE' END
        FROM verbas.VW_DespesasLinhas l WHERE l.Ano = d.Ano AND l.IDDespesa = d.ID)::varchar AS EstadoValidacaoRececao,
       c.InseridoPor
FROM verbas.TB_Despesas d
LEFT JOIN verbas.TB_NotasEncomenda ne ON ne.Ano = d.Ano AND ne.ID = d.IDNotaEncomenda
LEFT JOIN verbas.VW_DespesasCriacao c ON c.Ano = d.Ano AND c.IDDespesa = d.ID;

-- An expense with the document-management process of its requests (their ACD's, when they have
-- one), and whether the expense meets the filters of the lists below: the order note (its number,
-- or year/number), the request, the supplier (name, NIF or code), CR, subcentre, the ACD process
-- (its id, or year/number), a supplier document's number and who made the expense - each filter
-- off when null, empty or not above 0.
CREATE FUNCTION verbas.FN_DespesaNosFiltros(Ano int, IDDespesa int, idNE varchar, idCabimento int, Forn varchar, CR varchar,
    SC varchar, refACD varchar, numDocFornecedor varchar, emitidoPor varchar)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM verbas.VW_Despesas_ComNCompromisso d
                   WHERE d.Ano = $1 AND d.ID = $2
                     AND ($3 IS NULL OR $3 IN ('', '0') OR d.IDNotaEncomenda::text = $3 OR d.Ano || '/' || d.IDNotaEncomenda = $3)
                     AND ($5 IS NULL OR $5 = '' OR d.FornecedorNome ILIKE '%' || $5 || '%' OR d.FornecedorNIF LIKE $5 || '%'
                          OR d.CodigoFornecedor = $5)
                     AND ($10 IS NULL OR $10 = '' OR upper(d.InseridoPor) = upper($10)))
       AND ($4 IS NULL OR $4 <= 0 OR EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
                                             WHERE l.Ano = $1 AND l.IDDespesa = $2 AND l.IDPedidoDespesa = $4))
       AND ($6 IS NULL OR $6 = '' OR EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
                                             WHERE l.Ano = $1 AND l.IDDespesa = $2 AND l.CentroResponsabilidade = $6))
       AND ($7 IS NULL OR $7 = '' OR EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
                                             WHERE l.Ano = $1 AND l.IDDespesa = $2 AND l.Subcentro = $7))
       AND ($8 IS NULL OR $8 = '' OR EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
                                             JOIN acd.DadosGerais g ON g.AnoCAB = l.AnoPedidoDespesa AND g.IDCAB = l.IDPedidoDespesa
                                             WHERE l.Ano = $1 AND l.IDDespesa = $2
                                               AND (g.IDProcesso = $8 OR g.AnoACD || '/' || g.NumeradorACD = $8)))
       AND ($9 IS NULL OR $9 = '' OR EXISTS (SELECT 1 FROM verbas.TB_DespesasDocumentos dd
                                             WHERE dd.Ano = $1 AND dd.IDDespesa = $2 AND dd.Numero ILIKE '%' || $9 || '%'))
$$;

-- Whether a login, under a profile, may see an expense document: a line of it on a dimension the
-- login may spend on or manage (as SSP_GetDimensoes lists them for expenses; every one for the
-- profiles that administer or account for the budget).
CREATE FUNCTION verbas.FN_DespesaDocumentoAcessivel(Login varchar, Perfil varchar, IDDespesaDocumento int)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
                   JOIN verbas.SSP_GetDimensoes($1, $2, NULL, 0, false) g
                     ON g.CentroResponsabilidade = l.CentroResponsabilidade AND g.Subcentro = l.Subcentro
                   WHERE l.IDDespesaDocumento = $3)
$$;

-- Expense headers
CREATE FUNCTION verbas.SSSP_TB_Despesas(Ano int, Id int)
RETURNS SETOF verbas.TB_Despesas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_Despesas d WHERE d.Ano = $1 AND d.ID = $2
$$;

-- The expenses of an order note.
CREATE FUNCTION verbas.SSP_TB_Despesas(Ano int, idNE int)
RETURNS SETOF verbas.TB_Despesas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_Despesas d WHERE d.Ano = $1 AND d.IDNotaEncomenda = $2 ORDER BY d.ID
$$;

-- The expenses of a year, of an order note and one expense when given (above 0).
CREATE FUNCTION verbas.SSP_Get_Despesas(Ano int, idNE int, idDespesa int)
RETURNS SETOF verbas.TB_Despesas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_Despesas d
    WHERE d.Ano = $1 AND ($2 IS NULL OR $2 <= 0 OR d.IDNotaEncomenda = $2) AND ($3 IS NULL OR $3 <= 0 OR d.ID = $3)
    ORDER BY d.ID
$$;

-- The expenses a login made in a year.
CREATE FUNCTION verbas.SSP_TB_Despesas_ByLogin(Ano int, Login varchar)
RETURNS SETOF verbas.TB_Despesas LANGUAGE sql STABLE AS $$
    SELECT d.* FROM verbas.TB_Despesas d JOIN verbas.VW_DespesasCriacao c ON c.Ano = d.Ano AND c.IDDespesa = d.ID
    WHERE d.Ano = $1 AND upper(c.InseridoPor) = upper($2) ORDER BY d.ID
$$;

-- The expenses a login, under a profile, may see (those it made, and those with a document it may
-- see), in the states given (a list split by |, all when empty), by the filters of
-- FN_DespesaNosFiltros and the expense (above 0).
CREATE FUNCTION verbas.SSP_Get_Despesas_AcessoDIM(Ano int, idNE varchar, idDespesa int, idCabimento int, Login varchar, Perfil varchar,
    Estado varchar, Forn varchar, CR varchar, SC varchar, refACD varchar, numDocFornecedor varchar, emitidoPor varchar)
RETURNS SETOF verbas.VW_Despesas_ComNCompromisso LANGUAGE sql STABLE AS $$
    SELECT d.* FROM verbas.VW_Despesas_ComNCompromisso d
    WHERE d.Ano = $1 AND ($3 IS NULL OR $3 <= 0 OR d.ID = $3)
      AND ($7 IS NULL OR $7 = '' OR d.Estado = ANY (string_to_array($7, '|')))
      AND (upper(d.InseridoPor) = upper($5)
           OR EXISTS (SELECT 1 FROM verbas.TB_DespesasDocumentos dd
                      WHERE dd.Ano = d.Ano AND dd.IDDespesa = d.ID AND verbas.FN_DespesaDocumentoAcessivel($5, $6, dd.ID)))
      AND verbas.FN_DespesaNosFiltros(d.Ano, d.ID, $2, $4, $8, $9, $10, $11, $12, $13)
    ORDER BY d.ID
$$;

-- The expenses of an order note with the document-management process of their requests (the ACD's).
CREATE VIEW verbas.VW_Despesas_ComProcessoDespesaZalreVan AS
SELECT d.*, (SELECT g.IDProcesso FROM verbas.VW_DespesasLinhas l
             JOIN acd.DadosGerais g ON g.AnoCAB = l.AnoPedidoDespesa AND g.IDCAB = l.IDPedidoDespesa
             WHERE l.Ano = d.Ano AND l.IDDespesa = d.ID AND g.IDProcesso IS NOT NULL
             ORDER BY l.IDPedidoDespesa, g.IsAditamento, g.NumeradorCabecalho LIMIT 1) AS ProcessoDespesa_ZalreVan
FROM verbas.TB_Despesas d;

CREATE FUNCTION verbas.SSP_TB_Despesas_ComProcessoDespesaZalreVan(Ano int, idNE int)
RETURNS SETOF verbas.VW_Despesas_ComProcessoDespesaZalreVan LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_Despesas_ComProcessoDespesaZalreVan d WHERE d.Ano = $1 AND d.IDNotaEncomenda = $2 ORDER BY d.ID
$$;

-- A new expense takes the next number of its year; its state starts now.
CREATE FUNCTION verbas.ISP_TB_Despesas(Ano int, IDNotaEncomenda int, NumeroRequisicao varchar, Data timestamp, CodigoFornecedor varchar,
    FornecedorNIF varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar, FornecedorCodigoPostal varchar,
    FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar, FornecedorEMail varchar, FornecedorHttp varchar,
    Estado varchar, ValorTotal numeric, ValorIVA numeric, NotaUtilizador text, Entidade varchar, DescricaoLegislacao varchar,
    ZalreVanRegistoResumoDesp varchar, ZalreVanDocumentoResumoDesp varchar, ZalreVanRegistoRececaoBensServ varchar,
    ZalreVanDocumentoRececaoBensServ varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_Despesas (Ano, ID, IDNotaEncomenda, NumeroRequisicao, Data, CodigoFornecedor, FornecedorNIF, FornecedorMorada,
        FornecedorNome, FornecedorLocalidade, FornecedorCodigoPostal, FornecedorPais, FornecedorTelefone, FornecedorFax, FornecedorEMail,
        FornecedorHttp, Estado, ValorTotal, ValorIVA, NotaUtilizador, Entidade, DescricaoLegislacao, DataEstado,
        ZalreVanRegistoResumoDesp, ZalreVanDocumentoResumoDesp, ZalreVanRegistoRececaoBensServ, ZalreVanDocumentoRececaoBensServ)
    SELECT $1, coalesce(max(d.ID), 0) + 1, coalesce($2, 0), $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16,
           coalesce($17, 0), coalesce($18, 0), $19, $20, $21, localtimestamp, $22, $23, $24, $25
    FROM verbas.TB_Despesas d WHERE d.Ano = $1
    RETURNING TB_Despesas.ID
$$;

-- The state's date changes with the state.
CREATE FUNCTION verbas.USP_TB_Despesas(Ano int, ID int, IDNotaEncomenda int, NumeroRequisicao varchar, Data timestamp,
    CodigoFornecedor varchar, FornecedorNIF varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar,
    FornecedorCodigoPostal varchar, FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar, FornecedorEMail varchar,
    FornecedorHttp varchar, Estado varchar, ValorTotal numeric, ValorIVA numeric, NotaUtilizador text, Entidade varchar,
    DescricaoLegislacao varchar, ZalreVanRegistoResumoDesp varchar, ZalreVanDocumentoResumoDesp varchar,
    ZalreVanRegistoRececaoBensServ varchar, ZalreVanDocumentoRececaoBensServ varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas d SET IDNotaEncomenda = coalesce($3, 0), NumeroRequisicao = $4, Data = $5, CodigoFornecedor = $6,
        FornecedorNIF = $7, FornecedorMorada = $8, FornecedorNome = $9, FornecedorLocalidade = $10, FornecedorCodigoPostal = $11,
        FornecedorPais = $12, FornecedorTelefone = $13, FornecedorFax = $14, FornecedorEMail = $15, FornecedorHttp = $16,
        DataEstado = CASE WHEN d.Estado IS DISTINCT FROM $17 THEN localtimestamp ELSE d.DataEstado END, Estado = $17,
        ValorTotal = coalesce($18, 0), ValorIVA = coalesce($19, 0), NotaUtilizador = $20, Entidade = $21, DescricaoLegislacao = $22,
        ZalreVanRegistoResumoDesp = $23, ZalreVanDocumentoResumoDesp = $24, ZalreVanRegistoRececaoBensServ = $25,
        ZalreVanDocumentoRececaoBensServ = $26
    WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.DSP_TB_Despesas(Ano int, Id int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_Despesas d WHERE d.Ano = $1 AND d.ID = $2 $$;

-- When a paid expense was paid (the date it took that state); none when it is not paid.
CREATE FUNCTION verbas.SSSP_TB_Despesas_GetDataPagamento(Ano int, ID int)
RETURNS timestamp LANGUAGE sql STABLE AS $$
    SELECT d.DataEstado FROM verbas.TB_Despesas d WHERE d.Ano = $1 AND d.ID = $2 AND d.Estado = 'PAGO'
$$;

-- The summary and goods-received proof of an expense, and a supplier document's record, in the
-- document management.
CREATE FUNCTION verbas.USP_TB_Despesas_ZalreVan_RececaoBensServicos(Ano int, ID int, ZalreVanRegistoRececaoBensServ varchar,
    ZalreVanDocumentoRececaoBensServ varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas d SET ZalreVanRegistoRececaoBensServ = $3, ZalreVanDocumentoRececaoBensServ = $4
    WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_Despesas_ZalreVan_ResumoDesp(Ano int, ID int, ZalreVanRegistoResumoDesp varchar,
    ZalreVanDocumentoResumoDesp varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_Despesas d SET ZalreVanRegistoResumoDesp = $3, ZalreVanDocumentoResumoDesp = $4 WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_Despesas_ZalreVan_DocumentosFornecedor(ID int, ZalreVanRegisto varchar, ZalreVanDocumento varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_DespesasDocumentos dd SET ZalreVanRegisto = $2, ZalreVanDocumento = $3 WHERE dd.ID = $1
$$;

-- Supplier documents of expenses
CREATE FUNCTION verbas.SSP_TB_DespesasDocumentos(Ano int, IdDespesa int)
RETURNS SETOF verbas.TB_DespesasDocumentos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasDocumentos dd WHERE dd.Ano = $1 AND dd.IDDespesa = $2 ORDER BY dd.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_DespesasDocumentos(ID int)
RETURNS SETOF verbas.TB_DespesasDocumentos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasDocumentos dd WHERE dd.ID = $1
$$;

-- The ID given is not used: a new document takes the next one, returned.
CREATE FUNCTION verbas.ISP_TB_DespesasDocumentos(INOUT ID int, Ano int, IDDespesa int, Numero varchar, DataEmissao date,
    DataVencimento date, Valor numeric, Natureza varchar, ZalreVanRegisto varchar, ZalreVanDocumento varchar)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_DespesasDocumentos (Ano, IDDespesa, Numero, DataEmissao, DataVencimento, Valor, Natureza, ZalreVanRegisto,
        ZalreVanDocumento)
    VALUES ($2, $3, $4, $5, $6, $7, $8, $9, $10) RETURNING TB_DespesasDocumentos.ID
$$;

CREATE FUNCTION verbas.USP_TB_DespesasDocumentos(ID int, Ano int, IDDespesa int, Numero varchar, DataEmissao date, DataVencimento date,
    Valor numeric, Natureza varchar, ZalreVanRegisto varchar, ZalreVanDocumento varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_DespesasDocumentos dd SET Ano = $2, IDDespesa = $3, Numero = $4, DataEmissao = $5, DataVencimento = $6,
        Valor = $7, Natureza = $8, ZalreVanRegisto = $9, ZalreVanDocumento = $10
    WHERE dd.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_DespesasDocumentos(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_DespesasDocumentos dd WHERE dd.ID = $1 $$;

-- The documents of a year of a supplier (by NIF) with this number (letter case and outer spaces
-- aside): a document given twice.
CREATE FUNCTION verbas.SSP_TB_DespesasDocumentos_ByFornecedorNDoc(Ano int, FornecedorNIF varchar, NumeroDoc varchar)
RETURNS SETOF verbas.TB_DespesasDocumentos LANGUAGE sql STABLE AS $$
    SELECT dd.* FROM verbas.TB_DespesasDocumentos dd
    JOIN verbas.TB_Despesas d ON d.Ano = dd.Ano AND d.ID = dd.IDDespesa
    WHERE dd.Ano = $1 AND d.FornecedorNIF = $2 AND upper(trim(dd.Numero)) = upper(trim($3))
    ORDER BY dd.ID
$$;

-- Approval lists: one row per supplier document, with its expense, order note, the state of its
-- lines and of the expense, and the filters' columns.
CREATE VIEW verbas.VW_DespesasDocumentosAprovacao AS
SELECT ('DESP.' || d.Ano || '.' || d.ID)::varchar AS DESP, d.ID AS IDDesp, d.IDNotaEncomenda, d.NCompromisso,
       (CASE WHEN ne.ID IS NOT NULL THEN 'NE.' || ne.Ano || '.' || ne.ID END)::varchar AS NE,
       (CASE dd.Natureza WHEN 'C' THEN 'Fatura' ELSE 'Nota de Crédito' END)::varchar AS Documento, dd.Numero AS NumeroFatura,
       d.FornecedorNome AS Fornecedor, coalesce(e.EstadoValidacaoRececao, 'PENDENTE')::varchar AS Estado,
       coalesce(e.EstadoAutorizacaoPagamento, 'POR_AUTORIZAR')::varchar AS EstadoAutorizacaoPagamento, dd.Valor,
       dd.ZalreVanDocumento, dd.ZalreVanRegisto, d.Estado AS EstadoDespesaGV, e.EstadoValidacaoBibliografica,
       d.Ano, dd.ID AS IDDespesaDocumento, e.Dimensoes
FROM verbas.TB_DespesasDocumentos dd
JOIN verbas.VW_Despesas_ComNCompromisso d ON d.Ano = dd.Ano AND d.ID = dd.IDDespesa
LEFT JOIN verbas.TB_NotasEncomenda ne ON ne.Ano = d.Ano AND ne.ID = d.IDNotaEncomenda
LEFT JOIN verbas.VW_DespesasDocumentosEstados e ON e.IDDespesaDocumento = dd.ID;

-- The documents a login, under a profile, may see, by their reception (EstadosVR) and payment
-- (EstadosAR) states (lists split by |, all when empty) and the filters.
CREATE FUNCTION verbas.SSP_Get_DespesasDocumentos_AcessoDIM(Ano int, Login varchar, Perfil varchar, idNE bigint, idDespesa int,
    idCabimento int, EstadosVR varchar, EstadosAR varchar, Fonecedor varchar, CR varchar, SC varchar)
RETURNS SETOF verbas.VW_DespesasDocumentosAprovacao LANGUAGE sql STABLE AS $$
    SELECT a.* FROM verbas.VW_DespesasDocumentosAprovacao a
    WHERE a.Ano = $1 AND ($5 IS NULL OR $5 <= 0 OR a.IDDesp = $5)
      AND ($7 IS NULL OR $7 = '' OR a.Estado = ANY (string_to_array($7, '|')))
      AND ($8 IS NULL OR $8 = '' OR a.EstadoAutorizacaoPagamento = ANY (string_to_array($8, '|')))
      AND verbas.FN_DespesaDocumentoAcessivel($2, $3, a.IDDespesaDocumento)
      AND verbas.FN_DespesaNosFiltros(a.Ano, a.IDDesp, CASE WHEN $4 > 0 THEN $4::varchar END, $6, $9, $10, $11, NULL, NULL, NULL)
    ORDER BY a.IDDesp, a.IDDespesaDocumento
$$;

-- The documents whose reception a login, under a profile, validates (those it may see), by their
-- reception states and the filters.
CREATE FUNCTION verbas.SSP_Get_DespesasDocumentos_ValidacaoRececao(Ano int, Login varchar, Perfil varchar, idNE varchar, idDespesa int,
    idCabimento int, Estados varchar, Fonecedor varchar, CR varchar, SC varchar, refACD varchar, numDocFornecedor varchar,
    emitidoPor varchar)
RETURNS SETOF verbas.VW_DespesasDocumentosAprovacao LANGUAGE sql STABLE AS $$
    SELECT a.* FROM verbas.VW_DespesasDocumentosAprovacao a
    WHERE a.Ano = $1 AND ($5 IS NULL OR $5 <= 0 OR a.IDDesp = $5)
      AND ($7 IS NULL OR $7 = '' OR a.Estado = ANY (string_to_array($7, '|')))
      AND verbas.FN_DespesaDocumentoAcessivel($2, $3, a.IDDespesaDocumento)
      AND verbas.FN_DespesaNosFiltros(a.Ano, a.IDDesp, $4, $6, $8, $9, $10, $11, $12, $13)
    ORDER BY a.IDDesp, a.IDDespesaDocumento
$$;

-- The documents whose payment a login authorises: those with a line on a dimension it manages
-- (every one for the budget's administrators), by their payment states and the filters.
CREATE FUNCTION verbas.SSP_Get_DespesasDocumentos_AutorizacaoPagamento(Ano int, Login varchar, idNE varchar, idDespesa int,
    idCabimento int, Estados varchar, Fonecedor varchar, CR varchar, SC varchar, refACD varchar, numDocFornecedor varchar,
    emitidoPor varchar)
RETURNS SETOF verbas.VW_DespesasDocumentosAprovacao LANGUAGE sql STABLE AS $$
    SELECT a.* FROM verbas.VW_DespesasDocumentosAprovacao a
    WHERE a.Ano = $1 AND ($4 IS NULL OR $4 <= 0 OR a.IDDesp = $4)
      AND ($6 IS NULL OR $6 = '' OR a.EstadoAutorizacaoPagamento = ANY (string_to_array($6, '|')))
      AND (EXISTS (SELECT 1 FROM verbas.TB_UtilizadoresPerfis u WHERE upper(u.Login) = upper($2) AND u.PerfilID = 'AdministradorGestaoVerbas')
           OR EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
                      JOIN verbas.TB_Dimensoes_Responsaveis r ON r.CentroResponsabilidade = l.CentroResponsabilidade
                                                             AND r.Subcentro = l.Subcentro
                      WHERE l.IDDespesaDocumento = a.IDDespesaDocumento AND upper(r.Login) = upper($2)))
      AND verbas.FN_DespesaNosFiltros(a.Ano, a.IDDesp, $3, $5, $7, $8, $9, $10, $11, $12)
    ORDER BY a.IDDesp, a.IDDespesaDocumento
$$;

-- The lines of an expense (of one of its documents, by number, when given) as their reception is
-- validated: with the names of who validated and authorised them, the request line's dimension and
-- its authorisations (by the dimension and by the unit), its catalogue validation, and where its
-- assets go (as the request line has it, with the ERP's descriptions).
CREATE VIEW verbas.VW_DespesasLinhas_ValidacaoRececao AS
SELECT dl.ID AS IDLinha, dl.IDPedidoDespesaLinha, dd.Ano::smallint AS Ano, dd.IDDespesa, d.Estado AS EstadoDesp, dd.Numero AS NumeroFatura,
       dd.DataEmissao::timestamp AS DataFatura, dl.Descricao, dl.Valor, dl.NotaEstado, dl.EstadoValidacaoRececao,
       verbas.FN_NomeUtilizador(dl.RecececaoValidadaPor) AS RecececaoValidadaPorNome, dl.RecececaoValidadaPor, dl.RecececaoValidadaEm,
       dl.EstadoAutorizacaoPagamento, verbas.FN_NomeUtilizador(dl.AutorizacaoPagamentoPor) AS AutorizacaoPagamentoPorNome,
       dl.AutorizacaoPagamentoPor, dl.AutorizacaoPagamentoEm,
       (pl.CentroResponsabilidade || '.' || pl.Subcentro)::varchar AS Dimensao,
       (coalesce(pl.CentroResponsabilidadeDescricao, c.Descricao) || '/' || coalesce(pl.SubcentroDescricao, s.Descricao))::varchar
           AS DimensaoDescricao,
       pl.AutorizadaPorUO AS PDL_AutorizadaPor, verbas.FN_NomeUtilizador(pl.AutorizadaPorUO) AS PDL_AutorizadaPorNome,
       pl.AutorizadaEmUO AS PDL_AutorizadaEm, pl.AutorizadaPor AS PDL_AutorizadaPorDIM,
       verbas.FN_NomeUtilizador(pl.AutorizadaPor) AS PDL_AutorizadaPorNomeDIM, pl.AutorizadaEm AS PDL_AutorizadaEmDIM,
       v.CatalogadoPor AS CatalogacaoBibliografica_Por, verbas.FN_NomeUtilizador(v.CatalogadoPor) AS CatalogacaoBibliografica_PorNome,
       v.CatalogadoEm AS CatalogacaoBibliografica_EM, v.Observacoes AS CatalogacaoBibliografica_OBS, pl.IDPedidoDespesa,
       dd.ID AS IDDespesaDocumento, (pl.CentroResponsabilidade || '.' || pl.Subcentro)::varchar AS Dimensoes, pl.MapaCIBE,
       pl.IMOEdificio AS CodGEdificio, ie.descricao AS DescGEdificio, pl.IMOLocalizacao AS CodGLocalizacao, il.descricao AS DescGLocalizacao,
       pl.IMOPiso AS CodGPiso, ip.descricao AS DescGPiso, pl.IMOSala AS CodGSala, isl.descricao AS DescGSala, pl.IMOMarca, pl.IMOModelo,
       pl.IMOObservacoes
FROM verbas.TB_DespesasDocumentosLinhas dl
JOIN verbas.TB_DespesasDocumentos dd ON dd.ID = dl.IDDespesaDocumento
JOIN verbas.TB_Despesas d ON d.Ano = dd.Ano AND d.ID = dd.IDDespesa
JOIN verbas.TB_PedidosDespesaLinhas pl ON pl.ID = dl.IDPedidoDespesaLinha
LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = pl.CentroResponsabilidade
LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = pl.Subcentro
LEFT JOIN verbas.TB_ValidacaoCatalogacaoBibliografica v ON v.IDDespesaDocumentoLinha = dl.ID
LEFT JOIN giaf.imo_localizacoes il ON il.codigo = pl.IMOLocalizacao
LEFT JOIN giaf.imo_edificios ie ON ie.localizacao = pl.IMOLocalizacao AND ie.codigo = pl.IMOEdificio
LEFT JOIN giaf.imo_pisos ip ON ip.localizacao = pl.IMOLocalizacao AND ip.edificio = pl.IMOEdificio AND ip.codigo = pl.IMOPiso
LEFT JOIN giaf.imo_salas isl ON isl.localizacao = pl.IMOLocalizacao AND isl.edificio = pl.IMOEdificio AND isl.piso = pl.IMOPiso
                            AND isl.codigo = pl.IMOSala;

CREATE FUNCTION verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicos(Ano int, idDespesa int, numFatura varchar)
RETURNS SETOF verbas.VW_DespesasLinhas_ValidacaoRececao LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_DespesasLinhas_ValidacaoRececao v
    WHERE v.Ano = $1 AND v.IDDespesa = $2 AND ($3 IS NULL OR $3 = '' OR v.NumeroFatura = $3) ORDER BY v.IDDespesaDocumento, v.IDLinha
$$;

CREATE FUNCTION verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicosComInfoIMO(Ano int, idDespesa int, numFatura varchar)
RETURNS SETOF verbas.VW_DespesasLinhas_ValidacaoRececao LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicos($1, $2, $3)
$$;

CREATE FUNCTION verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicosComDimensao(Ano int, idDespesa int, numFatura varchar)
RETURNS SETOF verbas.VW_DespesasLinhas_ValidacaoRececao LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicos($1, $2, $3)
$$;

-- The lines whose reception a login validates, of requests it made or with a line on a dimension
-- it may spend on or manage, in a reception state (all when Filtro is empty).
CREATE FUNCTION verbas.SSP_GetMeusRecebimentos(Ano int, Login varchar, Filtro varchar)
RETURNS TABLE (Ano int, IDDespesa int, DESP varchar, NumeroFatura varchar, DataFatura date, Fornecedor varchar, IDLinha int,
    Descricao varchar, Valor numeric, Dimensao varchar, IDPedidoDespesa int, EstadoValidacaoRececao varchar, EstadoDespesa varchar)
LANGUAGE sql STABLE AS $$
    SELECT l.Ano, l.IDDespesa, ('DESP.' || l.Ano || '.' || l.IDDespesa)::varchar, l.Numero, l.DataEmissao, d.FornecedorNome, l.ID,
           l.Descricao, l.Valor, l.Dimensao, l.IDPedidoDespesa, coalesce(l.EstadoValidacaoRececao, 'PENDENTE')::varchar, d.Estado
    FROM verbas.VW_DespesasLinhas l
    JOIN verbas.TB_Despesas d ON d.Ano = l.Ano AND d.ID = l.IDDespesa
    WHERE l.Ano = $1 AND ($3 IS NULL OR $3 = '' OR coalesce(l.EstadoValidacaoRececao, 'PENDENTE') = $3)
      AND (EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesaCriacao c
                   WHERE c.Ano = l.AnoPedidoDespesa AND c.IDPedidoDespesa = l.IDPedidoDespesa AND upper(c.InseridoPor) = upper($2))
           OR EXISTS (SELECT 1 FROM verbas.SSP_GetDimensoes($2, NULL, NULL, 0, false) g
                      WHERE g.CentroResponsabilidade = l.CentroResponsabilidade AND g.Subcentro = l.Subcentro))
    ORDER BY l.IDDespesa, l.IDDespesaDocumento, l.ID
$$;

-- Lines of supplier documents
CREATE FUNCTION verbas.SSP_TB_DespesasDocumentosLinhas(IdDespDoc int)
RETURNS SETOF verbas.TB_DespesasDocumentosLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasDocumentosLinhas dl WHERE dl.IDDespesaDocumento = $1 ORDER BY dl.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_DespesasDocumentosLinhas(ID int)
RETURNS SETOF verbas.TB_DespesasDocumentosLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasDocumentosLinhas dl WHERE dl.ID = $1
$$;

-- The ID given is not used. The expense takes the origin of the request the line pays, when it has
-- none yet.
CREATE FUNCTION verbas.ISP_TB_DespesasDocumentosLinhas(IDDespesaDocumento int, IDPedidoDespesaLinha int, Descricao varchar, Valor numeric,
    EstadoValidacaoRececao varchar, RecececaoValidadaPor varchar, RecececaoValidadaEm timestamp, EstadoAutorizacaoPagamento varchar,
    AutorizacaoPagamentoPor varchar, AutorizacaoPagamentoEm timestamp, NotaEstado varchar, ID int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_DespesasDocumentosLinhas (IDDespesaDocumento, IDPedidoDespesaLinha, Descricao, Valor, EstadoValidacaoRececao,
        RecececaoValidadaPor, RecececaoValidadaEm, EstadoAutorizacaoPagamento, AutorizacaoPagamentoPor, AutorizacaoPagamentoEm, NotaEstado)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11);
    UPDATE verbas.TB_Despesas d SET OrigemPDSP = p.OrigemPDSP
    FROM verbas.TB_DespesasDocumentos dd, verbas.TB_PedidosDespesaLinhas pl, verbas.TB_PedidosDespesa p
    WHERE dd.ID = $1 AND d.Ano = dd.Ano AND d.ID = dd.IDDespesa AND d.OrigemPDSP IS NULL
      AND pl.ID = $2 AND p.Ano = pl.Ano AND p.ID = pl.IDPedidoDespesa;
$$;

CREATE FUNCTION verbas.USP_TB_DespesasDocumentosLinhas(ID int, IDDespesaDocumento int, IDPedidoDespesaLinha int, Descricao varchar,
    Valor numeric, EstadoValidacaoRececao varchar, RecececaoValidadaPor varchar, RecececaoValidadaEm timestamp,
    EstadoAutorizacaoPagamento varchar, AutorizacaoPagamentoPor varchar, AutorizacaoPagamentoEm timestamp, NotaEstado varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_DespesasDocumentosLinhas dl SET IDDespesaDocumento = $2, IDPedidoDespesaLinha = $3, Descricao = $4, Valor = $5,
        EstadoValidacaoRececao = $6, RecececaoValidadaPor = $7, RecececaoValidadaEm = $8, EstadoAutorizacaoPagamento = $9,
        AutorizacaoPagamentoPor = $10, AutorizacaoPagamentoEm = $11, NotaEstado = $12
    WHERE dl.ID = $1
$$;

-- A line goes with its fixed-asset details, its catalogue validation and the ratings its
-- expense's supplier was given on it.
CREATE FUNCTION verbas.DSP_TB_DespesasDocumentosLinhas(ID int, codigoFornecedor varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_AvaliacaoFornecedores a WHERE a.IDDespesaDocumentoLinha = $1 AND a.CodigoFornecedor = $2;
    DELETE FROM verbas.TB_DespesasDocumentosLinhas_Imobilizado i WHERE i.IDDespesaDocumentosLinhas = $1;
    DELETE FROM verbas.TB_ValidacaoCatalogacaoBibliografica v WHERE v.IDDespesaDocumentoLinha = $1;
    DELETE FROM verbas.TB_DespesasDocumentosLinhas dl WHERE dl.ID = $1;
$$;

-- A line's state is changed (and where its assets go, on its request line, when given); then, with
-- every line of its expense in the control state (of reception or of payment), the expense takes
-- the state given, when the change is confirmed (Confirmar not 0). UpdateDespesa tells what
-- happened to the expense: 1 changed, 0 all lines in the control state but not confirmed, -1 a line
-- not in the control state yet.
CREATE FUNCTION verbas.USP_TB_DespesasDocumentosLinhas_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa(ID int, IDDespesaDocumento int,
    IDPedidoDespesaLinha int, Descricao varchar, Valor numeric, EstadoValidacaoRececao varchar, RecececaoValidadaPor varchar,
    RecececaoValidadaEm timestamp, EstadoAutorizacaoPagamento varchar, AutorizacaoPagamentoPor varchar, AutorizacaoPagamentoEm timestamp,
    NotaEstado varchar, IDDespesa int, Ano int, EstadoControlo varchar, EstadoDespesa varchar, Confirmar int, IMOLocalizacao varchar,
    IMOEdificio varchar, IMOPiso varchar, IMOSala varchar, IMOMarca varchar, IMOModelo varchar, IMOObservacoes varchar,
    OUT UpdateDespesa int)
LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.USP_TB_DespesasDocumentosLinhas($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12);
    IF coalesce($18, '') <> '' THEN
        UPDATE verbas.TB_PedidosDespesaLinhas pl SET IMOLocalizacao = $18, IMOEdificio = $19, IMOPiso = $20, IMOSala = $21,
            IMOMarca = $22, IMOModelo = $23, IMOObservacoes = $24
        WHERE pl.ID = $3;
    END IF;
    IF EXISTS (SELECT 1 FROM verbas.VW_DespesasLinhas l
               WHERE l.Ano = $14 AND l.IDDespesa = $13
                 AND l.EstadoValidacaoRececao IS DISTINCT FROM $15 AND l.EstadoAutorizacaoPagamento IS DISTINCT FROM $15) THEN
        UpdateDespesa := -1;
    ELSIF coalesce($17, 0) = 0 THEN
        UpdateDespesa := 0;
    ELSE
        UPDATE verbas.TB_Despesas d SET Estado = $16, DataEstado = localtimestamp WHERE d.Ano = $14 AND d.ID = $13;
        UpdateDespesa := 1;
    END IF;
END $$;

CREATE FUNCTION verbas.USP_TB_DespesasDocumentosLinhas_ValidacaoEstadoDespesa(ID int, IDDespesaDocumento int, IDPedidoDespesaLinha int,
    Descricao varchar, Valor numeric, EstadoValidacaoRececao varchar, RecececaoValidadaPor varchar, RecececaoValidadaEm timestamp,
    EstadoAutorizacaoPagamento varchar, AutorizacaoPagamentoPor varchar, AutorizacaoPagamentoEm timestamp, NotaEstado varchar,
    IDDespesa int, Ano int, EstadoControlo varchar, EstadoDespesa varchar, Confirmar int)
RETURNS void LANGUAGE sql AS $$
    SELECT verbas.USP_TB_DespesasDocumentosLinhas_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa($1, $2, $3, $4, $5, $6, $7, $8, $9,
        $10, $11, $12, $13, $14, $15, $16, $17, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
$$;

-- Files of the documents
CREATE FUNCTION verbas.SSP_TB_DespesasDocumentosUploads_By_DDL(Tipo varchar, Ano int, IdDDL int)
RETURNS SETOF verbas.TB_DespesasDocumentosUploads LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_DespesasDocumentosUploads u
    WHERE u.Ano = $2 AND u.IDDespesaDocumentoLinha = $3 AND ($1 IS NULL OR $1 = '' OR u.Tipo = $1) ORDER BY u.ID
$$;

-- The files of an expense's documents as they are in the database (Operacao BD), with the
-- document-management type of their kind; no contents.
CREATE FUNCTION verbas.SSP_TB_DespesasDocumentosUploadsAndOp_ByIDDespesa(Ano int, IdDesp int)
RETURNS TABLE (ID int, Tipo varchar, Ano smallint, IDDespesaDocumento int, IDDespesaDocumentoLinha int, IDRegistoZalreVan varchar,
    IDDocumentoZalreVan varchar, NomeFicheiro varchar, File bytea, NomeFicheiro_Temporario varchar, Operacao varchar,
    TipoZalreVan varchar, DescricaoTipoDocumento varchar)
LANGUAGE sql STABLE AS $$
    SELECT u.ID, u.Tipo, u.Ano::smallint, u.IDDespesaDocumento, u.IDDespesaDocumentoLinha, u.IDRegistoZalreVan, u.IDDocumentoZalreVan,
           u.NomeFicheiro, NULL::bytea, NULL::varchar, 'BD'::varchar,
           (SELECT t.TipoZalreVan FROM verbas.TB_TiposDocumentos t WHERE t.Descricao = u.Tipo ORDER BY t.ID LIMIT 1), u.Tipo
    FROM verbas.TB_DespesasDocumentosUploads u
    JOIN verbas.TB_DespesasDocumentos dd ON dd.ID = u.IDDespesaDocumento
    WHERE dd.Ano = $1 AND dd.IDDespesa = $2
    ORDER BY u.ID
$$;

-- The ID given is not used: a new file takes the next one, returned.
CREATE FUNCTION verbas.ISP_TB_DespesasDocumentosUploads(Tipo varchar, Ano int, IDDespesaDocumento int, IDDespesaDocumentoLinha int,
    IDRegistoZalreVan varchar, IDDocumentoZalreVan varchar, NomeFicheiro varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_DespesasDocumentosUploads (Tipo, Ano, IDDespesaDocumento, IDDespesaDocumentoLinha, IDRegistoZalreVan,
        IDDocumentoZalreVan, NomeFicheiro)
    VALUES ($1, $2, $3, $4, $5, $6, $7) RETURNING TB_DespesasDocumentosUploads.ID
$$;

CREATE FUNCTION verbas.USP_TB_DespesasDocumentosUploads_AlteraIDDespesaDocumento(ID int, IDDespesaDocumento int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_DespesasDocumentosUploads u SET IDDespesaDocumento = $2 WHERE u.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_DespesasDocumentosUploads(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_DespesasDocumentosUploads u WHERE u.ID = $1 $$;

-- The documents attached to an expense's summary: its documents' files and its goods-received
-- proof.
CREATE FUNCTION verbas.SSP_GetResumosDespesaAnexos(Ano int, IDDespesa int)
RETURNS TABLE (TipoDocumento varchar, IDRegistoZalreVan varchar, IDDocumentoZalreVan varchar) LANGUAGE sql STABLE AS $$
    SELECT x.tipo, x.registo, x.documento FROM (
        SELECT 1 AS grupo, u.ID AS chave, u.Tipo AS tipo, u.IDRegistoZalreVan AS registo, u.IDDocumentoZalreVan AS documento
        FROM verbas.TB_DespesasDocumentosUploads u JOIN verbas.TB_DespesasDocumentos dd ON dd.ID = u.IDDespesaDocumento
        WHERE dd.Ano = $1 AND dd.IDDespesa = $2
        UNION ALL
        SELECT 2, d.ID, 'COMRECBENS', d.ZalreVanRegistoRececaoBensServ, d.ZalreVanDocumentoRececaoBensServ
        FROM verbas.TB_Despesas d WHERE d.Ano = $1 AND d.ID = $2 AND d.ZalreVanDocumentoRececaoBensServ IS NOT NULL) x
    WHERE coalesce(x.documento, '') <> ''
    ORDER BY x.grupo, x.chave
$$;

-- Fixed-asset details of lines, with the ERP's descriptions of where the assets go
CREATE VIEW verbas.VW_DespesasDocumentosLinhas_Imobilizado AS
SELECT i.ID, i.IDDespesaDocumentosLinhas, i.Quantidade, i.Valor, i.IMOLocalizacao, il.descricao AS IMOLocalizacaoDescricao,
       i.IMOEdificio, ie.descricao AS IMOEdificioDescricao, i.IMOPiso, ip.descricao AS IMOPisoDescricao, i.IMOSala,
       isl.descricao AS IMOSalaDescricao, i.IMOMarca, i.IMOModelo, i.IMOObservacoes
FROM verbas.TB_DespesasDocumentosLinhas_Imobilizado i
LEFT JOIN giaf.imo_localizacoes il ON il.codigo = i.IMOLocalizacao
LEFT JOIN giaf.imo_edificios ie ON ie.localizacao = i.IMOLocalizacao AND ie.codigo = i.IMOEdificio
LEFT JOIN giaf.imo_pisos ip ON ip.localizacao = i.IMOLocalizacao AND ip.edificio = i.IMOEdificio AND ip.codigo = i.IMOPiso
LEFT JOIN giaf.imo_salas isl ON isl.localizacao = i.IMOLocalizacao AND isl.edificio = i.IMOEdificio AND isl.piso = i.IMOPiso
                            AND isl.codigo = i.IMOSala;

CREATE FUNCTION verbas.SSP_TB_DespesasDocumentosLinhas_Imobilizado(idDocumentoDespesaLinha int)
RETURNS SETOF verbas.VW_DespesasDocumentosLinhas_Imobilizado LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_DespesasDocumentosLinhas_Imobilizado i WHERE i.IDDespesaDocumentosLinhas = $1 ORDER BY i.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_DespesasDocumentosLinhas_Imobilizado(ID int)
RETURNS SETOF verbas.VW_DespesasDocumentosLinhas_Imobilizado LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_DespesasDocumentosLinhas_Imobilizado i WHERE i.ID = $1
$$;

CREATE FUNCTION verbas.ISP_TB_DespesasDocumentosLinhas_Imobilizado(IDDespesaDocumentosLinhas int, Quantidade numeric, Valor numeric,
    IMOLocalizacao varchar, IMOEdificio varchar, IMOPiso varchar, IMOSala varchar, IMOMarca varchar, IMOModelo varchar,
    IMOObservacoes varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_DespesasDocumentosLinhas_Imobilizado (IDDespesaDocumentosLinhas, Quantidade, Valor, IMOLocalizacao, IMOEdificio,
        IMOPiso, IMOSala, IMOMarca, IMOModelo, IMOObservacoes)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10)
$$;

CREATE FUNCTION verbas.USP_TB_DespesasDocumentosLinhas_Imobilizado(ID int, IDDespesaDocumentosLinhas int, Quantidade numeric,
    Valor numeric, IMOLocalizacao varchar, IMOEdificio varchar, IMOPiso varchar, IMOSala varchar, IMOMarca varchar, IMOModelo varchar,
    IMOObservacoes varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_DespesasDocumentosLinhas_Imobilizado i SET IDDespesaDocumentosLinhas = $2, Quantidade = $3, Valor = $4,
        IMOLocalizacao = $5, IMOEdificio = $6, IMOPiso = $7, IMOSala = $8, IMOMarca = $9, IMOModelo = $10, IMOObservacoes = $11
    WHERE i.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_DespesasDocumentosLinhas_Imobilizado(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_DespesasDocumentosLinhas_Imobilizado i WHERE i.ID = $1 $$;

-- Suppliers' ratings: a supplier's average (to two places), how many ratings and their sum, and the
-- latest; none when it was never rated.
CREATE FUNCTION verbas.SSSP_TB_AvaliacaoFornecedores(CodigoFornecedor varchar)
RETURNS TABLE (CodigoFornecedor varchar, NomeFornecedor varchar, UltimaAvaliacaoEm timestamp, AvaliacaoAtual numeric,
    NumeroAvaliacoes int, TotalAvaliacoes int, UltimaAvaliacao int)
LANGUAGE sql STABLE AS $$
    SELECT a.CodigoFornecedor, (array_agg(a.NomeFornecedor ORDER BY a.AvaliadoEm DESC, a.ID DESC))[1], max(a.AvaliadoEm),
           round(avg(a.Avaliacao), 2), count(*)::int, sum(a.Avaliacao)::int,
           (array_agg(a.Avaliacao ORDER BY a.AvaliadoEm DESC, a.ID DESC))[1]
    FROM verbas.TB_AvaliacaoFornecedores a WHERE a.CodigoFornecedor = $1 GROUP BY a.CodigoFornecedor
$$;

CREATE FUNCTION verbas.ISP_TB_AvaliacaoFornecedores(IDDespesaDocumentoLinha int, CodigoFornecedor varchar, NomeFornecedor varchar,
    Avaliacao int, AvaliadoPorLogin varchar, AvaliadoPorNome varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_AvaliacaoFornecedores (IDDespesaDocumentoLinha, CodigoFornecedor, NomeFornecedor, Avaliacao, AvaliadoPorLogin,
        AvaliadoPorNome, AvaliadoEm)
    VALUES ($1, $2, $3, $4, $5, $6, localtimestamp)
$$;

-- The latest rating given on a line.
CREATE FUNCTION verbas.SSSP_TB_DespesasDocumentosLinhas_AvaliacaoFornecedor(IDDespesaDocumentoLinha int)
RETURNS TABLE (ID int, IDDespesaDocumentosLinhas int, Avaliacao int, AvaliadoPor varchar, AvaliadoPorNome varchar, AvaliadoEm timestamp)
LANGUAGE sql STABLE AS $$
    SELECT a.ID, a.IDDespesaDocumentoLinha, a.Avaliacao, a.AvaliadoPorLogin, a.AvaliadoPorNome, a.AvaliadoEm
    FROM verbas.TB_AvaliacaoFornecedores a WHERE a.IDDespesaDocumentoLinha = $1 ORDER BY a.AvaliadoEm DESC, a.ID DESC LIMIT 1
$$;

-- Bibliographic catalogue validation: the lines whose classifier asks for it, with their
-- validation (ID 0 and state NAO_VALIDADO while there is none, VALIDADO after).
CREATE VIEW verbas.VW_ValidacaoCatalogacaoBibliografica AS
SELECT dl.Descricao, pl.CentroResponsabilidade, coalesce(pl.CentroResponsabilidadeDescricao, c.Descricao) AS CentroResponsabilidadeDescricao,
       pl.Subcentro, coalesce(pl.SubcentroDescricao, s.Descricao) AS SubcentroDescricao,
       (pl.CentroResponsabilidade || '.' || pl.Subcentro)::varchar AS Dimensoes, dd.Ano, pl.IDPedidoDespesa AS IDCabimento,
       ('CAB.' || pl.Ano || '.' || pl.IDPedidoDespesa)::varchar AS Cabimento, dl.Valor AS ValorTotal, coalesce(v.ID, 0) AS ID,
       v.CatalogadoEm, v.CatalogadoPor, v.Observacoes, dd.Numero AS DocumentoFornecedor, dd.DataEmissao::timestamp AS DataDocumentoFornecedor,
       dl.ID AS IDDespesaDocumentoLinha, dd.ID AS IDDespesaDocumento, dl.IDPedidoDespesaLinha, pl.Quantidade, pl.PrecoUnitario AS ValorItem,
       v.ClassificacaoCodigo, cv.Descricao AS ClassificacaoDescricao, coalesce(v.InclusaoAcervoUM, false) AS InclusaoAcervoUM,
       dd.ZalreVanDocumento AS IDDocumentoZalreVan, dd.ZalreVanRegisto AS IDRegistoZalreVan,
       (CASE WHEN v.ID IS NULL THEN 'NAO_VALIDADO' ELSE 'VALIDADO' END)::varchar AS Estado, dd.IDDespesa
FROM verbas.TB_DespesasDocumentosLinhas dl
JOIN verbas.TB_DespesasDocumentos dd ON dd.ID = dl.IDDespesaDocumento
JOIN verbas.TB_PedidosDespesaLinhas pl ON pl.ID = dl.IDPedidoDespesaLinha
JOIN verbas.TB_ClassificadoresEconomicos ce ON ce.ClassificacaoEconomica = pl.CodigoClassificadorEconomico AND ce.ObrigaCatalogacaoBibliografica
LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = pl.CentroResponsabilidade
LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = pl.Subcentro
LEFT JOIN verbas.TB_ValidacaoCatalogacaoBibliografica v ON v.IDDespesaDocumentoLinha = dl.ID
LEFT JOIN verbas.TB_ClassificacaoValidacaoBibliografica cv ON cv.Codigo = v.ClassificacaoCodigo;

-- The lines of a year in a state (all when empty).
CREATE FUNCTION verbas.SSP_TB_ValidacaoCatalogacaoBibliografica(Ano int, Estado varchar)
RETURNS SETOF verbas.VW_ValidacaoCatalogacaoBibliografica LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_ValidacaoCatalogacaoBibliografica v
    WHERE v.Ano = $1 AND ($2 IS NULL OR $2 = '' OR v.Estado = $2) ORDER BY v.IDDespesa, v.IDDespesaDocumento, v.IDDespesaDocumentoLinha
$$;

-- The same, found by the line's text, the supplier document's number, CR, subcentre, expense and
-- request (each off when null, empty or not above 0).
CREATE FUNCTION verbas.SSP_TB_ValidacaoCatalogacaoBibliograficaPesquisa(Ano int, Estado varchar, Descricao varchar, Fatura varchar,
    CentroResp varchar, SubCentro varchar, Despesa int, Cabimento int)
RETURNS SETOF verbas.VW_ValidacaoCatalogacaoBibliografica LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.SSP_TB_ValidacaoCatalogacaoBibliografica($1, $2) v
    WHERE ($3 IS NULL OR $3 = '' OR v.Descricao ILIKE '%' || $3 || '%')
      AND ($4 IS NULL OR $4 = '' OR v.DocumentoFornecedor ILIKE '%' || $4 || '%')
      AND ($5 IS NULL OR $5 = '' OR v.CentroResponsabilidade = $5) AND ($6 IS NULL OR $6 = '' OR v.Subcentro = $6)
      AND ($7 IS NULL OR $7 <= 0 OR v.IDDespesa = $7) AND ($8 IS NULL OR $8 <= 0 OR v.IDCabimento = $8)
$$;

CREATE FUNCTION verbas.ISP_TB_ValidacaoCatalogacaoBibliografica(IDDespesaDocumentoLinha int, Observacoes varchar, CatalogadoEm timestamp,
    CatalogadoPor varchar, InclusaoAcervoUM boolean, ClassificacaoCodigo int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_ValidacaoCatalogacaoBibliografica (IDDespesaDocumentoLinha, Observacoes, CatalogadoEm, CatalogadoPor,
        InclusaoAcervoUM, ClassificacaoCodigo)
    VALUES ($1, $2, coalesce($3, localtimestamp), $4, coalesce($5, false), $6)
$$;

CREATE FUNCTION verbas.USP_TB_ValidacaoCatalogacaoBibliografica(ID int, Observacoes varchar, ClassificacaoCodigo int, InclusaoAcervoUM boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_ValidacaoCatalogacaoBibliografica v SET Observacoes = $2, ClassificacaoCodigo = $3, InclusaoAcervoUM = coalesce($4, false)
    WHERE v.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_ValidacaoCatalogacaoBibliografica_ByIDDESPLINHA(IDDESPLINHA int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_ValidacaoCatalogacaoBibliografica v WHERE v.IDDespesaDocumentoLinha = $1
$$;

-- The year's map per CR: the value of the validated lines by category (1 books, 2 periodicals,
-- 3 electronic resources) and whether they joined the collection, and their total.
CREATE FUNCTION verbas.SSP_TB_ValidacaoCatalogacaoBibliograficaMapaAnual(Ano int)
RETURNS TABLE (CentroResponsabilidade varchar, totalLivros_IncluidosAcervo numeric, totalLivros_NaoIncluidosAcervo numeric,
    totalRevistas_IncluidosAcervo numeric, totalRevistas_NaoIncluidosAcervo numeric, totalBDs_IncluidosAcervo numeric,
    totalBDs_NaoIncluidosAcervo numeric, Total numeric)
LANGUAGE sql STABLE AS $$
    SELECT v.CentroResponsabilidade,
           coalesce(sum(v.ValorTotal) FILTER (WHERE v.ClassificacaoCodigo = 1 AND v.InclusaoAcervoUM), 0),
           coalesce(sum(v.ValorTotal) FILTER (WHERE v.ClassificacaoCodigo = 1 AND NOT v.InclusaoAcervoUM), 0),
           coalesce(sum(v.ValorTotal) FILTER (WHERE v.ClassificacaoCodigo = 2 AND v.InclusaoAcervoUM), 0),
           coalesce(sum(v.ValorTotal) FILTER (WHERE v.ClassificacaoCodigo = 2 AND NOT v.InclusaoAcervoUM), 0),
           coalesce(sum(v.ValorTotal) FILTER (WHERE v.ClassificacaoCodigo = 3 AND v.InclusaoAcervoUM), 0),
           coalesce(sum(v.ValorTotal) FILTER (WHERE v.ClassificacaoCodigo = 3 AND NOT v.InclusaoAcervoUM), 0),
           sum(v.ValorTotal)
    FROM verbas.VW_ValidacaoCatalogacaoBibliografica v
    WHERE v.Ano = $1 AND v.Estado = 'VALIDADO'
    GROUP BY v.CentroResponsabilidade ORDER BY v.CentroResponsabilidade
$$;

-- ACD processes of requests, as the document management has them
CREATE FUNCTION verbas.SSSP_GetProcessoACDPedidosDespesa_ByIDPDSP(Ano int, IdPDSP int)
RETURNS TABLE (ID int, Ano int, IDProcesso varchar) LANGUAGE sql STABLE AS $$
    SELECT p.ID, p.Ano,
           (SELECT g.IDProcesso FROM acd.DadosGerais g
            WHERE g.AnoCAB = p.Ano AND g.IDCAB = p.ID AND NOT g.IsAditamento ORDER BY g.NumeradorCabecalho LIMIT 1)
    FROM verbas.TB_PedidosDespesa p WHERE p.Ano = $1 AND p.ID = $2
$$;

CREATE FUNCTION verbas.SSSP_GetProcessoDocUMACD(Ano int, IdPDSP int)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT p.IDProcesso FROM verbas.SSSP_GetProcessoACDPedidosDespesa_ByIDPDSP($1, $2) p
$$;

-- The requests an order note orders, with their ACD process.
CREATE FUNCTION verbas.SSP_GetProcessosACDPedidosDespesa_ByIDNE(Ano int, IDNE int)
RETURNS TABLE (ID int, Ano int, IDProcesso varchar) LANGUAGE sql STABLE AS $$
    SELECT p.* FROM verbas.TB_NotasEncomendaLinhas n, verbas.SSSP_GetProcessoACDPedidosDespesa_ByIDPDSP(n.Ano, n.IDPedidoDespesa) p
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2 ORDER BY p.ID
$$;

-- What a driver's ACD of a request has proven: the expense lines paying the request's lines
-- (credit notes subtract), when that ACD (its header's numerator) is a driver's; 0 otherwise.
CREATE FUNCTION verbas.ACD_GetValoresComprovadoMotoristas(ano int, idCab int, numeradorCabecalho int)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT sum(l.ValorContado) FROM verbas.VW_DespesasLinhas l
                     WHERE l.AnoPedidoDespesa = $1 AND l.IDPedidoDespesa = $2
                       AND EXISTS (SELECT 1 FROM acd.DadosGerais g
                                   WHERE g.AnoCAB = $1 AND g.IDCAB = $2 AND g.NumeradorCabecalho = $3 AND g.IsMotorista)), 0)
$$;

-- Reports of a year. Expenses with their order note, supplier, state, dimensions and totals.
CREATE FUNCTION verbas.SSP_ConsultasJalvoVan_ListagemDespesas(Ano int)
RETURNS TABLE (DESP varchar, Ano int, ID int, Data timestamp, NE varchar, NCompromisso varchar, FornecedorNIF varchar,
    FornecedorNome varchar, Estado varchar, DataEstado timestamp, ValorTotal numeric, ValorIVA numeric, Dimensoes varchar,
    Documentos varchar, EstadoValidacaoRececao varchar, EstadoAutorizacaoPagamento varchar, InseridoPor varchar)
LANGUAGE sql STABLE AS $$
    SELECT ('DESP.' || d.Ano || '.' || d.ID)::varchar, d.Ano, d.ID, d.Data,
           (CASE WHEN d.IDNotaEncomenda > 0 THEN 'NE.' || d.Ano || '.' || d.IDNotaEncomenda END)::varchar, d.NCompromisso,
           d.FornecedorNIF, d.FornecedorNome, d.Estado, d.DataEstado, d.ValorTotal, d.ValorIVA,
           (SELECT string_agg(DISTINCT l.Dimensao, '; ') FROM verbas.VW_DespesasLinhas l WHERE l.Ano = d.Ano AND l.IDDespesa = d.ID)::varchar,
           (SELECT string_agg(dd.Numero, '; ' ORDER BY dd.ID) FROM verbas.TB_DespesasDocumentos dd
            WHERE dd.Ano = d.Ano AND dd.IDDespesa = d.ID)::varchar,
           d.EstadoValidacaoRececao, d.EstadoAutorizacaoPagamento, d.InseridoPor
    FROM verbas.VW_Despesas_ComNCompromisso d WHERE d.Ano = $1 ORDER BY d.ID
$$;

-- Requests whose order-note proposal (PNE) was made and that no order note orders yet.
CREATE FUNCTION verbas.SSP_ConsultasJalvoVan_ListagemPNEsSemNEs(Ano int)
RETURNS TABLE (CAB varchar, Ano int, ID int, NumeroRequisicao varchar, Data date, Estado varchar, EstadoPedidoCompromisso varchar,
    DataPedidoCompromisso timestamp, PedidoCompromissoPor varchar, PedidoCompromissoValor numeric, Entidade varchar, Dimensoes varchar)
LANGUAGE sql STABLE AS $$
    SELECT ('CAB.' || p.Ano || '.' || p.ID)::varchar, p.Ano, p.ID, p.NumeroRequisicao, p.Data, p.Estado, p.EstadoPedidoCompromisso,
           p.DataPedidoCompromisso, p.PedidoCompromissoPor, p.PedidoCompromissoValor, p.Entidade,
           (SELECT string_agg(DISTINCT l.CentroResponsabilidade || '.' || l.Subcentro, '; ') FROM verbas.TB_PedidosDespesaLinhas l
            WHERE l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID)::varchar
    FROM verbas.TB_PedidosDespesa p
    WHERE p.Ano = $1 AND p.EstadoPedidoCompromisso IS NOT NULL AND p.Estado NOT IN ('ENCERRADO', 'ANULADO')
      AND NOT EXISTS (SELECT 1 FROM verbas.TB_NotasEncomendaLinhas n WHERE n.Ano = p.Ano AND n.IDPedidoDespesa = p.ID)
    ORDER BY p.ID
$$;

-- Requests submitted (to the DFP or to the unit's ceiling) and not authorised yet.
CREATE FUNCTION verbas.SSP_ConsultasJalvoVan_CabimentosSubmetidos(Ano int)
RETURNS TABLE (CAB varchar, Ano int, ID int, NumeroRequisicao varchar, Data date, Estado varchar, DataEstado timestamp,
    ValorTotal numeric, Entidade varchar, InseridoPor varchar, Dimensoes varchar)
LANGUAGE sql STABLE AS $$
    SELECT ('CAB.' || p.Ano || '.' || p.ID)::varchar, p.Ano, p.ID, p.NumeroRequisicao, p.Data, p.Estado, p.DataEstado, p.ValorTotal,
           p.Entidade, c.InseridoPor,
           (SELECT string_agg(DISTINCT l.CentroResponsabilidade || '.' || l.Subcentro, '; ') FROM verbas.TB_PedidosDespesaLinhas l
            WHERE l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID)::varchar
    FROM verbas.TB_PedidosDespesa p
    LEFT JOIN verbas.VW_PedidosDespesaCriacao c ON c.Ano = p.Ano AND c.IDPedidoDespesa = p.ID
    WHERE p.Ano = $1 AND p.Estado IN ('SUBMETIDO_DFP', 'EM_AUTORIZACAO_DFP', 'SUBMETIDO_UOEISERV')
    ORDER BY p.ID
$$;

-- Order notes with their expenses: how many, their total and what of the note is left.
CREATE FUNCTION verbas.SSP_ConsultasJalvoVan_DespesasParaNEs(Ano int)
RETURNS TABLE (NE varchar, Ano int, ID int, NumeroNotaEncomenda varchar, NumeroCompromisso varchar, FornecedorNome varchar,
    ValorNE numeric, NumeroDespesas int, ValorDespesas numeric, ValorPorDespesar numeric)
LANGUAGE sql STABLE AS $$
    SELECT ('NE.' || n.Ano || '.' || n.ID)::varchar, n.Ano, n.ID, n.NumeroNotaEncomenda, n.NumeroCompromisso, n.FornecedorNome,
           n.ValorTotal, count(d.ID)::int, coalesce(sum(d.ValorTotal), 0), n.ValorTotal - coalesce(sum(d.ValorTotal), 0)
    FROM verbas.TB_NotasEncomenda n
    LEFT JOIN verbas.TB_Despesas d ON d.Ano = n.Ano AND d.IDNotaEncomenda = n.ID
    WHERE n.Ano = $1
    GROUP BY n.Ano, n.ID ORDER BY n.ID
$$;

-- A project's statement, for the subcentres of a CR (one when given): two result sets, as two
-- cursors - the lines of the supplier documents, supplier by supplier (credit notes subtract), and
-- the expense of each subcentre year by year with its accumulated total.
CREATE FUNCTION verbas.SSP_Dashboard_ExtratoProjeto(CentroResponsabilidade varchar, Subcentro varchar)
RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE
    documentos refcursor;
    acumulado refcursor;
BEGIN
    OPEN documentos FOR
        SELECT d.FornecedorNIF, d.FornecedorNome, l.Dimensao, ('DESP.' || l.Ano || '.' || l.IDDespesa)::varchar AS DESP, l.Numero AS Documento,
               (CASE WHEN l.Natureza = 'C' THEN 'Fatura' ELSE 'Nota de Crédito' END)::varchar AS TipoDocumento, l.DataEmissao,
               l.Descricao, l.ValorContado AS Valor, d.Estado
        FROM verbas.VW_DespesasLinhas l JOIN verbas.TB_Despesas d ON d.Ano = l.Ano AND d.ID = l.IDDespesa
        WHERE l.CentroResponsabilidade = $1 AND ($2 IS NULL OR $2 = '' OR l.Subcentro = $2)
        ORDER BY d.FornecedorNome, d.FornecedorNIF, l.DataEmissao, l.IDDespesaDocumento, l.ID;
    RETURN NEXT documentos;
    OPEN acumulado FOR
        SELECT x.Dimensao, x.Ano, x.Despesa, sum(x.Despesa) OVER (PARTITION BY x.Dimensao ORDER BY x.Ano) AS DespesaAcumulada
        FROM (SELECT l.Dimensao, l.Ano, sum(l.ValorContado) AS Despesa FROM verbas.VW_DespesasLinhas l
              WHERE l.CentroResponsabilidade = $1 AND ($2 IS NULL OR $2 = '' OR l.Subcentro = $2)
              GROUP BY l.Dimensao, l.Ano) x
        ORDER BY x.Dimensao, x.Ano;
    RETURN NEXT acumulado;
END $$;

-- Seed. CR91 (Centro de Documentação: operating subcentre FUN91, project PRJ91) is managed by
-- resp.dsp; despesas.dsp may spend on FUN91. The ERP's classifier of books asks for a bibliographic
-- catalogue. Requests of 2091 made by despesas.dsp, their order note issued: 2091/1 (paper, 123, on
-- FUN91) and 2091/2 (a dictionary, 60, on FUN91 and the books' classifier; a scanner, a fixed
-- asset to be placed in room 1.01, 615, on PRJ91), ordered by note 2091/1. The note's expense
-- 2091/40000 (a year's numbers run past 32767), processed, pays 2091/2 with one invoice whose
-- lines' reception is pending; despesas.dsp made it.
INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao) VALUES ('CR91', 'Centro de Documentação');
INSERT INTO verbas.TB_Subcentros VALUES ('FUN91', 'Funcionamento', 'FUN'), ('PRJ91', 'Projeto Arquivo Digital', 'PRJ');
INSERT INTO verbas.TB_Dimensoes (CentroResponsabilidade, Subcentro) VALUES ('CR91', 'FUN91'), ('CR91', 'PRJ91');
INSERT INTO verbas.TB_Dimensoes_Responsaveis VALUES ('CR91', 'FUN91', 'resp.dsp', false), ('CR91', 'PRJ91', 'resp.dsp', false);
INSERT INTO verbas.TB_Utilizadores VALUES ('despesas.dsp', 'Gestor de Despesas', NULL, NULL, NULL),
    ('resp.dsp', 'Responsável do Centro de Documentação', NULL, NULL, NULL);
INSERT INTO verbas.TB_PermissoesDimensoes VALUES ('despesas.dsp', 'CR91', 'FUN91', true, false, false, NULL, NULL);
INSERT INTO verbas.TB_ClassificadoresEconomicos VALUES ('02.01.18', 'Livros e documentação técnica', NULL, false, false, false, true, true);

INSERT INTO verbas.TB_PedidosDespesa (Ano, ID, NumeroRequisicao, Data, Estado, DataEstado, ValorTotal, ProcedimentoCodigo, Entidade,
    OrigemPDSP) VALUES
    (2091, 1, 'REQ 2091/1', '2091-03-01', 'NOTA_ENCOMENDA_EMITIDA', '2091-03-08', 123, 'AD', 'Papelaria Central, Lda.', 'VERBAS'),
    (2091, 2, 'REQ 2091/2', '2091-03-02', 'NOTA_ENCOMENDA_EMITIDA', '2091-03-09', 675, 'AD', 'Papelaria Central, Lda.', 'VERBAS');

INSERT INTO verbas.TB_PedidosDespesaLinhas (Ano, IDPedidoDespesa, CentroResponsabilidade, Subcentro, CodigoClassificadorEconomico,
    Quantidade, PrecoUnitario, PrecoLiquido, TaxaIVA, ValorIVA, Total, Descricao, MapaCIBE, IMOLocalizacao, IMOEdificio, IMOPiso, IMOSala,
    Estado, AutorizadaEm, AutorizadaPor) VALUES
    (2091, 1, 'CR91', 'FUN91', '02.01.21', 10, 10, 100, 23, 23, 123, 'Resmas de papel', false, NULL, NULL, NULL, NULL,
     'AUTORIZADA', '2091-03-05', 'resp.dsp'),
    (2091, 2, 'CR91', 'FUN91', '02.01.18', 1, 60, 60, 0, 0, 60, 'Dicionário de latim', false, NULL, NULL, NULL, NULL,
     'AUTORIZADA', '2091-03-06', 'resp.dsp'),
    (2091, 2, 'CR91', 'PRJ91', '07.01.10', 1, 500, 500, 23, 115, 615, 'Digitalizador', true, 'GUA', 'E01', 'P1', '1.01',
     'AUTORIZADA', '2091-03-06', 'resp.dsp');

INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login) VALUES
    (2091, 1, 'CAB', 1, 'EMITIDO', 'Criação de Pedido de Despesa', '2091-03-01', 'despesas.dsp'),
    (2091, 2, 'CAB', 2, 'EMITIDO', 'Criação de Pedido de Despesa', '2091-03-02', 'despesas.dsp'),
    (2091, 2, 'DESP', 40000, 'PROCESSADO', 'Criação de Despesa', '2091-05-03', 'despesas.dsp');

INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorCodigo, FornecedorNIF, FornecedorNome, NumeroNotaEncomenda,
    NumeroCompromisso, ValorTotal) VALUES
    (2091, 1, '2091-03-09', '10001', '503504564', 'Papelaria Central, Lda.', 'NE 91/1', 'CMP 91/1', 675);
INSERT INTO verbas.TB_NotasEncomendaLinhas VALUES (2091, 1, 2);

INSERT INTO verbas.TB_Despesas (Ano, ID, IDNotaEncomenda, Data, CodigoFornecedor, FornecedorNIF, FornecedorNome, Estado, ValorTotal,
    ValorIVA, DataEstado, OrigemPDSP) VALUES
    (2091, 40000, 1, '2091-05-03', '10001', '503504564', 'Papelaria Central, Lda.', 'PROCESSADO', 675, 115, '2091-05-10', 'VERBAS');
INSERT INTO verbas.TB_DespesasDocumentos (Ano, IDDespesa, Numero, DataEmissao, DataVencimento, Valor, Natureza) VALUES
    (2091, 40000, 'FT 91/40', '2091-05-02', '2091-06-01', 675, 'C');
INSERT INTO verbas.TB_DespesasDocumentosLinhas (IDDespesaDocumento, IDPedidoDespesaLinha, Descricao, Valor, EstadoValidacaoRececao)
SELECT d.ID, l.ID, l.Descricao, l.Total, 'PENDENTE' FROM verbas.TB_DespesasDocumentos d
JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = d.Ano AND l.IDPedidoDespesa = 2
WHERE d.Ano = 2091 AND d.IDDespesa = 40000 ORDER BY l.ID;
