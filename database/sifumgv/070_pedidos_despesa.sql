-- Expense requests (pedidos de despesa, PDSP or CAB) beyond what 040 holds: their suppliers,
-- history and stamps, the award limits they are checked against, their purchase-order proposal
-- (PNE) stage and line authorisation tracks, and the expense processes (a request with its order
-- notes, expenses and attachments) - DSPedidosDespesa, DSPedidosDespesaLinha,
-- DSPedidosDespesaFornecedor, DSPedidosDespesaHistorico, DSPedidosDespesaCarimbo,
-- DSProcessoDespesa, DSProcessoDespesaAnexos. The requests and their lines are the tables of 040.
-- The order notes (NE), the PNE header and the expenses' header are defined here with the columns
-- of their BE classes, as far as these routines read them (the routines of DSNotasEncomenda,
-- DSPedidosDespesa_PNE and DSDespesa, in 090 and 100, use them further). Each SQL Server procedure
-- is a function of the same name and parameter order; its OUTPUT parameters are INOUT parameters,
-- returned in the function's row.

-- Suppliers of a request, in the order they were given
CREATE TABLE verbas.TB_PedidosDespesaFornecedores (
    Ano int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    FornecedorCodigoFornecedor varchar(20),
    NIFFornecedor varchar(20),
    FornecedorMorada varchar(300),
    FornecedorNome varchar(200),
    FornecedorLocalidade varchar(100),
    FornecedorCodigoPostal varchar(20),
    FornecedorPais varchar(100),
    FornecedorTelefone varchar(30),
    FornecedorFax varchar(30),
    FornecedorEMail varchar(200),
    FornecedorHttp varchar(200),
    FornecedorAreaGeografica varchar(10),
    Ordem int NOT NULL,
    PRIMARY KEY (Ano, IDPedidoDespesa, Ordem),
    FOREIGN KEY (Ano, IDPedidoDespesa) REFERENCES verbas.TB_PedidosDespesa
);

-- What happened to a request: its own states (TipoDocumento CAB, IDDocumento the request) and those
-- of the documents made from it (NE order notes, DESP expenses), who and when.
CREATE TABLE verbas.TB_PedidosDespesaHistorico (
    ID serial PRIMARY KEY,
    Ano int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    TipoDocumento varchar(10) NOT NULL,
    IDDocumento int NOT NULL,
    Estado varchar(50),
    MotivoEstado text,
    Data timestamp NOT NULL,
    Login varchar(100),
    FOREIGN KEY (Ano, IDPedidoDespesa) REFERENCES verbas.TB_PedidosDespesa
);

-- Stamps put on a request, each from a template (020) filled in as XML; they go with the request.
CREATE TABLE verbas.TB_PedidosDespesaCarimbos (
    ID serial PRIMARY KEY,
    AnoPedidoDespesa int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    IDTemplateCarimbo int NOT NULL REFERENCES verbas.TB_TemplatesCarimbos,
    InformacaoCarimboXML text,
    FOREIGN KEY (AnoPedidoDespesa, IDPedidoDespesa) REFERENCES verbas.TB_PedidosDespesa ON DELETE CASCADE
);

-- The purchase-order proposal (PNE) of a request: the supplier chosen, whether it is national, the
-- e-mail the order note goes to, and its totals.
CREATE TABLE verbas.TB_PedidosDespesa_PNE (
    ID serial PRIMARY KEY,
    AnoPedidoDespesa int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    FornecedorCodigoFornecedor varchar(20),
    FornecedorNIF varchar(20),
    FornecedorMorada varchar(300),
    FornecedorNome varchar(200),
    FornecedorLocalidade varchar(100),
    FornecedorCodigoPostal varchar(20),
    FornecedorPais varchar(100),
    FornecedorTelefone varchar(30),
    FornecedorFax varchar(30),
    FornecedorEMail varchar(200),
    FornecedorHttp varchar(200),
    FornecedorAreaGeografica varchar(10),
    FornecedorNacional varchar(1),
    TotalSemIVA numeric(18,2) NOT NULL DEFAULT 0,
    TotalComIVA numeric(18,2) NOT NULL DEFAULT 0,
    EmailAUsar varchar(500),
    NotaDevolucaoDFP text,
    FOREIGN KEY (AnoPedidoDespesa, IDPedidoDespesa) REFERENCES verbas.TB_PedidosDespesa
);

-- Order notes (NE) of a year, with the documents of the note in the document management
-- (ID_ZALREVAN_NE1 its record, ID_ZALREVAN_NE2 its document), and the requests each one orders.
CREATE TABLE verbas.TB_NotasEncomenda (
    Ano int NOT NULL,
    ID int NOT NULL,
    Data timestamp NOT NULL,
    FornecedorCodigo varchar(20),
    FornecedorNIF varchar(20),
    FornecedorNome varchar(200),
    FornecedorMorada varchar(300),
    FornecedorLocalidade varchar(100),
    FornecedorCodigoPostal varchar(20),
    FornecedorPais varchar(100),
    NumeroNotaEncomenda varchar(50),
    DataNotaEncomenda timestamp,
    NumeroCompromisso varchar(50),
    DataCompromisso timestamp,
    NumeroCabimento varchar(50),
    DataCabimento timestamp,
    DataPrevistaEntrega varchar(100),
    LocalEntregaFatura varchar(500),
    ContatoFinanceiro varchar(500),
    ValorTotal numeric(18,2) NOT NULL DEFAULT 0,
    Utilizador varchar(100),
    Email_Enviado boolean NOT NULL DEFAULT false,
    Email_EnviadoPorLogin varchar(100),
    Email_EnviadoPorNome varchar(200),
    Email_EnviadoPara varchar(1000),
    Email_EnviadoEm timestamp,
    Disponibilizada boolean,
    ID_ZALREVAN_NE1 varchar(40),
    ID_ZALREVAN_NE2 varchar(40),
    Email_Envio varchar(1000),
    FornecedorNacional varchar(1),
    PRIMARY KEY (Ano, ID)
);

CREATE TABLE verbas.TB_NotasEncomendaLinhas (
    Ano int NOT NULL,
    IDNotaEncomenda int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    PRIMARY KEY (Ano, IDNotaEncomenda, IDPedidoDespesa),
    FOREIGN KEY (Ano, IDNotaEncomenda) REFERENCES verbas.TB_NotasEncomenda,
    FOREIGN KEY (Ano, IDPedidoDespesa) REFERENCES verbas.TB_PedidosDespesa
);

-- Expenses (DESP) of a year: the supplier's documents that pay request lines are
-- verbas.TB_DespesasDocumentos (040, by Ano and IDDespesa); the summary and the goods-received
-- proof are documents in the document management.
CREATE TABLE verbas.TB_Despesas (
    Ano int NOT NULL,
    ID int NOT NULL,
    IDNotaEncomenda int NOT NULL DEFAULT 0,
    NumeroRequisicao varchar(50),
    Data timestamp NOT NULL,
    CodigoFornecedor varchar(20),
    FornecedorNIF varchar(20),
    FornecedorMorada varchar(300),
    FornecedorNome varchar(200),
    FornecedorLocalidade varchar(100),
    FornecedorCodigoPostal varchar(20),
    FornecedorPais varchar(100),
    FornecedorTelefone varchar(30),
    FornecedorFax varchar(30),
    FornecedorEMail varchar(200),
    FornecedorHttp varchar(200),
    Estado varchar(50) NOT NULL,
    ValorTotal numeric(18,2) NOT NULL DEFAULT 0,
    ValorIVA numeric(18,2) NOT NULL DEFAULT 0,
    NotaUtilizador text,
    Entidade varchar(200),
    DescricaoLegislacao varchar(500),
    DataEstado timestamp NOT NULL,
    ZalreVanRegistoResumoDesp varchar(40),
    ZalreVanDocumentoResumoDesp varchar(40),
    ZalreVanRegistoRececaoBensServ varchar(40),
    ZalreVanDocumentoRececaoBensServ varchar(40),
    EstadoACD varchar(50),
    OrigemPDSP varchar(20),
    BIGeradoEM timestamp,
    PRIMARY KEY (Ano, ID)
);

-- ERP: the legal award limit per CPV (direct awards to one supplier), and the awards the ERP has
-- already made to a supplier (by NIF) per CPV in a year.
CREATE TABLE giaf.limites_adjudicacao (
    cpv varchar(12) PRIMARY KEY REFERENCES giaf.cpv,
    valor_limite numeric(15,2) NOT NULL
);

CREATE TABLE giaf.adjudicacoes (
    id serial PRIMARY KEY,
    ano int NOT NULL,
    nif varchar(20) NOT NULL,
    cpv varchar(12) NOT NULL REFERENCES giaf.cpv,
    documento varchar(50),
    valor numeric(15,2) NOT NULL
);

-- A login's name: as a user of the application, else as the directory has it.
CREATE FUNCTION verbas.FN_NomeUtilizador(Login varchar)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT u.Nome FROM verbas.TB_Utilizadores u WHERE upper(u.Login) = upper($1)),
                    (SELECT g.nome FROM giaf.pessoas g WHERE upper(g.login) = upper($1)))
$$;

-- Who made each request, and when: the first row of its history.
CREATE VIEW verbas.VW_PedidosDespesaCriacao AS
SELECT DISTINCT ON (h.Ano, h.IDPedidoDespesa) h.Ano, h.IDPedidoDespesa, h.Login AS InseridoPor, h.Data AS InseridoEm
FROM verbas.TB_PedidosDespesaHistorico h ORDER BY h.Ano, h.IDPedidoDespesa, h.ID;

-- The expenses whose supplier documents pay a request's lines.
CREATE VIEW verbas.VW_PedidosDespesa_Despesas AS
SELECT DISTINCT pl.Ano AS AnoPedidoDespesa, pl.IDPedidoDespesa, d.Ano AS AnoDespesa, d.IDDespesa
FROM verbas.TB_DespesasDocumentos d
JOIN verbas.TB_DespesasDocumentosLinhas dl ON dl.IDDespesaDocumento = d.ID
JOIN verbas.TB_PedidosDespesaLinhas pl ON pl.ID = dl.IDPedidoDespesaLinha;

-- Whether a login may see a request: the profiles that administer or account for the budget see
-- them all; anyone else those they made or that have a line on a dimension they may spend on or
-- manage.
CREATE FUNCTION verbas.FN_PedidoDespesaAcessivel(Login varchar, Ano int, ID int)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM verbas.TB_UtilizadoresPerfis u
                   WHERE upper(u.Login) = upper($1) AND u.PerfilID IN ('AdministradorGestaoVerbas', 'OperadorContabilidade'))
        OR EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesaCriacao c
                   WHERE c.Ano = $2 AND c.IDPedidoDespesa = $3 AND upper(c.InseridoPor) = upper($1))
        OR EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l
                   WHERE l.Ano = $2 AND l.IDPedidoDespesa = $3
                     AND (EXISTS (SELECT 1 FROM verbas.TB_PermissoesDimensoes p
                                  WHERE upper(p.Login) = upper($1) AND p.Despesa
                                    AND p.CentroResponsabilidade = l.CentroResponsabilidade AND p.Subcentro = l.Subcentro)
                          OR EXISTS (SELECT 1 FROM verbas.TB_Dimensoes_Responsaveis r
                                     WHERE upper(r.Login) = upper($1)
                                       AND r.CentroResponsabilidade = l.CentroResponsabilidade AND r.Subcentro = l.Subcentro)))
$$;

-- Requests
CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa(id int, ano int)
RETURNS SETOF verbas.TB_PedidosDespesa LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesa p WHERE p.ID = $1 AND p.Ano = $2
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa_ByIdLinha(IDPedidoDespesaLinha int, ano int)
RETURNS SETOF verbas.TB_PedidosDespesa LANGUAGE sql STABLE AS $$
    SELECT p.* FROM verbas.TB_PedidosDespesa p
    JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID
    WHERE l.ID = $1 AND p.Ano = $2
$$;

-- A new request takes the next number of its year. The named form is what the program calls; the
-- positional form (ID second, an output) is the older one.
CREATE FUNCTION verbas.ISP_TB_PedidosDespesa(Ano int, NumeroRequisicao varchar, Data date, Estado varchar, DataEstado timestamp,
    ValorTotal numeric, ProcedimentoCodigo varchar, ProcedimentoDescricao varchar, TipoContractoCodigo varchar,
    TipoContractoDescricao varchar, Fundamento varchar, Entidade varchar, ProcedimentoLegislacao varchar, OrigemPDSP varchar,
    EncerradoManualmente boolean, Centralizado boolean, EstadoPedidoCompromisso varchar, DataPedidoCompromisso timestamp,
    PedidoCompromissoPor varchar, PedidoCompromissoValor numeric, LocalEntrega varchar, ContatoBensServicos varchar,
    AnoCABOriginal int, IDCABOriginal int, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesa (Ano, ID, NumeroRequisicao, Data, Estado, DataEstado, ValorTotal, ProcedimentoCodigo,
        ProcedimentoDescricao, TipoContractoCodigo, TipoContractoDescricao, Fundamento, Entidade, ProcedimentoLegislacao, OrigemPDSP,
        EncerradoManualmente, Centralizado, EstadoPedidoCompromisso, DataPedidoCompromisso, PedidoCompromissoPor,
        PedidoCompromissoValor, LocalEntrega, ContatoBensServicos, AnoCABOriginal, IDCABOriginal)
    VALUES ($1, (SELECT coalesce(max(p.ID), 0) + 1 FROM verbas.TB_PedidosDespesa p WHERE p.Ano = $1), $2, $3, $4, $5, $6, $7, $8,
        $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23, $24)
    RETURNING TB_PedidosDespesa.ID
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesa(Ano int, INOUT ID int, NumeroRequisicao varchar, Data date, Estado varchar,
    DataEstado timestamp, ValorTotal numeric, ProcedimentoCodigo varchar, ProcedimentoDescricao varchar,
    TipoContractoCodigo varchar, TipoContractoDescricao varchar, Fundamento varchar, Entidade varchar,
    ProcedimentoLegislacao varchar, OrigemPDSP varchar, EncerradoManualmente boolean, Centralizado boolean,
    EstadoPedidoCompromisso varchar, DataPedidoCompromisso timestamp, PedidoCompromissoPor varchar,
    PedidoCompromissoValor numeric, LocalEntrega varchar, ContatoBensServicos varchar)
LANGUAGE sql AS $$
    SELECT verbas.ISP_TB_PedidosDespesa($1, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20,
        $21, $22, $23, NULL::int, NULL::int, NULL::int)
$$;

-- Changes the header, but for the PNE note and the request it was carried over from.
CREATE FUNCTION verbas.USP_TB_PedidosDespesa(Ano int, ID int, NumeroRequisicao varchar, Data date, Estado varchar,
    DataEstado timestamp, ValorTotal numeric, ProcedimentoCodigo varchar, ProcedimentoDescricao varchar,
    TipoContractoCodigo varchar, TipoContractoDescricao varchar, Fundamento varchar, Entidade varchar,
    ProcedimentoLegislacao varchar, OrigemPDSP varchar, EncerradoManualmente boolean, Centralizado boolean,
    EstadoPedidoCompromisso varchar, DataPedidoCompromisso timestamp, PedidoCompromissoPor varchar,
    PedidoCompromissoValor numeric, LocalEntrega varchar, ContatoBensServicos varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa p SET NumeroRequisicao = $3, Data = $4, Estado = $5, DataEstado = $6, ValorTotal = $7,
        ProcedimentoCodigo = $8, ProcedimentoDescricao = $9, TipoContractoCodigo = $10, TipoContractoDescricao = $11,
        Fundamento = $12, Entidade = $13, ProcedimentoLegislacao = $14, OrigemPDSP = $15, EncerradoManualmente = $16,
        Centralizado = $17, EstadoPedidoCompromisso = $18, DataPedidoCompromisso = $19, PedidoCompromissoPor = $20,
        PedidoCompromissoValor = $21, LocalEntrega = $22, ContatoBensServicos = $23
    WHERE p.Ano = $1 AND p.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesa_Estado(ano int, idPedidoDespesa int, estado varchar, encerradoManualmente boolean)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa p SET Estado = $3, DataEstado = localtimestamp, EncerradoManualmente = $4
    WHERE p.Ano = $1 AND p.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaDadosCompromisso(Ano int, ID int, EstadoPedidoCompromisso varchar,
    DataPedidoCompromisso timestamp, PedidoCompromissoPor varchar, PedidoCompromissoValor numeric)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa p SET EstadoPedidoCompromisso = $3, DataPedidoCompromisso = $4, PedidoCompromissoPor = $5,
        PedidoCompromissoValor = $6
    WHERE p.Ano = $1 AND p.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesa_NotaPNE(ano int, idPD int, NotaPNE text)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa p SET NotasPNE = $3 WHERE p.Ano = $1 AND p.ID = $2
$$;

-- The supplier the PNE goes to (with whether it is national and the e-mail to use) and the note.
CREATE FUNCTION verbas.USP_TB_PedidosDespesa_FornecedorENotaPNE(ano int, idPD int, FornecedorCodigoFornecedor varchar,
    NIFFornecedor varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar,
    FornecedorCodigoPostal varchar, FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar,
    FornecedorEMail varchar, FornecedorHttp varchar, FornecedorAreaGeografica varchar, fornEhNacional varchar,
    emailAUsar varchar, NotaPNE text)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesa_PNE e SET FornecedorCodigoFornecedor = $3, FornecedorNIF = $4, FornecedorMorada = $5,
        FornecedorNome = $6, FornecedorLocalidade = $7, FornecedorCodigoPostal = $8, FornecedorPais = $9, FornecedorTelefone = $10,
        FornecedorFax = $11, FornecedorEMail = $12, FornecedorHttp = $13, FornecedorAreaGeografica = $14, FornecedorNacional = $15,
        EmailAUsar = $16
    WHERE e.AnoPedidoDespesa = $1 AND e.IDPedidoDespesa = $2;
    UPDATE verbas.TB_PedidosDespesa p SET NotasPNE = $17 WHERE p.Ano = $1 AND p.ID = $2;
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesa(Ano int, Id int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosDespesa p WHERE p.Ano = $1 AND p.ID = $2 $$;

-- The year's requests whose PNE is in a state, among whose suppliers is the one given.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_ByEstadoPedidoCompromisso_Fornecedor(ano int, EstadoPedidoCompromisso varchar,
    CodFornecedor varchar)
RETURNS SETOF verbas.TB_PedidosDespesa LANGUAGE sql STABLE AS $$
    SELECT p.* FROM verbas.TB_PedidosDespesa p
    WHERE p.Ano = $1 AND p.EstadoPedidoCompromisso = $2
      AND EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaFornecedores f
                  WHERE f.Ano = p.Ano AND f.IDPedidoDespesa = p.ID AND f.FornecedorCodigoFornecedor = $3)
    ORDER BY p.ID
$$;

-- The requests an order note orders.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_LinhasNE(ano int, idNE int)
RETURNS SETOF verbas.TB_PedidosDespesa LANGUAGE sql STABLE AS $$
    SELECT p.* FROM verbas.TB_PedidosDespesa p
    JOIN verbas.TB_NotasEncomendaLinhas n ON n.Ano = p.Ano AND n.IDPedidoDespesa = p.ID
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2 ORDER BY p.ID
$$;

-- The requests an expense pays, with who made each (and when), who asked for its PNE, and who
-- authorised it at the DFP, when the ERP took its commitment (cabimento).
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_ByIDDespComInfoCriacao(ano int, idDesp int)
RETURNS TABLE (Ano int, ID int, NumeroRequisicao varchar, Data date, Estado varchar, DataEstado timestamp, ValorTotal numeric,
    ProcedimentoCodigo varchar, ProcedimentoDescricao varchar, TipoContractoCodigo varchar, TipoContractoDescricao varchar,
    Fundamento varchar, Entidade varchar, ProcedimentoLegislacao varchar, OrigemPDSP varchar, EncerradoManualmente boolean,
    Centralizado boolean, EstadoPedidoCompromisso varchar, DataPedidoCompromisso timestamp, PedidoCompromissoPor varchar,
    PedidoCompromissoValor numeric, LocalEntrega varchar, ContatoBensServicos varchar, NotasPNE text, AnoCABOriginal smallint,
    IDCABOriginal int, InseridoPor varchar, InseridoPorNome varchar, InseridoEm timestamp, PedidoCompromissoPorNome varchar,
    CabGIAF_Data timestamp, CabGIAF_Login varchar, CabGIAF_Nome varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.*, c.InseridoPor, verbas.FN_NomeUtilizador(c.InseridoPor), c.InseridoEm, verbas.FN_NomeUtilizador(p.PedidoCompromissoPor),
           g.Data, g.Login, verbas.FN_NomeUtilizador(g.Login)
    FROM verbas.SSP_TB_PedidosDespesa_ByIDDesp($1, $2) p
    LEFT JOIN verbas.VW_PedidosDespesaCriacao c ON c.Ano = p.Ano AND c.IDPedidoDespesa = p.ID
    LEFT JOIN LATERAL (SELECT h.Data, h.Login FROM verbas.TB_PedidosDespesaHistorico h
                       WHERE h.Ano = p.Ano AND h.IDPedidoDespesa = p.ID AND h.TipoDocumento = 'CAB' AND h.Estado = 'AUTORIZADO_DFP'
                       ORDER BY h.ID DESC LIMIT 1) g ON true
    ORDER BY p.Ano, p.ID
$$;

-- Where and to whom goods are delivered, as in the login's latest request that says so; one row
-- always (nulls when it made none).
CREATE FUNCTION verbas.SSSP_TB_PedidosDespesa_SugereDadosEntrega(Login varchar)
RETURNS TABLE (Morada varchar, Contato varchar) LANGUAGE sql STABLE AS $$
    SELECT u.LocalEntrega, u.ContatoBensServicos FROM (SELECT 1) x
    LEFT JOIN LATERAL (SELECT p.LocalEntrega, p.ContatoBensServicos FROM verbas.TB_PedidosDespesa p
                       JOIN verbas.VW_PedidosDespesaCriacao c ON c.Ano = p.Ano AND c.IDPedidoDespesa = p.ID
                       WHERE upper(c.InseridoPor) = upper($1) AND coalesce(p.LocalEntrega, '') <> ''
                       ORDER BY c.InseridoEm DESC LIMIT 1) u ON true
$$;

-- What is awarded to a supplier (by NIF) on a CPV in a year against the CPV's legal limit: by the
-- ERP, and by the requests the ERP does not hold yet (no order note issued, not closed or
-- cancelled), leaving out the request being edited. No row when the CPV has no limit.
CREATE FUNCTION verbas.SSSP_GetValoresAdjudicados_FornecedorCPV(ano int, NIFFornecedor varchar, CPV varchar,
    idPedidoDespesaANaoConsiderar int)
RETURNS TABLE (ValorLimite numeric, TotalProcessadoGIAF numeric, TotalPorProcessarGV numeric) LANGUAGE sql STABLE AS $$
    SELECT l.valor_limite,
           coalesce((SELECT sum(a.valor) FROM giaf.adjudicacoes a WHERE a.ano = $1 AND a.nif = $2 AND a.cpv = $3), 0),
           coalesce((SELECT sum(pl.PrecoLiquido) FROM verbas.TB_PedidosDespesaLinhas pl
                     JOIN verbas.TB_PedidosDespesa p ON p.Ano = pl.Ano AND p.ID = pl.IDPedidoDespesa
                     WHERE p.Ano = $1 AND pl.CPV = $3 AND p.ID <> $4
                       AND p.Estado NOT IN ('NOTA_ENCOMENDA_EMITIDA', 'NOTA_ENCOMENDA_ANULADA', 'ENCERRADO', 'ANULADO')
                       AND EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaFornecedores f
                                   WHERE f.Ano = p.Ano AND f.IDPedidoDespesa = p.ID AND f.NIFFornecedor = $2)), 0)
    FROM giaf.limites_adjudicacao l WHERE l.cpv = $3
$$;

-- Revalidates a request after its expenses changed: with an order note issued and every line paid
-- in full by the invoices (Natureza C, as DSDespesaDocumentoLinha counts them) of expenses that
-- are paid, it closes by itself; closed by itself and no longer so paid,
-- it goes back to the order note stage. Each change is written in its history.
CREATE FUNCTION verbas.USP_TB_PedidosDespesa_ValidaEstadoDespesas(idPD int, ano int, login varchar)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
    pedido record;
    pago boolean;
    novo varchar;
BEGIN
    SELECT p.Estado, p.EncerradoManualmente INTO pedido FROM verbas.TB_PedidosDespesa p WHERE p.Ano = $2 AND p.ID = $1;
    pago := EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = $2 AND l.IDPedidoDespesa = $1)
        AND NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l
                        WHERE l.Ano = $2 AND l.IDPedidoDespesa = $1
                          AND l.Total > (SELECT coalesce(sum(dl.Valor), 0) FROM verbas.TB_DespesasDocumentosLinhas dl
                                         JOIN verbas.TB_DespesasDocumentos dd ON dd.ID = dl.IDDespesaDocumento
                                         JOIN verbas.TB_Despesas d ON d.Ano = dd.Ano AND d.ID = dd.IDDespesa
                                         WHERE dl.IDPedidoDespesaLinha = l.ID AND dd.Natureza = 'C' AND d.Estado = 'PAGO'));
    IF pago AND pedido.Estado = 'NOTA_ENCOMENDA_EMITIDA' THEN
        novo := 'ENCERRADO';
    ELSIF NOT pago AND pedido.Estado = 'ENCERRADO' AND NOT pedido.EncerradoManualmente THEN
        novo := 'NOTA_ENCOMENDA_EMITIDA';
    ELSE
        RETURN;
    END IF;
    PERFORM verbas.USP_TB_PedidosDespesa_Estado($2, $1, novo, false);
    INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login)
    VALUES ($2, $1, 'CAB', $1, novo, CASE novo WHEN 'ENCERRADO' THEN 'Encerramento Automático do Pedido de Despesa'
                                              ELSE 'Reabertura do Pedido de Despesa' END, localtimestamp, $3);
END $$;

-- Whether an ACD request may have its order note: it has ACD data, none of it closed.
CREATE FUNCTION acd.verbas_PodeEmitirNE(Ano int, IDCAB int)
RETURNS TABLE (PodeEmitirNE boolean) LANGUAGE sql STABLE AS $$
    SELECT bool_and(NOT g.IsEncerrado) FROM acd.DadosGerais g WHERE g.AnoCAB = $1 AND g.IDCAB = $2 HAVING count(*) > 0
$$;

-- Request lines (those of a request, and one by id, are in 040)
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaLinhas()
RETURNS SETOF verbas.TB_PedidosDespesaLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaLinhas l ORDER BY l.Ano, l.IDPedidoDespesa, l.ID
$$;

-- The lines of the requests an order note orders.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaLinhasPorIDNotaEncomenda(ano int, idNE int)
RETURNS SETOF verbas.TB_PedidosDespesaLinhas LANGUAGE sql STABLE AS $$
    SELECT l.* FROM verbas.TB_PedidosDespesaLinhas l
    JOIN verbas.TB_NotasEncomendaLinhas n ON n.Ano = l.Ano AND n.IDPedidoDespesa = l.IDPedidoDespesa
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $2 ORDER BY l.IDPedidoDespesa, l.ID
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesaLinhas(Ano int, IDPedidoDespesa int, CentroResponsabilidade varchar,
    CentroResponsabilidadeDescricao varchar, Subcentro varchar, SubcentroDescricao varchar, TipoDespesa varchar,
    TipoDespesaDescricao varchar, CPV varchar, Quantidade numeric, PrecoUnitario numeric, PrecoLiquido numeric, TaxaIVA numeric,
    ValorIVA numeric, Total numeric, Descricao varchar, MapaCIBE boolean, Classe varchar, TipoBem varchar, Bem varchar,
    DescricaoBem varchar, CodigoCIBE varchar, IMOLocalizacao varchar, IMOEdificio varchar, IMOPiso varchar, IMOSala varchar,
    CodigoClassificadorEconomico varchar, DescricaoClassificadorEconomico varchar, RubricaEntidadeFinanciadora varchar,
    DescricaoRubricaEntidadeFinanciadora varchar, ContaProjeto varchar, Estado varchar, AutorizadaEm date, AutorizadaPor varchar,
    EstadoUO varchar, AutorizadaEmUO date, AutorizadaPorUO varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaLinhas (Ano, IDPedidoDespesa, CentroResponsabilidade, CentroResponsabilidadeDescricao,
        Subcentro, SubcentroDescricao, TipoDespesa, TipoDespesaDescricao, CPV, Quantidade, PrecoUnitario, PrecoLiquido, TaxaIVA,
        ValorIVA, Total, Descricao, MapaCIBE, Classe, TipoBem, Bem, DescricaoBem, CodigoCIBE, IMOLocalizacao, IMOEdificio, IMOPiso,
        IMOSala, CodigoClassificadorEconomico, DescricaoClassificadorEconomico, RubricaEntidadeFinanciadora,
        DescricaoRubricaEntidadeFinanciadora, ContaProjeto, Estado, AutorizadaEm, AutorizadaPor, EstadoUO, AutorizadaEmUO,
        AutorizadaPorUO)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23, $24, $25,
        $26, $27, $28, $29, $30, $31, $32, $33, $34, $35, $36, $37)
    RETURNING TB_PedidosDespesaLinhas.ID
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas(ID int, Ano int, IDPedidoDespesa int, CentroResponsabilidade varchar,
    CentroResponsabilidadeDescricao varchar, Subcentro varchar, SubcentroDescricao varchar, TipoDespesa varchar,
    TipoDespesaDescricao varchar, CPV varchar, Quantidade numeric, PrecoUnitario numeric, PrecoLiquido numeric, TaxaIVA numeric,
    ValorIVA numeric, Total numeric, Descricao varchar, MapaCIBE boolean, Classe varchar, TipoBem varchar, Bem varchar,
    DescricaoBem varchar, CodigoCIBE varchar, IMOLocalizacao varchar, IMOEdificio varchar, IMOPiso varchar, IMOSala varchar,
    CodigoClassificadorEconomico varchar, DescricaoClassificadorEconomico varchar, RubricaEntidadeFinanciadora varchar,
    DescricaoRubricaEntidadeFinanciadora varchar, ContaProjeto varchar, Estado varchar, AutorizadaEm timestamp,
    AutorizadaPor varchar, EstadoUO varchar, AutorizadaEmUO timestamp, AutorizadaPorUO varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas l SET Ano = $2, IDPedidoDespesa = $3, CentroResponsabilidade = $4,
        CentroResponsabilidadeDescricao = $5, Subcentro = $6, SubcentroDescricao = $7, TipoDespesa = $8, TipoDespesaDescricao = $9,
        CPV = $10, Quantidade = $11, PrecoUnitario = $12, PrecoLiquido = $13, TaxaIVA = $14, ValorIVA = $15, Total = $16,
        Descricao = $17, MapaCIBE = $18, Classe = $19, TipoBem = $20, Bem = $21, DescricaoBem = $22, CodigoCIBE = $23,
        IMOLocalizacao = $24, IMOEdificio = $25, IMOPiso = $26, IMOSala = $27, CodigoClassificadorEconomico = $28,
        DescricaoClassificadorEconomico = $29, RubricaEntidadeFinanciadora = $30, DescricaoRubricaEntidadeFinanciadora = $31,
        ContaProjeto = $32, Estado = $33, AutorizadaEm = $34, AutorizadaPor = $35, EstadoUO = $36, AutorizadaEmUO = $37,
        AutorizadaPorUO = $38
    WHERE l.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaLinhas(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosDespesaLinhas l WHERE l.ID = $1 $$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaLinhas_ByIDPedidoDespesa(ano int, IDPedidoDespesa int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = $1 AND l.IDPedidoDespesa = $2
$$;

-- The two authorisation tracks of a line once its PNE is asked for: by the dimension's manager
-- (Estado) and by the unit (EstadoUO). Authorised is the value given last; when every line of the
-- request is authorised on both tracks the PNE is authorised (the unit's track sets the state it
-- is given). The commitment track's acronym is not kept.
CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_EstadoPedidoCompromisso(ID int, Ano int, IDPedidoDespesa int, Estado varchar,
    AutorizadaEm timestamp, AutorizadaPor varchar, acronimo varchar, EstadoAutorizada varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas l SET Estado = $4, AutorizadaEm = $5, AutorizadaPor = $6
    WHERE l.ID = $1 AND l.Ano = $2 AND l.IDPedidoDespesa = $3;
    UPDATE verbas.TB_PedidosDespesa p SET EstadoPedidoCompromisso = 'AUTORIZADO'
    WHERE p.Ano = $2 AND p.ID = $3
      AND NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = $2 AND l.IDPedidoDespesa = $3
                      AND (l.Estado IS DISTINCT FROM $8 OR l.EstadoUO IS DISTINCT FROM $8));
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_EstadoUO(ID int, Ano int, IDPedidoDespesa int, EstadoUO varchar,
    AutorizadaEmUO timestamp, AutorizadaPorUO varchar, estadoCompromisso varchar, EstadoAutorizada varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas l SET EstadoUO = $4, AutorizadaEmUO = $5, AutorizadaPorUO = $6
    WHERE l.ID = $1 AND l.Ano = $2 AND l.IDPedidoDespesa = $3;
    UPDATE verbas.TB_PedidosDespesa p SET EstadoPedidoCompromisso = $7
    WHERE p.Ano = $2 AND p.ID = $3
      AND NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = $2 AND l.IDPedidoDespesa = $3
                      AND (l.Estado IS DISTINCT FROM $8 OR l.EstadoUO IS DISTINCT FROM $8));
$$;

-- A line's CPV, economic classifier (with its funder budget line and project account) and funder
-- budget line, changed after the request was made.
CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_AlterarCPV(IdLinha int, CPV varchar, AnoCAB int, IDCAB int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas l SET CPV = $2 WHERE l.ID = $1 AND l.Ano = $3 AND l.IDPedidoDespesa = $4
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_AlterarCE(IdLinha int, CE varchar, CE_Desc varchar, REF varchar,
    REF_Desc varchar, AnoCAB int, IDCAB int, ContaProjeto varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas l SET CodigoClassificadorEconomico = $2, DescricaoClassificadorEconomico = $3,
        RubricaEntidadeFinanciadora = $4, DescricaoRubricaEntidadeFinanciadora = $5, ContaProjeto = $8
    WHERE l.ID = $1 AND l.Ano = $6 AND l.IDPedidoDespesa = $7
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaLinhas_AlterarREF(IdLinha int, REF varchar, REF_Desc varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaLinhas l SET RubricaEntidadeFinanciadora = $2, DescricaoRubricaEntidadeFinanciadora = $3
    WHERE l.ID = $1
$$;

-- Lines with where their fixed asset is placed, by the ERP's names.
CREATE VIEW verbas.VW_PedidosDespesaLinhas_DadosIMO AS
SELECT l.*, e.descricao AS DescGEdificio, lo.descricao AS DescGLocalizacao, pi.descricao AS DescGPiso, s.descricao AS DescGSala
FROM verbas.TB_PedidosDespesaLinhas l
LEFT JOIN giaf.imo_localizacoes lo ON lo.codigo = l.IMOLocalizacao
LEFT JOIN giaf.imo_edificios e ON e.localizacao = l.IMOLocalizacao AND e.codigo = l.IMOEdificio
LEFT JOIN giaf.imo_pisos pi ON pi.localizacao = l.IMOLocalizacao AND pi.edificio = l.IMOEdificio AND pi.codigo = l.IMOPiso
LEFT JOIN giaf.imo_salas s ON s.localizacao = l.IMOLocalizacao AND s.edificio = l.IMOEdificio AND s.piso = l.IMOPiso AND s.codigo = l.IMOSala;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaLinhas_DadosIMO(ID int)
RETURNS SETOF verbas.VW_PedidosDespesaLinhas_DadosIMO LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.VW_PedidosDespesaLinhas_DadosIMO v WHERE v.ID = $1
$$;

-- Suppliers of requests
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaFornecedores(Ano int, IDPedidoDespesa int)
RETURNS SETOF verbas.TB_PedidosDespesaFornecedores LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaFornecedores f WHERE f.Ano = $1 AND f.IDPedidoDespesa = $2 ORDER BY f.Ordem
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaFornecedores(ano int, idPD int, codForn varchar)
RETURNS SETOF verbas.TB_PedidosDespesaFornecedores LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaFornecedores f
    WHERE f.Ano = $1 AND f.IDPedidoDespesa = $2 AND f.FornecedorCodigoFornecedor = $3 ORDER BY f.Ordem
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesaFornecedores(Ano int, IDPedidoDespesa int, FornecedorCodigoFornecedor varchar,
    NIFFornecedor varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar,
    FornecedorCodigoPostal varchar, FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar,
    FornecedorEMail varchar, FornecedorHttp varchar, FornecedorAreaGeografica varchar, Ordem int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaFornecedores VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15)
$$;

-- Changes the data of one of the request's suppliers (by its code).
CREATE FUNCTION verbas.USP_TB_PedidosDespesaFornecedores(Ano int, IDPedidoDespesa int, FornecedorCodigoFornecedor varchar,
    NIFFornecedor varchar, FornecedorMorada varchar, FornecedorNome varchar, FornecedorLocalidade varchar,
    FornecedorCodigoPostal varchar, FornecedorPais varchar, FornecedorTelefone varchar, FornecedorFax varchar,
    FornecedorEMail varchar, FornecedorHttp varchar, FornecedorAreaGeografica varchar, Ordem int)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaFornecedores f SET NIFFornecedor = $4, FornecedorMorada = $5, FornecedorNome = $6,
        FornecedorLocalidade = $7, FornecedorCodigoPostal = $8, FornecedorPais = $9, FornecedorTelefone = $10, FornecedorFax = $11,
        FornecedorEMail = $12, FornecedorHttp = $13, FornecedorAreaGeografica = $14, Ordem = $15
    WHERE f.Ano = $1 AND f.IDPedidoDespesa = $2 AND f.FornecedorCodigoFornecedor = $3
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaFornecedores(Ano int, idPD int, codForn varchar, nifForn varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PedidosDespesaFornecedores f
    WHERE f.Ano = $1 AND f.IDPedidoDespesa = $2 AND f.FornecedorCodigoFornecedor IS NOT DISTINCT FROM $3
      AND f.NIFFornecedor IS NOT DISTINCT FROM $4
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaFornecedores_ByIDPedidoDespesa(Ano int, idPD int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PedidosDespesaFornecedores f WHERE f.Ano = $1 AND f.IDPedidoDespesa = $2
$$;

-- The suppliers of the year's requests whose PNE is in a state.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaFornecedores_ByEstadoPedidoCompromisso(ano int, EstadoPedidoCompromisso varchar)
RETURNS SETOF verbas.TB_PedidosDespesaFornecedores LANGUAGE sql STABLE AS $$
    SELECT f.* FROM verbas.TB_PedidosDespesaFornecedores f
    JOIN verbas.TB_PedidosDespesa p ON p.Ano = f.Ano AND p.ID = f.IDPedidoDespesa
    WHERE p.Ano = $1 AND p.EstadoPedidoCompromisso = $2 ORDER BY f.IDPedidoDespesa, f.Ordem
$$;

-- The suppliers of the year's requests whose PNE is pending, of an origin, asked for by a worker,
-- before a date (each filter off when null or empty).
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaFornecedores_PNE(ano int, origem varchar, trabalhador varchar, dataAnteriorA timestamp)
RETURNS SETOF verbas.TB_PedidosDespesaFornecedores LANGUAGE sql STABLE AS $$
    SELECT f.* FROM verbas.TB_PedidosDespesaFornecedores f
    JOIN verbas.TB_PedidosDespesa p ON p.Ano = f.Ano AND p.ID = f.IDPedidoDespesa
    WHERE p.Ano = $1 AND p.EstadoPedidoCompromisso = 'PENDENTE'
      AND ($2 IS NULL OR $2 = '' OR p.OrigemPDSP = $2) AND ($3 IS NULL OR $3 = '' OR upper(p.PedidoCompromissoPor) = upper($3))
      AND ($4 IS NULL OR p.DataPedidoCompromisso < $4)
    ORDER BY f.IDPedidoDespesa, f.Ordem
$$;

-- History of requests
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaHistorico()
RETURNS SETOF verbas.TB_PedidosDespesaHistorico LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaHistorico h ORDER BY h.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaHistorico(ID int)
RETURNS SETOF verbas.TB_PedidosDespesaHistorico LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaHistorico h WHERE h.ID = $1
$$;

CREATE FUNCTION verbas.SSP_TB_PedidosDespesaHistorico_ByIDPedidoDespesa(Ano int, IDPedidoDespesa int)
RETURNS SETOF verbas.TB_PedidosDespesaHistorico LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaHistorico h WHERE h.Ano = $1 AND h.IDPedidoDespesa = $2 ORDER BY h.ID
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesaHistorico(Ano int, IDPedidoDespesa int, TipoDocumento varchar, IDDocumento int,
    Estado varchar, MotivoEstado text, Data timestamp, Login varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8) RETURNING TB_PedidosDespesaHistorico.ID
$$;

-- One history row for each request an order note orders (the request given is not used).
CREATE FUNCTION verbas.ISP_TB_PedidosDespesaHistorico_NEVariasPDSP(Ano int, IDPedidoDespesa int, TipoDocumento varchar,
    IDDocumento int, Estado varchar, MotivoEstado text, Data timestamp, Login varchar, ID int)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login)
    SELECT n.Ano, n.IDPedidoDespesa, $3, $4, $5, $6, $7, $8 FROM verbas.TB_NotasEncomendaLinhas n
    WHERE n.Ano = $1 AND n.IDNotaEncomenda = $4 ORDER BY n.IDPedidoDespesa
$$;

-- One history row (DESP, now) for each request whose lines an expense's supplier document pays.
CREATE FUNCTION verbas.ISP_TB_PedidosDespesaHistorico_DespesaDocumento_VariasPDSP(Ano int, IDDespesaDocumento int, Estado varchar,
    MotivoEstado text, Login varchar)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login)
    SELECT DISTINCT pl.Ano, pl.IDPedidoDespesa, 'DESP', d.IDDespesa, $3, $4, localtimestamp, $5
    FROM verbas.TB_DespesasDocumentos d
    JOIN verbas.TB_DespesasDocumentosLinhas dl ON dl.IDDespesaDocumento = d.ID
    JOIN verbas.TB_PedidosDespesaLinhas pl ON pl.ID = dl.IDPedidoDespesaLinha
    WHERE d.Ano = $1 AND d.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaHistorico(ID int, Ano int, IDPedidoDespesa int, TipoDocumento varchar, IDDocumento int,
    Estado varchar, MotivoEstado text, Data timestamp, Login varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaHistorico h SET Ano = $2, IDPedidoDespesa = $3, TipoDocumento = $4, IDDocumento = $5,
        Estado = $6, MotivoEstado = $7, Data = $8, Login = $9
    WHERE h.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaHistorico(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosDespesaHistorico h WHERE h.ID = $1 $$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaHistorico_ByIDPedidoDespesa(ano int, IDPedidoDespesa int)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_PedidosDespesaHistorico h WHERE h.Ano = $1 AND h.IDPedidoDespesa = $2
$$;

-- The documents a request's history names (CAB.2024.1, NE.2024.3, DESP.2024.7).
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaHistorico_Documentos(ano int, idPedidoDespesa int)
RETURNS TABLE (TipoDocumento varchar, IDDocumento int, DocText varchar) LANGUAGE sql STABLE AS $$
    SELECT h.TipoDocumento, h.IDDocumento, (h.TipoDocumento || '.' || h.Ano || '.' || h.IDDocumento)::varchar
    FROM verbas.TB_PedidosDespesaHistorico h WHERE h.Ano = $1 AND h.IDPedidoDespesa = $2
    GROUP BY h.TipoDocumento, h.IDDocumento, h.Ano ORDER BY min(h.ID)
$$;

-- A request's history, of one kind of document and one document when given, with the names of
-- who did each step.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaHistorico_Listagem(ano int, idPedidoDespesa int, tipoDoc varchar, idDocumento int)
RETURNS TABLE (ID int, Ano int, IDPedidoDespesa int, TipoDocumento varchar, IDDocumento int, Estado varchar, MotivoEstado text,
    Data timestamp, Login varchar, Nome varchar)
LANGUAGE sql STABLE AS $$
    SELECT h.*, verbas.FN_NomeUtilizador(h.Login) FROM verbas.TB_PedidosDespesaHistorico h
    WHERE h.Ano = $1 AND h.IDPedidoDespesa = $2 AND ($3 IS NULL OR $3 = '' OR h.TipoDocumento = $3)
      AND ($4 IS NULL OR h.IDDocumento = $4)
    ORDER BY h.Data, h.ID
$$;

-- The latest step of a document into a state.
CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaHistorico_ByDocumento(Ano int, TipoDocumento varchar, IDDocumento varchar, Estado varchar)
RETURNS TABLE (ID int, Ano int, IDPedidoDespesa int, TipoDocumento varchar, IDDocumento int, Estado varchar, MotivoEstado text,
    Data timestamp, Login varchar, Nome varchar)
LANGUAGE sql STABLE AS $$
    SELECT h.*, verbas.FN_NomeUtilizador(h.Login) FROM verbas.TB_PedidosDespesaHistorico h
    WHERE h.Ano = $1 AND h.TipoDocumento = $2 AND h.IDDocumento::text = $3 AND h.Estado = $4
    ORDER BY h.Data DESC, h.ID DESC LIMIT 1
$$;

-- Stamps of requests, with their template
CREATE FUNCTION verbas.SSP_TB_PedidosDespesaCarimbos_ByPedidoDespesa(AnoPedidoDespesa int, IDPedidoDespesa int)
RETURNS TABLE (ID int, AnoPedidoDespesa int, IDPedidoDespesa int, IDTemplateCarimbo int, InformacaoCarimboXML text,
    DescricaoCarimbo varchar, CarimboURL varchar, CamposXML text)
LANGUAGE sql STABLE AS $$
    SELECT c.*, t.Descricao, t.CarimboURL, t.CamposXML FROM verbas.TB_PedidosDespesaCarimbos c
    JOIN verbas.TB_TemplatesCarimbos t ON t.IDTemplate = c.IDTemplateCarimbo
    WHERE c.AnoPedidoDespesa = $1 AND c.IDPedidoDespesa = $2 ORDER BY c.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaCarimbos(ID int)
RETURNS TABLE (ID int, AnoPedidoDespesa int, IDPedidoDespesa int, IDTemplateCarimbo int, InformacaoCarimboXML text,
    DescricaoCarimbo varchar, CarimboURL varchar, CamposXML text)
LANGUAGE sql STABLE AS $$
    SELECT c.*, t.Descricao, t.CarimboURL, t.CamposXML FROM verbas.TB_PedidosDespesaCarimbos c
    JOIN verbas.TB_TemplatesCarimbos t ON t.IDTemplate = c.IDTemplateCarimbo
    WHERE c.ID = $1
$$;

CREATE FUNCTION verbas.ISP_TB_PedidosDespesaCarimbos(AnoPedidoDespesa int, IDPedidoDespesa int, IDTemplateCarimbo int,
    InformacaoCarimboXML text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosDespesaCarimbos (AnoPedidoDespesa, IDPedidoDespesa, IDTemplateCarimbo, InformacaoCarimboXML)
    VALUES ($1, $2, $3, $4)
$$;

CREATE FUNCTION verbas.USP_TB_PedidosDespesaCarimbos(id int, InformacaoCarimboXML text)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosDespesaCarimbos c SET InformacaoCarimboXML = $2 WHERE c.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosDespesaCarimbos(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosDespesaCarimbos c WHERE c.ID = $1 $$;

-- The expenses that pay a request (DSDespesa).
CREATE FUNCTION verbas.SSP_TB_Despesas_ByIDPDSP(Ano int, IDPedidoDespesa int)
RETURNS SETOF verbas.TB_Despesas LANGUAGE sql STABLE AS $$
    SELECT d.* FROM verbas.TB_Despesas d
    JOIN verbas.VW_PedidosDespesa_Despesas v ON v.AnoDespesa = d.Ano AND v.IDDespesa = d.ID
    WHERE v.AnoPedidoDespesa = $1 AND v.IDPedidoDespesa = $2 ORDER BY d.Ano, d.ID
$$;

-- Expense processes: each request with each order note that orders it (or none); Ano/ID the
-- request; the supplier of the note, else the request's first; the origin by its description;
-- budget changes allowed until an expense of the request is processed.
CREATE VIEW verbas.VW_ProcessosDespesa AS
SELECT p.Ano, p.ID, (p.Ano || '/' || p.ID)::varchar AS IDPDSP, p.NumeroRequisicao AS RefPDSP, p.Data::timestamp AS DataPDSP,
       p.ValorTotal AS ValorPDSP, p.Estado AS EstadoPDSP, p.EncerradoManualmente,
       coalesce(ne.FornecedorNome, f.FornecedorNome, p.Entidade) AS FornecedorNome, (ne.Ano || '/' || ne.ID)::varchar AS IDNE,
       ne.NumeroCompromisso AS CompromissoNE, ne.NumeroNotaEncomenda AS NumeroEncomenda, ne.Data AS DataNE, ne.ValorTotal AS ValorNE,
       p.Centralizado, p.EstadoPedidoCompromisso, ne.ID AS IDNotaEncomenda,
       (CASE p.OrigemPDSP WHEN 'ACD_PI' THEN 'Ajudas de Custo e Deslocação - Pagamento Imediato'
                          WHEN 'ACD_PP' THEN 'Ajudas de Custo e Deslocação - Pagamento Programado'
                          WHEN 'ACD_PN' THEN 'Ajudas de Custo e Deslocação - Pagamento Normal'
                          ELSE 'Gestão de Verbas' END)::varchar AS DescricaoOrigem,
       NOT EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesa_Despesas v
                   JOIN verbas.TB_Despesas d ON d.Ano = v.AnoDespesa AND d.ID = v.IDDespesa
                   WHERE v.AnoPedidoDespesa = p.Ano AND v.IDPedidoDespesa = p.ID
                     AND d.Estado IN ('PROCESSADO', 'EM_PAGAMENTO', 'PAGO', 'RELACIONADO')) AS PermiteAlterarVerbas,
       coalesce(ne.Disponibilizada, false) AS NEDisponibilizada, p.AnoCABOriginal, p.IDCABOriginal,
       coalesce(ne.Email_Enviado, false) AS Email_Enviado, ne.Email_EnviadoEm, ne.Email_EnviadoPara, ne.Email_EnviadoPorLogin,
       ne.Email_EnviadoPorNome
FROM verbas.TB_PedidosDespesa p
LEFT JOIN verbas.TB_PedidosDespesaFornecedores f ON f.Ano = p.Ano AND f.IDPedidoDespesa = p.ID AND f.Ordem = 1
LEFT JOIN verbas.TB_NotasEncomendaLinhas nl ON nl.Ano = p.Ano AND nl.IDPedidoDespesa = p.ID
LEFT JOIN verbas.TB_NotasEncomenda ne ON ne.Ano = nl.Ano AND ne.ID = nl.IDNotaEncomenda;

-- The processes of a year a login may see, filtered by who made the request, the request, the
-- note's commitment number, an expense, the supplier (name or NIF, of the note or the request),
-- the request's state, CR, subcentre and line text, and the ACD process (its id or year/number):
-- each filter off when null, empty or not above 0. Closed and cancelled requests only when asked;
-- with MostarApenasCabimentosComDespesas above 0 only requests with expenses.
CREATE FUNCTION verbas.SSP_GetProcessosDespesaV3(Ano int, Login varchar, EmitidoPor varchar, IDProcesso int, Compromisso varchar,
    IDDespesa int, Fornecedor varchar, FiltroEstadoProcesso varchar, CentroResponsabilidade varchar, Subcentro varchar,
    DescricaoLinhaCabimento varchar, MostrarTambemEncerrados boolean, MostarApenasCabimentosComDespesas int, ReferenciaACD varchar)
RETURNS SETOF verbas.VW_ProcessosDespesa LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_ProcessosDespesa v
    WHERE v.Ano = $1 AND verbas.FN_PedidoDespesaAcessivel($2, v.Ano, v.ID)
      AND ($3 IS NULL OR $3 = '' OR EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesaCriacao c
                                            WHERE c.Ano = v.Ano AND c.IDPedidoDespesa = v.ID AND upper(c.InseridoPor) = upper($3)))
      AND ($4 IS NULL OR $4 <= 0 OR v.ID = $4)
      AND ($5 IS NULL OR $5 = '' OR v.CompromissoNE ILIKE '%' || $5 || '%')
      AND ($6 IS NULL OR $6 <= 0 OR EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesa_Despesas d
                                            WHERE d.AnoPedidoDespesa = v.Ano AND d.IDPedidoDespesa = v.ID AND d.IDDespesa = $6))
      AND ($7 IS NULL OR $7 = '' OR v.FornecedorNome ILIKE '%' || $7 || '%'
           OR EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaFornecedores f WHERE f.Ano = v.Ano AND f.IDPedidoDespesa = v.ID
                      AND (f.FornecedorNome ILIKE '%' || $7 || '%' OR f.NIFFornecedor LIKE $7 || '%')))
      AND ($8 IS NULL OR $8 = '' OR v.EstadoPDSP = $8)
      AND ($9 IS NULL OR $9 = '' OR EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l
                                            WHERE l.Ano = v.Ano AND l.IDPedidoDespesa = v.ID AND l.CentroResponsabilidade = $9))
      AND ($10 IS NULL OR $10 = '' OR EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l
                                              WHERE l.Ano = v.Ano AND l.IDPedidoDespesa = v.ID AND l.Subcentro = $10))
      AND ($11 IS NULL OR $11 = '' OR EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesaLinhas l
                                              WHERE l.Ano = v.Ano AND l.IDPedidoDespesa = v.ID AND l.Descricao ILIKE '%' || $11 || '%'))
      AND ($12 OR v.EstadoPDSP NOT IN ('ENCERRADO', 'ANULADO'))
      AND ($13 IS NULL OR $13 <= 0 OR EXISTS (SELECT 1 FROM verbas.VW_PedidosDespesa_Despesas d
                                              WHERE d.AnoPedidoDespesa = v.Ano AND d.IDPedidoDespesa = v.ID))
      AND ($14 IS NULL OR $14 = '' OR EXISTS (SELECT 1 FROM acd.DadosGerais g WHERE g.AnoCAB = v.Ano AND g.IDCAB = v.ID
                                              AND (g.IDProcesso = $14 OR g.AnoACD || '/' || g.NumeradorACD = $14)))
    ORDER BY v.Ano, v.ID, v.IDNotaEncomenda
$$;

CREATE FUNCTION verbas.SSSP_GetProcessosDespesa(Ano int, IDProcesso int)
RETURNS SETOF verbas.VW_ProcessosDespesa LANGUAGE sql STABLE AS $$
    SELECT v.* FROM verbas.VW_ProcessosDespesa v WHERE v.Ano = $1 AND v.ID = $2 ORDER BY v.IDNotaEncomenda
$$;

-- The year's requests a login may see that are still open at the year's end (not closed or
-- cancelled) and not carried over yet into a request of the next year; filtro is found in what
-- filtroTipo names: CAB the request (year/number or requisition), FORN its suppliers, DIM its
-- dimensions (CR.SC); any other type (or none) in any of them.
CREATE FUNCTION verbas.SSP_GetProcessosDespesa_PassagemAno(ano int, login varchar, filtroTipo varchar, filtro varchar)
RETURNS TABLE (Ano int, ID int, IDPDSP varchar, RefPDSP varchar, DataPDSP date, EstadoPDSP varchar, ValorPDSP numeric,
    FornecedorNome varchar, Dimensoes text)
LANGUAGE sql STABLE AS $$
    SELECT x.Ano, x.ID, x.IDPDSP, x.RefPDSP, x.Data, x.Estado, x.ValorTotal, x.Fornecedor, x.Dimensoes FROM (
        SELECT p.Ano, p.ID, (p.Ano || '/' || p.ID)::varchar AS IDPDSP, p.NumeroRequisicao AS RefPDSP, p.Data, p.Estado, p.ValorTotal,
               (SELECT string_agg(f.FornecedorNome || ' ' || coalesce(f.NIFFornecedor, ''), '; ' ORDER BY f.Ordem)
                FROM verbas.TB_PedidosDespesaFornecedores f WHERE f.Ano = p.Ano AND f.IDPedidoDespesa = p.ID)::varchar AS Fornecedor,
               (SELECT string_agg(DISTINCT l.CentroResponsabilidade || '.' || l.Subcentro, '; ')
                FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = p.Ano AND l.IDPedidoDespesa = p.ID) AS Dimensoes
        FROM verbas.TB_PedidosDespesa p
        WHERE p.Ano = $1 AND p.Estado NOT IN ('ENCERRADO', 'ANULADO') AND verbas.FN_PedidoDespesaAcessivel($2, p.Ano, p.ID)
          AND NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosDespesa n WHERE n.AnoCABOriginal = p.Ano AND n.IDCABOriginal = p.ID)) x
    WHERE $4 IS NULL OR $4 = ''
       OR coalesce($3, '') NOT IN ('FORN', 'DIM') AND (x.IDPDSP = $4 OR x.RefPDSP ILIKE '%' || $4 || '%')
       OR coalesce($3, '') NOT IN ('CAB', 'DIM') AND x.Fornecedor ILIKE '%' || $4 || '%'
       OR coalesce($3, '') NOT IN ('CAB', 'FORN') AND x.Dimensoes ILIKE '%' || $4 || '%'
    ORDER BY x.ID
$$;

-- The attachments of a process, by its order note (year/number): the note, and the supplier
-- documents, goods-received proofs and summaries of its expenses, as far as the document
-- management holds them; RecuperaIVA (S/N) whether a dimension of its requests recovers VAT.
CREATE FUNCTION verbas.SSP_ProcessoDespesaAnexos(Ano int, idNEcomAno varchar)
RETURNS TABLE (TIPO varchar, ORDEM varchar, DESCRICAO varchar, ZALREVAN_REGISTO varchar, ZALREVAN_DOCUMENTO varchar,
    RecuperaIVA varchar)
LANGUAGE sql STABLE AS $$
    WITH ne AS (SELECT n.* FROM verbas.TB_NotasEncomenda n WHERE n.Ano = $1 AND n.Ano || '/' || n.ID = $2),
    desp AS (SELECT d.* FROM verbas.TB_Despesas d JOIN ne ON d.Ano = ne.Ano AND d.IDNotaEncomenda = ne.ID),
    anexos (grupo, tipo, descricao, registo, documento, chave) AS (
        SELECT 1, 'NOTA_ENCOMENDA', 'Nota de Encomenda ' || coalesce(ne.NumeroNotaEncomenda, ne.Ano || '/' || ne.ID), ne.ID_ZALREVAN_NE1,
               ne.ID_ZALREVAN_NE2, 0 FROM ne
        UNION ALL
        SELECT 2, CASE dd.Natureza WHEN 'D' THEN 'NCREDITFOR' ELSE 'FATUFORNEC' END,
               dd.Numero || ' (DESP.' || desp.Ano || '.' || desp.ID || ')', dd.ZalreVanRegisto, dd.ZalreVanDocumento, dd.ID
        FROM desp JOIN verbas.TB_DespesasDocumentos dd ON dd.Ano = desp.Ano AND dd.IDDespesa = desp.ID
        UNION ALL
        SELECT 3, 'COMRECBENS', 'Receção de bens e serviços (DESP.' || desp.Ano || '.' || desp.ID || ')',
               desp.ZalreVanRegistoRececaoBensServ, desp.ZalreVanDocumentoRececaoBensServ, desp.ID FROM desp
        UNION ALL
        SELECT 4, 'RESUMO_DESPESA', 'Resumo da despesa (DESP.' || desp.Ano || '.' || desp.ID || ')', desp.ZalreVanRegistoResumoDesp,
               desp.ZalreVanDocumentoResumoDesp, desp.ID FROM desp)
    SELECT a.tipo::varchar, (row_number() OVER (ORDER BY a.grupo, a.chave))::varchar, a.descricao::varchar, a.registo, a.documento,
           (CASE WHEN EXISTS (SELECT 1 FROM ne JOIN verbas.TB_NotasEncomendaLinhas nl ON nl.Ano = ne.Ano AND nl.IDNotaEncomenda = ne.ID
                              JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = nl.Ano AND l.IDPedidoDespesa = nl.IDPedidoDespesa
                              JOIN verbas.TB_Dimensoes dm ON dm.CentroResponsabilidade = l.CentroResponsabilidade
                                                         AND dm.Subcentro = l.Subcentro
                              WHERE dm.RecuperaIVA) THEN 'S' ELSE 'N' END)::varchar
    FROM anexos a WHERE coalesce(a.registo, '') <> '' AND coalesce(a.documento, '') <> ''
    ORDER BY a.grupo, a.chave
$$;

-- Seed. CR94 (operating subcentre FUN94, project account CP94) has an ERP balance of 2000 this
-- year, a funder budget line (7) of 1000, and belongs to a group of this year whose ceilings
-- validate automatically; pedidos.pds may spend on it. The CPV of laptops has an award limit of
-- 5000, of which the ERP gave 4800 to Papelaria Central this year. Requests of 2094 on CR94.FUN94,
-- made by pedidos.pds: 2094/1 with its order note 2094/1 and a paid expense 2094/1 (its invoice,
-- its summary and the note in the document management); 2094/2 authorised by the DFP, with a
-- processed expense 2094/2 of a supplier the ERP does not know; 2094/3 an ACD request just made
-- (ACD process 2094/7); 2094/4 closed.
INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao) VALUES ('CR94', 'Centro de Estudos Clássicos');
INSERT INTO verbas.TB_Subcentros VALUES ('FUN94', 'Funcionamento', 'FUN');
INSERT INTO verbas.TB_Dimensoes (CentroResponsabilidade, Subcentro) VALUES ('CR94', 'FUN94');
INSERT INTO giaf.subcentros VALUES ('FUN94', 'Funcionamento', 'FUN');
INSERT INTO giaf.contas_projeto VALUES ('CP94', 'Orçamento de funcionamento');
INSERT INTO giaf.saldos_dimensoes VALUES (extract(year FROM current_date)::int, 'CR94', 'FUN94', 'CP94', 'D', 2000, 5000, 'N', 0, 'N');
INSERT INTO giaf.orcamento_projetos VALUES ('CR94', 'FUN94', 'CP94', 7, 1000, 0);

INSERT INTO verbas.TB_GruposEntidades (Ano, SiglaGrupo, NomeGrupo, PlafondCabimentosAtivo, PlafondCabimentos, Cabimentos_ValidacaoAutomatica)
VALUES (extract(year FROM current_date)::int, 'CEC', 'Centros de estudos', true, 5000, true);
INSERT INTO verbas.TB_GruposEntidades_CentrosResponsabilidade (IDGrupo, CentroResponsabilidade, DescricaoCentroResponsabilidade,
    PlafondCabimentosAtivo, PlafondCabimentos, Cabimentos_ValidacaoAutomatica)
SELECT g.ID, 'CR94', 'Centro de Estudos Clássicos', true, 3000, true FROM verbas.TB_GruposEntidades g
WHERE g.Ano = extract(year FROM current_date)::int AND g.SiglaGrupo = 'CEC';

INSERT INTO verbas.TB_Utilizadores VALUES ('pedidos.pds', 'Requerente de Pedidos', NULL, NULL, NULL);
INSERT INTO verbas.TB_PermissoesDimensoes VALUES ('pedidos.pds', 'CR94', 'FUN94', true, false, false, NULL, NULL);

INSERT INTO giaf.limites_adjudicacao VALUES ('30213100-6', 5000);
INSERT INTO giaf.adjudicacoes (ano, nif, cpv, documento, valor) VALUES
    (extract(year FROM current_date)::int, '503504564', '30213100-6', 'CMP 1/2', 4800);

INSERT INTO verbas.TB_PedidosDespesa (Ano, ID, NumeroRequisicao, Data, Estado, DataEstado, ValorTotal, ProcedimentoCodigo,
    ProcedimentoDescricao, Entidade, OrigemPDSP, EstadoPedidoCompromisso) VALUES
    (2094, 1, 'REQ 2094/1', '2094-03-01', 'NOTA_ENCOMENDA_EMITIDA', '2094-03-10', 246, 'AD', 'Ajuste direto',
     'Papelaria Central, Lda.', 'VERBAS', 'AUTORIZADO'),
    (2094, 2, 'REQ 2094/2', '2094-03-02', 'AUTORIZADO_DFP', '2094-03-05', 123, 'AD', 'Ajuste direto',
     'Gráfica Extinta, Lda.', 'VERBAS', NULL),
    (2094, 3, NULL, '2094-03-03', 'EMITIDO', '2094-03-03', 80, NULL, NULL, 'Ana Silva', 'ACD_PN', NULL),
    (2094, 4, 'REQ 2094/4', '2094-01-15', 'ENCERRADO', '2094-02-20', 50, 'AD', 'Ajuste direto',
     'Papelaria Central, Lda.', 'VERBAS', 'AUTORIZADO');

INSERT INTO verbas.TB_PedidosDespesaLinhas (Ano, IDPedidoDespesa, CentroResponsabilidade, CentroResponsabilidadeDescricao, Subcentro,
    SubcentroDescricao, CPV, Quantidade, PrecoUnitario, PrecoLiquido, TaxaIVA, ValorIVA, Total, Descricao, ContaProjeto,
    CodigoClassificadorEconomico, Estado, EstadoUO) VALUES
    (2094, 1, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', '30231300-0', 1, 200, 200, 23, 46, 246,
     'Monitor', 'CP94', '02.01.21', 'AUTORIZADA', 'AUTORIZADA'),
    (2094, 2, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', NULL, 1, 100, 100, 23, 23, 123,
     'Impressão de cartazes', 'CP94', '02.01.21', NULL, NULL),
    (2094, 3, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', NULL, 1, 80, 80, 0, 0, 80,
     'Ajudas de custo - Mérida', 'CP94', '02.01.21', NULL, NULL),
    (2094, 4, 'CR94', 'Centro de Estudos Clássicos', 'FUN94', 'Funcionamento', NULL, 10, 5, 50, 0, 0, 50,
     'Cadernos', 'CP94', '02.01.21', 'AUTORIZADA', 'AUTORIZADA');

INSERT INTO verbas.TB_PedidosDespesaFornecedores (Ano, IDPedidoDespesa, FornecedorCodigoFornecedor, NIFFornecedor, FornecedorNome,
    FornecedorPais, FornecedorAreaGeografica, Ordem) VALUES
    (2094, 1, '10001', '503504564', 'Papelaria Central, Lda.', 'Portugal', 'C', 1),
    (2094, 2, '19999', '999000111', 'Gráfica Extinta, Lda.', 'Portugal', 'C', 1),
    (2094, 4, '10001', '503504564', 'Papelaria Central, Lda.', 'Portugal', 'C', 1);

INSERT INTO verbas.TB_PedidosDespesaHistorico (Ano, IDPedidoDespesa, TipoDocumento, IDDocumento, Estado, MotivoEstado, Data, Login)
SELECT p.Ano, p.ID, 'CAB', p.ID, 'EMITIDO', 'Criação de Pedido de Despesa', p.Data, 'pedidos.pds' FROM verbas.TB_PedidosDespesa p
WHERE p.Ano = 2094 ORDER BY p.ID;

INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorCodigo, FornecedorNIF, FornecedorNome, NumeroNotaEncomenda,
    DataNotaEncomenda, NumeroCompromisso, DataCompromisso, ValorTotal, Utilizador, Email_Enviado, Email_EnviadoPorLogin,
    Email_EnviadoPorNome, Email_EnviadoPara, Email_EnviadoEm, Disponibilizada, ID_ZALREVAN_NE1, ID_ZALREVAN_NE2, FornecedorNacional)
VALUES (2094, 1, '2094-03-10', '10001', '503504564', 'Papelaria Central, Lda.', 'NE 94/1', '2094-03-10', 'CMP 94/1', '2094-03-10',
    246, 'pedidos.pds', true, 'pedidos.pds', 'Requerente de Pedidos', 'geral@papelaria.test', '2094-03-11', true, 'REG-NE-94-1',
    'DOC-NE-94-1', 'S');
INSERT INTO verbas.TB_NotasEncomendaLinhas VALUES (2094, 1, 1);

INSERT INTO verbas.TB_Despesas (Ano, ID, IDNotaEncomenda, Data, CodigoFornecedor, FornecedorNIF, FornecedorNome, Estado, ValorTotal,
    ValorIVA, DataEstado, ZalreVanRegistoResumoDesp, ZalreVanDocumentoResumoDesp, OrigemPDSP) VALUES
    (2094, 1, 1, '2094-04-02', '10001', '503504564', 'Papelaria Central, Lda.', 'PAGO', 246, 46, '2094-04-20', 'REG-DESP-94-1',
     'DOC-RESUMO-94-1', 'VERBAS'),
    (2094, 2, 0, '2094-04-03', '19999', '999000111', 'Gráfica Extinta, Lda.', 'PROCESSADO', 123, 23, '2094-04-10', NULL, NULL,
     'VERBAS');

INSERT INTO verbas.TB_DespesasDocumentos (Ano, IDDespesa, Numero, DataEmissao, DataVencimento, Valor, Natureza, ZalreVanRegisto,
    ZalreVanDocumento) VALUES
    (2094, 1, 'FT 94/7', '2094-04-01', '2094-05-01', 246, 'C', 'REG-DESP-94-1', 'DOC-FT-94-7'),
    (2094, 2, 'FT 94/9', '2094-04-02', '2094-05-02', 123, 'C', NULL, NULL);

INSERT INTO verbas.TB_DespesasDocumentosLinhas (IDDespesaDocumento, IDPedidoDespesaLinha, Descricao, Valor)
SELECT d.ID, l.ID, l.Descricao, l.Total FROM verbas.TB_DespesasDocumentos d
JOIN verbas.TB_PedidosDespesaLinhas l ON l.Ano = d.Ano AND l.IDPedidoDespesa = d.IDDespesa
WHERE d.Ano = 2094 ORDER BY d.ID;

INSERT INTO acd.DadosGerais (AnoCAB, IDCAB, NumeradorCabecalho, AnoACD, NumeradorACD, NumeroMecanografico, Nome, DataPartida,
    DataRegresso, HoraPartida, HoraRegresso, DescricaoMissao, IDEstadoProcessoACD, DescricaoEstadoProcessoACD, IDProcesso) VALUES
    (2094, 3, 1, 2094, 7, '5001', 'Ana Silva', '2094-03-20', '2094-03-22', '07:00', '21:00', 'Congresso em Mérida', 'EM_CURSO',
     'Em curso', 'ACD-2094-7');
