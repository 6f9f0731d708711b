-- Revenue and cash (DSPedidosFactura, DSPedidosFacturaLinha, DSPedidosRecibo, DSCaixa,
-- DSDividasRecebimentos, DSGestaoReceita, DSRubricasFaturacao), internal transfers
-- (DSTransferenciaInterna) and the dashboard (DSConsultasDashboard). The ERP's payment modes, billing
-- items, VAT exemption reasons, the users responsible for each cash desk, cash movements, deposits,
-- cash days with their states and archived documents, the invoices the ERP issued for invoice requests,
-- transfer types and the transfers the ERP processed are tables of giaf (the cash desks themselves are
-- giaf.caixas, 060); revenue configuration and debts with their lines and instalments are tables of gr;
-- invoice and receipt requests, transfer groups and rules and the dashboard's queries are tables of
-- verbas (transfers are verbas.TB_TransferenciasInternas, 050). Cash desk and treasury codes are kept
-- as text: some callers send them as numbers. Each SQL Server procedure is a function of the same name
-- and parameter order; its OUTPUT parameters are INOUT parameters, returned in the function's row.

-- A login's name: the application's user, else the directory's person.
CREATE FUNCTION verbas.nome_utilizador(login varchar) RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT u.Nome FROM verbas.TB_Utilizadores u WHERE upper(u.Login) = upper($1)),
                    (SELECT p.nome FROM giaf.pessoas p WHERE upper(p.login) = upper($1)))
$$;

-- Whether a login may act on a dimension in a context (1 revenue, 2 internal transfers, else any), as
-- the dimension lists of 050 judge it: the profiles that administer or account for the budget (and, for
-- transfers, the one that authorises them) on every dimension; anyone else on the dimensions they hold
-- that permission on or manage.
CREATE FUNCTION verbas.acesso_dimensao(login varchar, cr varchar, sc varchar, contexto int) RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM verbas.TB_UtilizadoresPerfis u WHERE upper(u.Login) = upper($1)
                   AND (u.PerfilID IN ('AdministradorGestaoVerbas', 'OperadorContabilidade')
                        OR u.PerfilID = 'AutorizacaoTransferenciasInternas' AND $4 = 2))
        OR EXISTS (SELECT 1 FROM verbas.TB_PermissoesDimensoes p WHERE upper(p.Login) = upper($1)
                   AND p.CentroResponsabilidade = $2 AND p.Subcentro = $3
                   AND CASE $4 WHEN 1 THEN p.Receita WHEN 2 THEN p.TransferenciasInternas ELSE true END)
        OR EXISTS (SELECT 1 FROM verbas.TB_Dimensoes_Responsaveis r WHERE upper(r.Login) = upper($1)
                   AND r.CentroResponsabilidade = $2 AND r.Subcentro = $3)
$$;

-- ERP: payment modes, billing items (of one CR, or of all when it is null) with their VAT rate and base
-- amount, VAT exemption reasons
CREATE TABLE giaf.modos_pagamento (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(100) NOT NULL
);

CREATE TABLE giaf.rubricas_faturacao (
    codigo int PRIMARY KEY,
    descricao varchar(200) NOT NULL,
    taxa_iva numeric(5,2) NOT NULL,
    valor_base numeric(15,2) NOT NULL DEFAULT 0,
    iva_incluido varchar(1) NOT NULL DEFAULT 'N',
    pode_alterar_valor varchar(1) NOT NULL DEFAULT 'S',
    centro_responsabilidade varchar(10)
);

CREATE TABLE giaf.motivos_isencao_iva (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(300) NOT NULL
);

-- ERP: who is responsible for a cash desk; each cash day (opened, closed, validated) with the log of
-- its states and the documents archived for it; the deposits of a cash day (PROVISORIO until the bank
-- confirms, or ANULADO); the movements a cash desk received (EMITIDO or ANULADO), each in the deposit
-- that took it, once one has.
CREATE TABLE giaf.caixas_responsaveis (
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    login varchar(100) NOT NULL,
    PRIMARY KEY (codigo_tesouraria, caixa, login),
    FOREIGN KEY (codigo_tesouraria, caixa) REFERENCES giaf.caixas
);

CREATE TABLE giaf.caixas_dias (
    ano int NOT NULL,
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    data date NOT NULL,
    estado varchar(30) NOT NULL,
    aberto_em timestamp,
    aberto_por varchar(100),
    fechado_em timestamp,
    fechado_por varchar(100),
    validado_em timestamp,
    validado_por varchar(100),
    PRIMARY KEY (caixa, data)
);

CREATE TABLE giaf.caixas_estados (
    id serial PRIMARY KEY,
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    data_caixa date NOT NULL,
    data timestamp NOT NULL,
    estado varchar(30) NOT NULL,
    login varchar(100) NOT NULL,
    observacoes varchar(1000)
);

CREATE TABLE giaf.caixas_documentos (
    ano int NOT NULL,
    data_caixa date NOT NULL,
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    id_registo_zalrevan varchar(40) NOT NULL,
    id_documento_zalrevan varchar(40) NOT NULL,
    tipo_documento varchar(50),
    descricao_documento varchar(200),
    inserido_em timestamp NOT NULL DEFAULT localtimestamp,
    PRIMARY KEY (caixa, data_caixa, id_registo_zalrevan, id_documento_zalrevan)
);

CREATE SEQUENCE giaf.caixas_depositos_numero;
CREATE TABLE giaf.caixas_depositos (
    id_dep varchar(30) PRIMARY KEY,
    ano int NOT NULL,
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    data_caixa date NOT NULL,
    banco varchar(10) NOT NULL REFERENCES giaf.bancos,
    modo_pagamento varchar(10) NOT NULL REFERENCES giaf.modos_pagamento,
    valor numeric(15,2) NOT NULL,
    sinal varchar(1) NOT NULL DEFAULT '+',
    num_deposito varchar(50),
    estado varchar(20) NOT NULL,
    pedido_esclarecimento varchar(500),
    utilizador varchar(100),
    data_criacao timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE giaf.caixas_movimentos (
    id serial PRIMARY KEY,
    codigo_tesouraria varchar(10) NOT NULL,
    caixa varchar(10) NOT NULL,
    data_caixa date NOT NULL,
    tipo_movimento varchar(20) NOT NULL,
    data_criacao timestamp NOT NULL,
    documento varchar(30) NOT NULL UNIQUE,
    modo_pagamento varchar(10) NOT NULL REFERENCES giaf.modos_pagamento,
    banco varchar(10) REFERENCES giaf.bancos,
    operador varchar(100) NOT NULL,
    cliente varchar(20) REFERENCES giaf.entidades,
    valor numeric(15,2) NOT NULL,
    estado varchar(20) NOT NULL,
    motivo varchar(500),
    esclarecimento varchar(500),
    id_zalrevan varchar(40),
    guid_zalrevan varchar(40),
    id_dep varchar(30) REFERENCES giaf.caixas_depositos,
    FOREIGN KEY (codigo_tesouraria, caixa) REFERENCES giaf.caixas
);

-- ERP: the invoice it issued for an invoice request (with the reason it gave, and the PDF archived);
-- transfer types; the transfers it processed, with its notes.
CREATE TABLE giaf.faturas (
    numero varchar(30) PRIMARY KEY,
    id_pedido_fatura int NOT NULL,
    data date NOT NULL,
    motivo varchar(500),
    pdf varchar(200),
    zalrevan_registo varchar(40),
    zalrevan_documento varchar(40)
);

CREATE TABLE giaf.tipos_transferencias_internas (
    codigo varchar(20) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.transferencias_internas (
    ano int NOT NULL,
    id int NOT NULL,
    documento varchar(30) NOT NULL,
    data date NOT NULL,
    observacoes varchar(500),
    PRIMARY KEY (ano, id)
);

-- Revenue configuration: kinds of revenue (applicable or not, for national clients, foreign ones or
-- both when Nacional is null) with the dimension they are booked on, the cash desks that charge them,
-- the payment modes they take, the share of overheads each destination dimension takes (from any
-- dimension, or from one), and their billing items.
CREATE TABLE gr.TB_CFG_Receita (
    ID int PRIMARY KEY,
    Descricao varchar(200) NOT NULL,
    Aplicavel boolean NOT NULL DEFAULT true,
    Nacional boolean,
    CentroResponsabilidade varchar(10),
    Subcentro varchar(20),
    ContaProjeto varchar(20),
    InseridoEm timestamp,
    InseridoPor varchar(100)
);

CREATE TABLE gr.TB_CFG_Receita_Caixa (
    IDReceita int NOT NULL REFERENCES gr.TB_CFG_Receita,
    Caixa varchar(10) NOT NULL,
    PRIMARY KEY (IDReceita, Caixa)
);

CREATE TABLE gr.TB_CFG_Receita_ModoPagamento (
    IDReceita int NOT NULL REFERENCES gr.TB_CFG_Receita,
    ModoPagamento varchar(10) NOT NULL REFERENCES giaf.modos_pagamento,
    PRIMARY KEY (IDReceita, ModoPagamento)
);

CREATE TABLE gr.TB_CFG_Receita_Overheads (
    ID serial PRIMARY KEY,
    IDReceita int NOT NULL REFERENCES gr.TB_CFG_Receita,
    CentroResponsabilidadeOrigem varchar(10),
    SubcentroOrigem varchar(20),
    CentroResponsabilidade varchar(10) NOT NULL,
    Subcentro varchar(20) NOT NULL,
    ContaProjeto varchar(20) NOT NULL,
    Percentagem numeric(5,2) NOT NULL CHECK (Percentagem > 0 AND Percentagem < 100)
);

CREATE TABLE gr.TB_CFG_ReceitaRubrica (
    ID int PRIMARY KEY,
    IDReceita int NOT NULL REFERENCES gr.TB_CFG_Receita,
    Descricao varchar(200) NOT NULL,
    CodigoRubricaGIAF int REFERENCES giaf.rubricas_faturacao,
    Valor numeric(15,2) NOT NULL DEFAULT 0,
    ValorAlteravel boolean NOT NULL DEFAULT false,
    RubricaTaxaIva numeric(5,2) NOT NULL DEFAULT 0,
    IsentoIva boolean NOT NULL DEFAULT false,
    MotivoIsencaoIva varchar(10) REFERENCES giaf.motivos_isencao_iva,
    MotivoIsencaoIvaAlteravel boolean NOT NULL DEFAULT false,
    Opcional boolean NOT NULL DEFAULT false,
    Nacional boolean,
    InseridoEm timestamp,
    InseridoPor varchar(100),
    AlteradoEm timestamp,
    AlteradoPor varchar(100)
);

-- Debts: what a client owes for a revenue (with the ERP document that charged it), its lines on
-- dimensions by billing item, and the instalments it is paid in (PENDENTE, PAGA or ANULADA), each with
-- its payment, the ERP receipt, the receipt's archived PDF and the transfer that took its overheads.
CREATE TABLE gr.TB_Dividas (
    ID int PRIMARY KEY,
    IDReceita int NOT NULL REFERENCES gr.TB_CFG_Receita,
    CodigoEntidadeGIAF varchar(20) REFERENCES giaf.entidades,
    NIF varchar(20),
    CodigoPaisNIF varchar(3),
    NumUtente varchar(20),
    IDTipoUtente varchar(10),
    NomeUtente varchar(200),
    Descricao varchar(300) NOT NULL,
    CodigoDocumentoGIAF varchar(30),
    OrigemID varchar(50),
    InseridoEm timestamp NOT NULL
);

CREATE TABLE gr.TB_DividasLinhas (
    IDDivida int NOT NULL REFERENCES gr.TB_Dividas,
    NumLinha int NOT NULL,
    IDRubrica int REFERENCES gr.TB_CFG_ReceitaRubrica,
    CentroResponsabilidade varchar(10) NOT NULL,
    Subcentro varchar(20) NOT NULL,
    ContaProjeto varchar(20) NOT NULL,
    Descricao varchar(300),
    Valor numeric(15,2) NOT NULL,
    PRIMARY KEY (IDDivida, NumLinha)
);

CREATE TABLE gr.TB_DividasPrestacoes (
    ID int PRIMARY KEY,
    IDDivida int NOT NULL REFERENCES gr.TB_Dividas,
    NumPrestacao int NOT NULL,
    Valor numeric(15,2) NOT NULL,
    DataLimite date NOT NULL,
    Estado varchar(20) NOT NULL,
    ReferenciaMB varchar(30),
    CodigoModoPagamento varchar(10) REFERENCES giaf.modos_pagamento,
    IdentificadorPagamento varchar(50),
    DataPagamento timestamp,
    CodigoDocumentoGIAFRecebimento varchar(30),
    DataDocumentoRecebimento timestamp,
    NumRegistoZalreVanRecebimento varchar(40),
    GuidPDFZalreVanRecebimento varchar(40),
    IdDividaTransferenciaLinha int
);

-- Invoice requests (Estado: Globals.EstadosPedidoFactura) and their lines, each line approved or returned
-- by a manager of its dimension; the request by an officer who authorises for its CR.
CREATE TABLE verbas.TB_PedidosFacturas (
    ID serial PRIMARY KEY,
    Data date NOT NULL,
    Utilizador varchar(100) NOT NULL,
    ClienteCodigoGIAF varchar(20),
    ClienteNIF varchar(20),
    ClienteNome varchar(200),
    ClienteMorada varchar(300),
    ClienteLocalidade varchar(100),
    ClienteCodigoPostal varchar(10),
    ClientePais varchar(3),
    ClienteTelefone varchar(30),
    ClienteFax varchar(30),
    ClienteEmail varchar(200),
    ClienteWeb varchar(200),
    Valor numeric(15,2) NOT NULL,
    ValorIVA numeric(15,2) NOT NULL,
    Observacoes varchar(1000),
    CentroResponsabilidadeOrigem varchar(10) NOT NULL,
    Estado varchar(20) NOT NULL,
    DataPrestacao date,
    ServicoPrestado boolean NOT NULL DEFAULT false,
    UDATE timestamp NOT NULL,
    Receita int REFERENCES gr.TB_CFG_Receita,
    ResponsavelUO_AutorizadoPorLogin varchar(100),
    ResponsavelUO_AutorizadoPorNome varchar(200),
    ResponsavelUO_AutorizadoEm timestamp,
    MotivoDevolucaoUO varchar(1000),
    MotivoDevolucaoDIM varchar(1000),
    ComprovativoZalreVanRegisto varchar(40),
    ComprovativoZalreVanDocumento varchar(40)
);

CREATE TABLE verbas.TB_PedidosFacturaLinhas (
    ID serial PRIMARY KEY,
    IDPedidoFactura int NOT NULL REFERENCES verbas.TB_PedidosFacturas,
    Quantidade numeric(15,3) NOT NULL,
    CodigoRubrica varchar(20),
    DescricaoRubrica varchar(200),
    TxIvaRubrica numeric(5,2) NOT NULL,
    Designacao varchar(500),
    PrecoUnitario numeric(15,4) NOT NULL,
    ValorIva numeric(15,2) NOT NULL,
    PrecoLiquido numeric(15,2) NOT NULL,
    Total numeric(15,2) NOT NULL,
    CentroResponsabilidade varchar(10) NOT NULL,
    Subcentro varchar(20) NOT NULL,
    IsentaIVA boolean NOT NULL DEFAULT false,
    CodigoMotivoIsencaoIVA varchar(10),
    DescricaoMotivoIsencaoIVA varchar(300),
    ResponsavelDim_AutorizadoPorLogin varchar(100),
    ResponsavelDim_AutorizadoPorNome varchar(200),
    ResponsavelDim_AutorizadoEm timestamp,
    ResponsavelDim_Estado varchar(20),
    FOREIGN KEY (CentroResponsabilidade, Subcentro) REFERENCES verbas.TB_Dimensoes
);

-- Receipt requests (Estado: Globals.EstadosPedidosRecibos), one per debt instalment (IDDivida), with
-- the proof archived in document management.
CREATE TABLE verbas.TB_PedidosRecibos (
    Ano int NOT NULL,
    ID int NOT NULL,
    IDDivida int NOT NULL REFERENCES gr.TB_DividasPrestacoes,
    Estado varchar(20) NOT NULL,
    CodCliente varchar(20),
    NIFCliente varchar(20),
    NomeCliente varchar(200),
    CodigoBanco varchar(10),
    Valor numeric(15,2) NOT NULL,
    DataEstado timestamp NOT NULL,
    CriadoPor varchar(100) NOT NULL,
    CriadoEm timestamp NOT NULL,
    ComprovativoZalreVanRegisto varchar(40),
    ComprovativoZalreVanDocumento varchar(40),
    Observacao varchar(1000),
    PRIMARY KEY (Ano, ID)
);

-- Internal transfers: the group each subcentre type belongs to in a year, and the rules between groups
-- and project accounts (whether a transfer needs validation).
CREATE TABLE verbas.TB_TransferenciasInternasGrupos (
    Ano int NOT NULL,
    TipoSubCentro varchar(10) NOT NULL REFERENCES giaf.tipos_subcentro,
    Grupo varchar(20) NOT NULL,
    PRIMARY KEY (Ano, TipoSubCentro)
);

CREATE TABLE verbas.TB_TransferenciasInternasRegras (
    Ano int NOT NULL,
    GrupoTipoSubCentro_Debito varchar(20) NOT NULL,
    ContaProjeto_Debito varchar(20) NOT NULL,
    GrupoTipoSubCentro_Credito varchar(20) NOT NULL,
    ContaProjeto_Credito varchar(20) NOT NULL,
    RequerValidacao boolean NOT NULL,
    PRIMARY KEY (Ano, GrupoTipoSubCentro_Debito, ContaProjeto_Debito, GrupoTipoSubCentro_Credito, ContaProjeto_Credito)
);

-- Dashboard queries: the procedure each runs (SSP) and the parameters it takes, comma separated
-- (@Ano, @CodigoUnidade, @IDGrupo, @CR, @SC), for users of a category (Professor, Tecnico).
CREATE TABLE verbas.TB_ConsultasDasboard (
    ID serial PRIMARY KEY,
    Titulo varchar(200) NOT NULL,
    Descricao varchar(1000),
    Ativa boolean NOT NULL DEFAULT true,
    Categoria varchar(50) NOT NULL,
    SSP varchar(200) NOT NULL,
    SSPParametros varchar(200),
    SSPParametrosObrigatorios varchar(200),
    Resultado varchar(50),
    WorksheetNames varchar(200),
    IconCSS varchar(100)
);

-- Invoice requests as read, with a summary of their lines' approvals by dimension.
CREATE VIEW verbas.vw_PedidosFacturas AS
    SELECT p.ID, p.Data, p.Utilizador, p.ClienteCodigoGIAF, p.ClienteNIF, p.ClienteNome, p.ClienteMorada, p.ClienteLocalidade,
           p.ClienteCodigoPostal, p.ClientePais, p.ClienteTelefone, p.ClienteFax, p.ClienteEmail, p.ClienteWeb, p.Valor, p.ValorIVA,
           p.Observacoes, p.CentroResponsabilidadeOrigem, p.Estado, p.DataPrestacao, p.ServicoPrestado, p.UDATE, p.Receita,
           p.ResponsavelUO_AutorizadoPorLogin, p.ResponsavelUO_AutorizadoPorNome, p.ResponsavelUO_AutorizadoEm,
           p.ComprovativoZalreVanRegisto, p.ComprovativoZalreVanDocumento, p.MotivoDevolucaoUO, p.MotivoDevolucaoDIM,
           (SELECT string_agg(d.dim || ': ' || d.estado, '; ' ORDER BY d.dim)
            FROM (SELECT DISTINCT l.CentroResponsabilidade || '.' || l.Subcentro AS dim,
                         coalesce(l.ResponsavelDim_Estado || ' (' || coalesce(l.ResponsavelDim_AutorizadoPorNome, l.ResponsavelDim_AutorizadoPorLogin) || ')', 'PENDENTE') AS estado
                  FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = p.ID) d)::varchar AS ResumoAutorizacaoDIM
    FROM verbas.TB_PedidosFacturas p;

CREATE FUNCTION verbas.SSP_TB_PedidosFacturas(Ano int)
RETURNS SETOF verbas.vw_PedidosFacturas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_PedidosFacturas p WHERE extract(year FROM p.Data) = $1 ORDER BY p.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosFacturas(ID int, Ano int)
RETURNS SETOF verbas.vw_PedidosFacturas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_PedidosFacturas p WHERE p.ID = $1 AND extract(year FROM p.Data) = $2
$$;

-- The ID is made here (the caller's value, when it gives one, is not kept) and returned.
CREATE FUNCTION verbas.ISP_TB_PedidosFacturas(INOUT ID int, Data date, Utilizador varchar, ClienteCodigoGIAF varchar,
    ClienteNIF varchar, ClienteNome varchar, ClienteMorada varchar, ClienteLocalidade varchar, ClienteCodigoPostal varchar,
    ClientePais varchar, ClienteTelefone varchar, ClienteFax varchar, ClienteEmail varchar, ClienteWeb varchar, Valor numeric,
    ValorIVA numeric, Observacoes varchar, CentroResponsabilidadeOrigem varchar, Estado varchar, DataPrestacao date,
    ServicoPrestado boolean, UDATE timestamp, Receita int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosFacturas (Data, Utilizador, ClienteCodigoGIAF, ClienteNIF, ClienteNome, ClienteMorada,
        ClienteLocalidade, ClienteCodigoPostal, ClientePais, ClienteTelefone, ClienteFax, ClienteEmail, ClienteWeb, Valor, ValorIVA,
        Observacoes, CentroResponsabilidadeOrigem, Estado, DataPrestacao, ServicoPrestado, UDATE, Receita)
    VALUES ($2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, nullif($23, 0))
    RETURNING TB_PedidosFacturas.ID
$$;

-- A request may be changed or removed while its requester holds it: made, or returned.
CREATE FUNCTION verbas.pedido_factura_editavel(id int) RETURNS void LANGUAGE plpgsql AS $$
DECLARE e varchar;
BEGIN
    SELECT p.Estado INTO e FROM verbas.TB_PedidosFacturas p WHERE p.ID = $1;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'O pedido de fatura % não existe.', $1;
    END IF;
    IF e NOT IN ('EMITIDO', 'DEVOLVIDO', 'DEVOLVIDO_UO', 'DEVOLVIDO_DIM') THEN
        RAISE EXCEPTION 'O pedido de fatura % está %: já não pode ser alterado nem removido.', $1, e;
    END IF;
END $$;

CREATE FUNCTION verbas.USP_TB_PedidosFacturas(ID int, Data date, Utilizador varchar, ClienteCodigoGIAF varchar,
    ClienteNIF varchar, ClienteNome varchar, ClienteMorada varchar, ClienteLocalidade varchar, ClienteCodigoPostal varchar,
    ClientePais varchar, ClienteTelefone varchar, ClienteFax varchar, ClienteEmail varchar, ClienteWeb varchar, Valor numeric,
    ValorIVA numeric, Observacoes varchar, CentroResponsabilidadeOrigem varchar, Estado varchar, DataPrestacao date,
    ServicoPrestado boolean, UDATE timestamp, Receita int)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.pedido_factura_editavel($1);
    UPDATE verbas.TB_PedidosFacturas p SET Data = $2, Utilizador = $3, ClienteCodigoGIAF = $4, ClienteNIF = $5, ClienteNome = $6,
        ClienteMorada = $7, ClienteLocalidade = $8, ClienteCodigoPostal = $9, ClientePais = $10, ClienteTelefone = $11,
        ClienteFax = $12, ClienteEmail = $13, ClienteWeb = $14, Valor = $15, ValorIVA = $16, Observacoes = $17,
        CentroResponsabilidadeOrigem = $18, Estado = $19, DataPrestacao = $20, ServicoPrestado = $21, UDATE = $22,
        Receita = nullif($23, 0)
    WHERE p.ID = $1;
END $$;

CREATE FUNCTION verbas.DSP_TB_PedidosFacturas(ID int) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.pedido_factura_editavel($1);
    DELETE FROM verbas.TB_PedidosFacturas p WHERE p.ID = $1;
END $$;

CREATE FUNCTION verbas.USP_TB_PedidosFacturas_Estado(id int, estado varchar, motivoDevolucao varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    UPDATE verbas.TB_PedidosFacturas p SET Estado = $2, MotivoDevolucaoUO = coalesce($3, p.MotivoDevolucaoUO), UDATE = localtimestamp
    WHERE p.ID = $1;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'O pedido de fatura % não existe.', $1;
    END IF;
END $$;

CREATE FUNCTION verbas.USP_TB_PedidosFacturas_DadosZalreVan(ID int, ComprovativoZalreVanRegisto varchar, ComprovativoZalreVanDocumento varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosFacturas p SET ComprovativoZalreVanRegisto = $2, ComprovativoZalreVanDocumento = $3 WHERE p.ID = $1
$$;

-- Approval (estado SUBMETIDO, empty reason) or return (DEVOLVIDO_UO, with its reason) by an officer who
-- authorises for the request's CR.
CREATE FUNCTION verbas.USP_TB_PedidosFacturas_AutorizacaoResponsavelUO(id int, estado varchar, login varchar, autorizadoEm timestamp,
    motivoDevolucao varchar)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE cr varchar;
BEGIN
    SELECT p.CentroResponsabilidadeOrigem INTO cr FROM verbas.TB_PedidosFacturas p WHERE p.ID = $1;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'O pedido de fatura % não existe.', $1;
    END IF;
    IF NOT EXISTS (SELECT 1 FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO a WHERE a.CodigoCR = cr AND upper(a.Login) = upper($3)) THEN
        RAISE EXCEPTION 'O utilizador % não autoriza pelo centro de responsabilidade %.', $3, cr;
    END IF;
    UPDATE verbas.TB_PedidosFacturas p SET Estado = $2, ResponsavelUO_AutorizadoPorLogin = $3,
        ResponsavelUO_AutorizadoPorNome = verbas.nome_utilizador($3), ResponsavelUO_AutorizadoEm = $4,
        MotivoDevolucaoUO = nullif($5, ''), UDATE = localtimestamp
    WHERE p.ID = $1;
END $$;

-- Approval (estado SUBMETIDO_UO) or return (DEVOLVIDO_DIM, with its reason) of the request's lines on
-- the dimensions the login manages. A return sends the whole request back; the request moves on once
-- every line is approved.
CREATE FUNCTION verbas.USP_TB_PedidosFacturas_AutorizacaoResponsavelDIM(id int, estado varchar, login varchar, autorizadoEm timestamp,
    motivoDevolucao varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosFacturas p WHERE p.ID = $1) THEN
        RAISE EXCEPTION 'O pedido de fatura % não existe.', $1;
    END IF;
    UPDATE verbas.TB_PedidosFacturaLinhas l SET ResponsavelDim_AutorizadoPorLogin = $3,
        ResponsavelDim_AutorizadoPorNome = verbas.nome_utilizador($3), ResponsavelDim_AutorizadoEm = $4, ResponsavelDim_Estado = $2
    WHERE l.IDPedidoFactura = $1 AND EXISTS (SELECT 1 FROM verbas.TB_Dimensoes_Responsaveis r WHERE upper(r.Login) = upper($3)
          AND r.CentroResponsabilidade = l.CentroResponsabilidade AND r.Subcentro = l.Subcentro);
    IF NOT FOUND THEN
        RAISE EXCEPTION 'O utilizador % não é responsável de nenhuma dimensão do pedido de fatura %.', $3, $1;
    END IF;
    IF $2 = 'DEVOLVIDO_DIM' THEN
        UPDATE verbas.TB_PedidosFacturas p SET Estado = $2, MotivoDevolucaoDIM = nullif($5, ''), UDATE = localtimestamp WHERE p.ID = $1;
    ELSIF NOT EXISTS (SELECT 1 FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = $1 AND l.ResponsavelDim_Estado IS DISTINCT FROM $2) THEN
        UPDATE verbas.TB_PedidosFacturas p SET Estado = $2, MotivoDevolucaoDIM = NULL, UDATE = localtimestamp WHERE p.ID = $1;
    END IF;
END $$;

-- The year's requests with what the ERP made of them (its invoice, the payment of the invoice's debt and
-- the last receipt), that a login may see: its own, those with lines on dimensions it handles revenue on,
-- and those of the CRs it authorises for. Each filter is off when null or empty (nf when not above 0);
-- cr and subCentro match the request's CR or any line's.
CREATE FUNCTION verbas.SSP_GetPedidosFacturas(ano int, cr varchar, nif varchar, nf int, subCentro varchar, estado varchar,
    dataInicial timestamp, dataFinal timestamp, emitidoPor varchar, nFaturaGIAF varchar, login varchar)
RETURNS TABLE (ID int, Data date, Utilizador varchar, ClienteCodigoGIAF varchar, ClienteNIF varchar, ClienteNome varchar,
    ClienteMorada varchar, ClienteLocalidade varchar, ClienteCodigoPostal varchar, ClientePais varchar, ClienteTelefone varchar,
    ClienteFax varchar, ClienteEmail varchar, ClienteWeb varchar, CentroResponsabilidadeOrigem varchar, Valor numeric,
    ValorIVA numeric, Observacoes varchar, Estado varchar, PDF varchar, DataPrestacao date, ServicoPrestado boolean,
    DataPagamento timestamp, MotivoGIAF varchar, NumeroFaturaGIAF varchar, EmitidoPor varchar, FT_ZALREVAN_IDRegisto varchar,
    FT_ZALREVAN_IDdocumento varchar, RC_ZALREVAN_IDRegisto varchar, RC_ZALREVAN_IDdocumento varchar,
    ResponsavelUO_AutorizadoPorLogin varchar, ResponsavelUO_AutorizadoPorNome varchar, ResponsavelUO_AutorizadoEm timestamp,
    ComprovativoZalreVanRegisto varchar, ComprovativoZalreVanDocumento varchar, MotivoDevolucaoUO varchar,
    ResumoAutorizacaoDIM varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.ID, p.Data, p.Utilizador, p.ClienteCodigoGIAF, p.ClienteNIF, p.ClienteNome, p.ClienteMorada, p.ClienteLocalidade,
           p.ClienteCodigoPostal, p.ClientePais, p.ClienteTelefone, p.ClienteFax, p.ClienteEmail, p.ClienteWeb,
           p.CentroResponsabilidadeOrigem, p.Valor, p.ValorIVA, p.Observacoes, p.Estado, f.pdf, p.DataPrestacao, p.ServicoPrestado,
           pg.pago, f.motivo, f.numero, verbas.nome_utilizador(p.Utilizador), f.zalrevan_registo, f.zalrevan_documento,
           rc.NumRegistoZalreVanRecebimento, rc.GuidPDFZalreVanRecebimento, p.ResponsavelUO_AutorizadoPorLogin,
           p.ResponsavelUO_AutorizadoPorNome, p.ResponsavelUO_AutorizadoEm, p.ComprovativoZalreVanRegisto,
           p.ComprovativoZalreVanDocumento, p.MotivoDevolucaoUO, p.ResumoAutorizacaoDIM
    FROM verbas.vw_PedidosFacturas p
    LEFT JOIN giaf.faturas f ON f.id_pedido_fatura = p.ID
    LEFT JOIN LATERAL (SELECT CASE WHEN bool_and(x.Estado <> 'PENDENTE') THEN max(x.DataPagamento) END AS pago
                       FROM gr.TB_Dividas d JOIN gr.TB_DividasPrestacoes x ON x.IDDivida = d.ID
                       WHERE d.CodigoDocumentoGIAF = f.numero AND x.Estado <> 'ANULADA') pg ON true
    LEFT JOIN LATERAL (SELECT x.NumRegistoZalreVanRecebimento, x.GuidPDFZalreVanRecebimento
                       FROM gr.TB_Dividas d JOIN gr.TB_DividasPrestacoes x ON x.IDDivida = d.ID
                       WHERE d.CodigoDocumentoGIAF = f.numero AND x.Estado = 'PAGA' ORDER BY x.DataPagamento DESC LIMIT 1) rc ON true
    WHERE extract(year FROM p.Data) = $1
      AND (coalesce($2, '') = '' OR p.CentroResponsabilidadeOrigem = $2
           OR EXISTS (SELECT 1 FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = p.ID AND l.CentroResponsabilidade = $2))
      AND (coalesce($3, '') = '' OR p.ClienteNIF = $3)
      AND (coalesce($4, 0) <= 0 OR p.ID = $4)
      AND (coalesce($5, '') = '' OR EXISTS (SELECT 1 FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = p.ID AND l.Subcentro = $5))
      AND (coalesce($6, '') = '' OR p.Estado = $6)
      AND ($7 IS NULL OR p.Data >= $7::date) AND ($8 IS NULL OR p.Data <= $8::date)
      AND (coalesce($9, '') = '' OR upper(p.Utilizador) = upper($9) OR verbas.nome_utilizador(p.Utilizador) ILIKE '%' || $9 || '%')
      AND (coalesce($10, '') = '' OR f.numero = $10)
      AND (upper(p.Utilizador) = upper($11)
           OR EXISTS (SELECT 1 FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = p.ID
                      AND verbas.acesso_dimensao($11, l.CentroResponsabilidade, l.Subcentro, 1))
           OR EXISTS (SELECT 1 FROM verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO a
                      WHERE a.CodigoCR = p.CentroResponsabilidadeOrigem AND upper(a.Login) = upper($11)))
    ORDER BY p.ID DESC
$$;

-- The receipts the ERP issued for the invoice of a request of the year (the paid instalments of its debt).
CREATE FUNCTION verbas.SSP_GetPedidosFacturas_Recibos(Ano int, ID int)
RETURNS TABLE (CodigoDocumentoGIAF varchar, NumRegistoZalreVan varchar, GuidPDFZalreVan varchar) LANGUAGE sql STABLE AS $$
    SELECT x.CodigoDocumentoGIAFRecebimento, x.NumRegistoZalreVanRecebimento, x.GuidPDFZalreVanRecebimento
    FROM verbas.TB_PedidosFacturas p
    JOIN giaf.faturas f ON f.id_pedido_fatura = p.ID
    JOIN gr.TB_Dividas d ON d.CodigoDocumentoGIAF = f.numero
    JOIN gr.TB_DividasPrestacoes x ON x.IDDivida = d.ID AND x.Estado = 'PAGA'
    WHERE p.ID = $2 AND extract(year FROM p.Data) = $1
    ORDER BY x.DataPagamento
$$;

-- Lines of invoice requests
CREATE FUNCTION verbas.SSP_TB_PedidosFacturaLinhas()
RETURNS SETOF verbas.TB_PedidosFacturaLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosFacturaLinhas l ORDER BY l.IDPedidoFactura, l.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosFacturaLinhas(ID int)
RETURNS SETOF verbas.TB_PedidosFacturaLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosFacturaLinhas l WHERE l.ID = $1
$$;

CREATE FUNCTION verbas.SSP_TB_PedidosFacturaLinhas_ByIDPedidoFactura(IDPedidoFactura int)
RETURNS SETOF verbas.TB_PedidosFacturaLinhas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = $1 ORDER BY l.ID
$$;

-- The line's ID is made here and returned.
CREATE FUNCTION verbas.ISP_TB_PedidosFacturaLinhas(IDPedidoFactura int, Quantidade numeric, CodigoRubrica varchar,
    DescricaoRubrica varchar, TxIvaRubrica numeric, Designacao varchar, PrecoUnitario numeric, ValorIva numeric,
    PrecoLiquido numeric, Total numeric, CentroResponsabilidade varchar, Subcentro varchar, IsentaIVA boolean,
    CodigoMotivoIsencaoIVA varchar, DescricaoMotivoIsencaoIVA varchar, INOUT ID int)
LANGUAGE sql AS $$
    INSERT INTO verbas.TB_PedidosFacturaLinhas (IDPedidoFactura, Quantidade, CodigoRubrica, DescricaoRubrica, TxIvaRubrica,
        Designacao, PrecoUnitario, ValorIva, PrecoLiquido, Total, CentroResponsabilidade, Subcentro, IsentaIVA,
        CodigoMotivoIsencaoIVA, DescricaoMotivoIsencaoIVA)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15)
    RETURNING TB_PedidosFacturaLinhas.ID
$$;

CREATE FUNCTION verbas.USP_TB_PedidosFacturaLinhas(ID int, IDPedidoFactura int, Quantidade numeric, CodigoRubrica varchar,
    DescricaoRubrica varchar, TxIvaRubrica numeric, Designacao varchar, PrecoUnitario numeric, ValorIva numeric,
    PrecoLiquido numeric, Total numeric, CentroResponsabilidade varchar, Subcentro varchar, IsentaIVA boolean,
    CodigoMotivoIsencaoIVA varchar, DescricaoMotivoIsencaoIVA varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosFacturaLinhas l SET IDPedidoFactura = $2, Quantidade = $3, CodigoRubrica = $4, DescricaoRubrica = $5,
        TxIvaRubrica = $6, Designacao = $7, PrecoUnitario = $8, ValorIva = $9, PrecoLiquido = $10, Total = $11,
        CentroResponsabilidade = $12, Subcentro = $13, IsentaIVA = $14, CodigoMotivoIsencaoIVA = $15, DescricaoMotivoIsencaoIVA = $16
    WHERE l.ID = $1
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosFacturaLinhas(ID int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosFacturaLinhas l WHERE l.ID = $1 $$;

CREATE FUNCTION verbas.DSP_TB_PedidosFacturaLinhasALL(IDPedidosFactura int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosFacturaLinhas l WHERE l.IDPedidoFactura = $1 $$;

-- How an instalment's documents are distributed over dimensions: each line of its debt, for the
-- instalment's share of the debt.
CREATE FUNCTION gr.FN_GetDistribuicaoDocumentosByPrestacao(Prestacao int)
RETURNS TABLE (CodigoDocumentoGIAF varchar, NumLinha int, CentroResponsabilidadeOrigem varchar, SubCentroOrigem varchar,
    ContaProjetoOrigem varchar, Valor numeric)
LANGUAGE sql STABLE AS $$
    SELECT d.CodigoDocumentoGIAF, l.NumLinha, l.CentroResponsabilidade, l.Subcentro, l.ContaProjeto,
           round(l.Valor * x.Valor / t.total, 2)
    FROM gr.TB_DividasPrestacoes x
    JOIN gr.TB_Dividas d ON d.ID = x.IDDivida
    JOIN gr.TB_DividasLinhas l ON l.IDDivida = d.ID
    CROSS JOIN LATERAL (SELECT sum(t.Valor) AS total FROM gr.TB_DividasLinhas t WHERE t.IDDivida = d.ID) t
    WHERE x.ID = $1
    ORDER BY l.NumLinha
$$;

-- Instalments as the searches read them: the debt's client, revenue and ERP receipt; Estado is the
-- state's description, CodigoEstado its code; PedidoRecibo the receipt request not returned, if any.
CREATE VIEW gr.vw_DividasRecebimentos AS
    SELECT x.ID AS IdPrestacao, x.Valor AS ValorPrestacao, x.DataPagamento, x.DataLimite::timestamp AS DataLimite,
           (d.Descricao || ' (' || x.NumPrestacao || '/' || (SELECT count(*) FROM gr.TB_DividasPrestacoes n WHERE n.IDDivida = d.ID) || ')')::varchar AS DescricaoLinha,
           x.CodigoModoPagamento, x.IdentificadorPagamento, coalesce(x.IdDividaTransferenciaLinha, 0) AS IdDividaTransferenciaLinha,
           d.CodigoEntidadeGIAF, d.NIF, d.CodigoPaisNIF, x.DataDocumentoRecebimento, x.CodigoDocumentoGIAFRecebimento,
           x.NumRegistoZalreVanRecebimento, x.GuidPDFZalreVanRecebimento, d.IDReceita, r.Descricao AS DescricaoReceita, d.NumUtente,
           d.IDTipoUtente, coalesce(d.NomeUtente, e.nome) AS NomeUtente, x.Estado AS CodigoEstado, d.InseridoEm AS DataDividaInseridoEm,
           (CASE x.Estado WHEN 'PENDENTE' THEN 'Pendente' WHEN 'PAGA' THEN 'Paga' WHEN 'ANULADA' THEN 'Anulada' ELSE x.Estado END)::varchar AS Estado,
           x.ReferenciaMB, d.OrigemID,
           (SELECT 'PR ' || pr.Ano || '/' || pr.ID FROM verbas.TB_PedidosRecibos pr WHERE pr.IDDivida = x.ID AND pr.Estado <> 'DEVOLVIDO'
            ORDER BY pr.CriadoEm DESC LIMIT 1)::varchar AS PedidoRecibo,
           d.ID AS IDDivida, d.Descricao AS DescricaoDivida, d.CodigoDocumentoGIAF, e.nome AS NomeEntidade
    FROM gr.TB_DividasPrestacoes x
    JOIN gr.TB_Dividas d ON d.ID = x.IDDivida
    JOIN gr.TB_CFG_Receita r ON r.ID = d.IDReceita
    LEFT JOIN giaf.entidades e ON e.codigo = d.CodigoEntidadeGIAF;

-- Instalments of debts with a line on the dimensions a login handles revenue on, filtered by CR, SC,
-- client (code, NIF or name), revenue (off when not above 0), billing item, the debt's date, text of the
-- description, state code, ATM reference and origin; each filter off when null or empty.
CREATE FUNCTION verbas.SSP_PesquisaDividasRecebimentos(Login varchar, CentroResponsabilidade varchar, SubCentro varchar,
    Cliente varchar, Receita int, Rubrica int, DataDividaInicial timestamp, DataDividaFinal timestamp, descricao varchar,
    estado varchar, referenciaMB varchar, origemID varchar)
RETURNS TABLE (IdPrestacao int, ValorPrestacao numeric, DataPagamento timestamp, DataLimite timestamp, DescricaoLinha varchar,
    CodigoModoPagamento varchar, IdentificadorPagamento varchar, IdDividaTransferenciaLinha int, CodigoEntidadeGIAF varchar,
    NIF varchar, CodigoPaisNIF varchar, DataDocumentoRecebimento timestamp, CodigoDocumentoGIAFRecebimento varchar,
    NumRegistoZalreVanRecebimento varchar, GuidPDFZalreVanRecebimento varchar, IDReceita int, DescricaoReceita varchar,
    NumUtente varchar, IDTipoUtente varchar, NomeUtente varchar, CodigoEstado varchar, DataDividaInseridoEm timestamp,
    Estado varchar, ReferenciaMB varchar, OrigemID varchar, PedidoRecibo varchar)
LANGUAGE sql STABLE AS $$
    SELECT v.IdPrestacao, v.ValorPrestacao, v.DataPagamento, v.DataLimite, v.DescricaoLinha, v.CodigoModoPagamento,
           v.IdentificadorPagamento, v.IdDividaTransferenciaLinha, v.CodigoEntidadeGIAF, v.NIF, v.CodigoPaisNIF,
           v.DataDocumentoRecebimento, v.CodigoDocumentoGIAFRecebimento, v.NumRegistoZalreVanRecebimento,
           v.GuidPDFZalreVanRecebimento, v.IDReceita, v.DescricaoReceita, v.NumUtente, v.IDTipoUtente, v.NomeUtente, v.CodigoEstado,
           v.DataDividaInseridoEm, v.Estado, v.ReferenciaMB, v.OrigemID, v.PedidoRecibo
    FROM gr.vw_DividasRecebimentos v
    WHERE EXISTS (SELECT 1 FROM gr.TB_DividasLinhas l WHERE l.IDDivida = v.IDDivida
                  AND (coalesce($2, '') = '' OR l.CentroResponsabilidade = $2) AND (coalesce($3, '') = '' OR l.Subcentro = $3)
                  AND ($6 IS NULL OR l.IDRubrica = $6)
                  AND verbas.acesso_dimensao($1, l.CentroResponsabilidade, l.Subcentro, 1))
      AND (coalesce($4, '') = '' OR v.CodigoEntidadeGIAF = $4 OR v.NIF = $4 OR v.NomeUtente ILIKE '%' || $4 || '%')
      AND (coalesce($5, 0) <= 0 OR v.IDReceita = $5)
      AND ($7 IS NULL OR v.DataDividaInseridoEm >= $7::date) AND ($8 IS NULL OR v.DataDividaInseridoEm < $8::date + 1)
      AND (coalesce($9, '') = '' OR v.DescricaoLinha ILIKE '%' || $9 || '%')
      AND (coalesce($10, '') = '' OR v.CodigoEstado = $10)
      AND (coalesce($11, '') = '' OR replace(v.ReferenciaMB, ' ', '') = replace($11, ' ', ''))
      AND (coalesce($12, '') = '' OR v.OrigemID = $12)
    ORDER BY v.DataLimite, v.IdPrestacao
$$;

-- The lines of an instalment's debt, for the instalment's share.
CREATE FUNCTION verbas.SSP_PesquisaDividasRecebimentos_Detalhe(idPrestacao int)
RETURNS TABLE (IdPrestacao int, IDDocumento int, NumLinha int, CentroResponsabilidade varchar, Subcentro varchar, Descricao varchar,
    Valor numeric, DescricaoCentroResponsabilidade varchar, DescricaoSubcentro varchar, Dimensoes varchar, DescricaoDimensoes varchar)
LANGUAGE sql STABLE AS $$
    SELECT x.ID, l.IDDivida, l.NumLinha, l.CentroResponsabilidade, l.Subcentro, l.Descricao, f.Valor, c.Descricao, s.Descricao,
           (l.CentroResponsabilidade || '.' || l.Subcentro || '.' || l.ContaProjeto)::varchar,
           (c.Descricao || '/' || s.Descricao)::varchar
    FROM gr.TB_DividasPrestacoes x
    JOIN gr.TB_DividasLinhas l ON l.IDDivida = x.IDDivida
    JOIN gr.FN_GetDistribuicaoDocumentosByPrestacao(x.ID) f ON f.NumLinha = l.NumLinha
    LEFT JOIN verbas.TB_CentrosResponsabilidade c ON c.CentroResponsabilidade = l.CentroResponsabilidade
    LEFT JOIN verbas.TB_Subcentros s ON s.Subcentro = l.Subcentro
    WHERE x.ID = $1
    ORDER BY l.NumLinha
$$;

-- The revenues debts on a CR.SC are of, and the billing items of one of them those debts use.
CREATE FUNCTION verbas.SSP_PesquisaDividasRecebimentos_Receita(CentroResponsabilidade varchar, SubCentro varchar)
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT r.ID::varchar, r.Descricao FROM gr.TB_Dividas d
    JOIN gr.TB_DividasLinhas l ON l.IDDivida = d.ID
    JOIN gr.TB_CFG_Receita r ON r.ID = d.IDReceita
    WHERE l.CentroResponsabilidade = $1 AND l.Subcentro = $2
    ORDER BY 2
$$;

CREATE FUNCTION verbas.SSP_PesquisaDividasRecebimentos_ReceitaRubrica(CentroResponsabilidade varchar, SubCentro varchar, IDReceita int)
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT rr.ID::varchar, rr.Descricao FROM gr.TB_Dividas d
    JOIN gr.TB_DividasLinhas l ON l.IDDivida = d.ID
    JOIN gr.TB_CFG_ReceitaRubrica rr ON rr.ID = l.IDRubrica
    WHERE l.CentroResponsabilidade = $1 AND l.Subcentro = $2 AND d.IDReceita = $3
    ORDER BY 2
$$;

-- Receipt requests as read: the CR.SC of the instalment's first line, who made the request, and the ERP
-- receipt once the instalment is paid.
CREATE VIEW verbas.vw_PedidosRecibos AS
    SELECT pr.Ano, pr.ID, pr.IDDivida, dl.CentroResponsabilidade AS CR, dl.Subcentro AS SubCentro, pr.Estado, pr.CodCliente,
           pr.NIFCliente, pr.NomeCliente, pr.CodigoBanco, pr.Valor, pr.DataEstado, pr.CriadoPor, pr.CriadoEm,
           x.NumRegistoZalreVanRecebimento AS IDRegistoZalreVan, x.GuidPDFZalreVanRecebimento AS IDdocumentoZalreVan,
           pr.ComprovativoZalreVanRegisto, pr.ComprovativoZalreVanDocumento, verbas.nome_utilizador(pr.CriadoPor) AS EmitidoPor,
           x.CodigoDocumentoGIAFRecebimento AS IDReciboGIAF, pr.Observacao
    FROM verbas.TB_PedidosRecibos pr
    JOIN gr.TB_DividasPrestacoes x ON x.ID = pr.IDDivida
    LEFT JOIN LATERAL (SELECT l.CentroResponsabilidade, l.Subcentro FROM gr.TB_DividasLinhas l WHERE l.IDDivida = x.IDDivida
                       ORDER BY l.NumLinha LIMIT 1) dl ON true;

CREATE FUNCTION verbas.SSP_TB_PedidosRecibos()
RETURNS SETOF verbas.vw_PedidosRecibos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_PedidosRecibos v ORDER BY v.Ano, v.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_PedidosRecibos(Ano int, Id int)
RETURNS SETOF verbas.vw_PedidosRecibos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_PedidosRecibos v WHERE v.Ano = $1 AND v.ID = $2
$$;

-- The year's requests a login may see (its own, or on dimensions it handles revenue on), filtered by
-- client (code, NIF or name), CR, SC, who made them (login or name), state, creation dates, ERP receipt
-- and number; each filter off when null or empty.
CREATE FUNCTION verbas.SSP_Get_PedidosRecibos(Ano int, Login varchar, Cliente varchar, CentroResp varchar, Subcentro varchar,
    EmitidoPor varchar, Estado varchar, DataInicial timestamp, DataFinal timestamp, ReciboGIAF varchar, NumeroPedido int)
RETURNS SETOF verbas.vw_PedidosRecibos LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_PedidosRecibos v
    WHERE v.Ano = $1
      AND (upper(v.CriadoPor) = upper($2) OR verbas.acesso_dimensao($2, v.CR, v.SubCentro, 1))
      AND (coalesce($3, '') = '' OR v.CodCliente = $3 OR v.NIFCliente = $3 OR v.NomeCliente ILIKE '%' || $3 || '%')
      AND (coalesce($4, '') = '' OR v.CR = $4) AND (coalesce($5, '') = '' OR v.SubCentro = $5)
      AND (coalesce($6, '') = '' OR upper(v.CriadoPor) = upper($6) OR v.EmitidoPor ILIKE '%' || $6 || '%')
      AND (coalesce($7, '') = '' OR v.Estado = $7)
      AND ($8 IS NULL OR v.CriadoEm >= $8::date) AND ($9 IS NULL OR v.CriadoEm < $9::date + 1)
      AND (coalesce($10, '') = '' OR v.IDReciboGIAF = $10)
      AND ($11 IS NULL OR v.ID = $11)
    ORDER BY v.ID DESC
$$;

-- A request for an instalment not paid yet; its number is the next of the year, returned in ID.
CREATE FUNCTION verbas.ISP_TB_PedidosRecibos(Ano int, IDDivida int, Estado varchar, CodCliente varchar, NIFCliente varchar,
    NomeCliente varchar, CodigoBanco varchar, Valor numeric, DataEstado timestamp, CriadoPor varchar, CriadoEm timestamp,
    ComprovativoZalreVanRegisto varchar, ComprovativoZalreVanDocumento varchar, INOUT ID int)
LANGUAGE plpgsql AS $$
DECLARE e varchar;
BEGIN
    SELECT x.Estado INTO e FROM gr.TB_DividasPrestacoes x WHERE x.ID = $2;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'A prestação % não existe.', $2;
    END IF;
    IF e <> 'PENDENTE' THEN
        RAISE EXCEPTION 'A prestação % não está por pagar (%).', $2, e;
    END IF;
    LOCK TABLE verbas.TB_PedidosRecibos IN SHARE ROW EXCLUSIVE MODE;
    SELECT coalesce(max(pr.ID), 0) + 1 INTO ID FROM verbas.TB_PedidosRecibos pr WHERE pr.Ano = $1;
    INSERT INTO verbas.TB_PedidosRecibos (Ano, ID, IDDivida, Estado, CodCliente, NIFCliente, NomeCliente, CodigoBanco, Valor,
        DataEstado, CriadoPor, CriadoEm, ComprovativoZalreVanRegisto, ComprovativoZalreVanDocumento)
    VALUES ($1, ID, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13);
END $$;

CREATE FUNCTION verbas.USP_TB_PedidosRecibos(Ano int, ID int, IDDivida int, Estado varchar, CodCliente varchar, NIFCliente varchar,
    NomeCliente varchar, CodigoBanco varchar, Valor numeric, DataEstado timestamp, CriadoPor varchar, CriadoEm timestamp,
    ComprovativoZalreVanRegisto varchar, ComprovativoZalreVanDocumento varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosRecibos pr SET IDDivida = $3, Estado = $4, CodCliente = $5, NIFCliente = $6, NomeCliente = $7,
        CodigoBanco = $8, Valor = $9, DataEstado = $10, CriadoPor = $11, CriadoEm = $12, ComprovativoZalreVanRegisto = $13,
        ComprovativoZalreVanDocumento = $14
    WHERE pr.Ano = $1 AND pr.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_PedidosRecibosDadosZalreVan(Ano int, ID int, ComprovativoZalreVanRegisto varchar,
    ComprovativoZalreVanDocumento varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosRecibos pr SET ComprovativoZalreVanRegisto = $3, ComprovativoZalreVanDocumento = $4
    WHERE pr.Ano = $1 AND pr.ID = $2
$$;

CREATE FUNCTION verbas.USP_TB_PedidosRecibosDevolver(Ano int, ID int, Estado varchar, Observacao varchar)
RETURNS void LANGUAGE sql AS $$
    UPDATE verbas.TB_PedidosRecibos pr SET Estado = $3, Observacao = $4, DataEstado = localtimestamp WHERE pr.Ano = $1 AND pr.ID = $2
$$;

CREATE FUNCTION verbas.DSP_TB_PedidosRecibos(Ano int, Id int)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_PedidosRecibos pr WHERE pr.Ano = $1 AND pr.ID = $2 $$;

-- Cash desks, with the state of their last day
CREATE VIEW giaf.vw_caixas AS
    SELECT c.caixa AS Codigo, c.caixa AS CodigoCaixa, c.descricao AS DescricaoCaixa, c.codigo_tesouraria AS CodigoTesouraria,
           t.descricao AS DescricaoTesouraria, (c.caixa || ' - ' || c.descricao)::varchar AS Descricao,
           c.centro_responsabilidade AS CentroResponsabilidade,
           (SELECT d.estado FROM giaf.caixas_dias d WHERE d.caixa = c.caixa ORDER BY d.data DESC LIMIT 1) AS Estado
    FROM giaf.caixas c JOIN giaf.tesourarias t ON t.codigo = c.codigo_tesouraria;

CREATE FUNCTION verbas.GIAF_SSP_Caixas()
RETURNS SETOF giaf.vw_caixas LANGUAGE sql STABLE AS $$ SELECT * FROM giaf.vw_caixas v ORDER BY v.CodigoCaixa $$;

-- The cash desks a login is responsible for.
CREATE FUNCTION verbas.SSP_Caixas(Login varchar)
RETURNS SETOF giaf.vw_caixas LANGUAGE sql STABLE AS $$
    SELECT v.* FROM giaf.vw_caixas v
    WHERE EXISTS (SELECT 1 FROM giaf.caixas_responsaveis r WHERE r.codigo_tesouraria = v.CodigoTesouraria AND r.caixa = v.CodigoCaixa
                  AND upper(r.login) = upper($1))
    ORDER BY v.CodigoCaixa
$$;

CREATE FUNCTION verbas.SSSP_CaixaResponsavel(login varchar, Caixa varchar)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM giaf.caixas_responsaveis r WHERE r.caixa = $2 AND upper(r.login) = upper($1))
$$;

-- A cash desk with the state of its last day of the year; no row when it has none.
CREATE FUNCTION verbas.GIAF_SSSP_Caixa_UltimoEstado(Ano int, CodigoCaixa varchar)
RETURNS SETOF giaf.vw_caixas LANGUAGE sql STABLE AS $$
    SELECT v.Codigo, v.CodigoCaixa, v.DescricaoCaixa, v.CodigoTesouraria, v.DescricaoTesouraria, v.Descricao, v.CentroResponsabilidade, d.estado
    FROM giaf.vw_caixas v
    JOIN LATERAL (SELECT d.estado FROM giaf.caixas_dias d WHERE d.caixa = v.CodigoCaixa AND d.ano = $1 ORDER BY d.data DESC LIMIT 1) d ON true
    WHERE v.CodigoCaixa = $2
$$;

-- Movements of cash desks; a movement with no client is the final consumer's (Globals.ClienteFinal_*).
CREATE VIEW giaf.vw_caixas_movimentos AS
    SELECT m.tipo_movimento AS TipoMovimento, m.data_criacao AS DataCriacao, m.documento AS Documento, m.banco AS CodigoBanco,
           b.descricao AS DescricaoBanco, m.modo_pagamento AS CodigoModoPagamento, mp.descricao AS DescricaoModoPagamento,
           m.operador AS Operador, m.cliente AS ClienteCodigoGIAF, coalesce(e.nif, '999999990')::varchar AS ClienteNIF,
           coalesce(e.nome, 'CONSUMIDOR FINAL')::varchar AS ClienteNome, m.valor AS Valor, m.estado AS Estado, m.motivo AS Motivo,
           m.esclarecimento AS Esclarecimento, m.id_zalrevan AS ID_ZALREVAN, m.guid_zalrevan AS GUID_ZALREVAN,
           m.caixa AS Caixa, m.data_caixa AS DataCaixa, m.id_dep AS IdDeposito
    FROM giaf.caixas_movimentos m
    JOIN giaf.modos_pagamento mp ON mp.codigo = m.modo_pagamento
    LEFT JOIN giaf.bancos b ON b.codigo = m.banco
    LEFT JOIN giaf.entidades e ON e.codigo = m.cliente;

CREATE FUNCTION verbas.GIAF_SSP_Caixas_Movimentos(CodigoCaixa varchar, Dt timestamp)
RETURNS SETOF giaf.vw_caixas_movimentos LANGUAGE sql STABLE AS $$
    SELECT * FROM giaf.vw_caixas_movimentos v WHERE v.Caixa = $1 AND v.DataCaixa = $2::date ORDER BY v.DataCriacao, v.Documento
$$;

CREATE FUNCTION verbas.GIAF_SSSP_Caixas_Movimentos(Caixa varchar, DataCaixa timestamp, DocumentoGIAF varchar)
RETURNS SETOF giaf.vw_caixas_movimentos LANGUAGE sql STABLE AS $$
    SELECT * FROM giaf.vw_caixas_movimentos v WHERE v.Caixa = $1 AND v.DataCaixa = $2::date AND v.Documento = $3
$$;

-- The year's movements of a cash desk (of all when null) between two days, of a client (code, NIF or
-- name) and with ERP document text; each filter off when null or empty.
CREATE FUNCTION verbas.GIAF_SSP_Caixas_Movimentos_Pesquisa(Ano int, CodigoCaixa varchar, DataInicial timestamp, DataFinal timestamp,
    Cliente varchar, NumDocERP varchar)
RETURNS SETOF giaf.vw_caixas_movimentos LANGUAGE sql STABLE AS $$
    SELECT * FROM giaf.vw_caixas_movimentos v
    WHERE extract(year FROM v.DataCaixa) = $1 AND (coalesce($2, '') = '' OR v.Caixa = $2)
      AND ($3 IS NULL OR v.DataCaixa >= $3::date) AND ($4 IS NULL OR v.DataCaixa <= $4::date)
      AND (coalesce($5, '') = '' OR v.ClienteCodigoGIAF = $5 OR v.ClienteNIF = $5 OR v.ClienteNome ILIKE '%' || $5 || '%')
      AND (coalesce($6, '') = '' OR v.Documento ILIKE '%' || $6 || '%')
    ORDER BY v.DataCaixa, v.DataCriacao
$$;

-- What a cash day received in a payment mode that no deposit holds yet.
CREATE FUNCTION verbas.GIAF_SSP_Caixas_DocumentosPorEmitirDepositos(CodigoCaixa varchar, Dt timestamp, ModoPagamento varchar)
RETURNS SETOF giaf.vw_caixas_movimentos LANGUAGE sql STABLE AS $$
    SELECT * FROM giaf.vw_caixas_movimentos v
    WHERE v.Caixa = $1 AND v.DataCaixa = $2::date AND v.CodigoModoPagamento = $3 AND v.Estado <> 'ANULADO' AND v.IdDeposito IS NULL
    ORDER BY v.DataCriacao
$$;

CREATE FUNCTION verbas.GIAF_SSP_Caixas_Depositos(CodigoCaixa varchar, Dt timestamp)
RETURNS TABLE (ID_DEP varchar, DataCriacao timestamp, CodigoBanco varchar, DescricaoBanco varchar, CodigoModoPagamento varchar,
    DescricaoModoPagamento varchar, Valor numeric, Estado varchar, PedidoEsclarecimento varchar, NumDeposito varchar)
LANGUAGE sql STABLE AS $$
    SELECT d.id_dep, d.data_criacao, d.banco, b.descricao, d.modo_pagamento, mp.descricao,
           CASE d.sinal WHEN '-' THEN -d.valor ELSE d.valor END, d.estado, d.pedido_esclarecimento, d.num_deposito
    FROM giaf.caixas_depositos d
    JOIN giaf.bancos b ON b.codigo = d.banco
    JOIN giaf.modos_pagamento mp ON mp.codigo = d.modo_pagamento
    WHERE d.caixa = $1 AND d.data_caixa = $2::date
    ORDER BY d.data_criacao, d.id_dep
$$;

-- What a cash day received per payment mode; the amount counted at closing is the caller's to fill in.
CREATE FUNCTION verbas.GIAF_SSP_Caixas_Agregado(CodigoCaixa varchar, Dt timestamp)
RETURNS TABLE (CodigoCaixa varchar, Data timestamp, ModoPagamento varchar, DescricaoModoPagamento varchar, Total numeric,
    TotalParaValidacaoEncerramento numeric)
LANGUAGE sql STABLE AS $$
    SELECT $1, $2::date::timestamp, v.CodigoModoPagamento, v.DescricaoModoPagamento, sum(v.Valor), 0::numeric
    FROM giaf.vw_caixas_movimentos v
    WHERE v.Caixa = $1 AND v.DataCaixa = $2::date AND v.Estado <> 'ANULADO'
    GROUP BY v.CodigoModoPagamento, v.DescricaoModoPagamento ORDER BY v.CodigoModoPagamento
$$;

-- What a cash day received per payment mode against what its deposits (not cancelled) took.
CREATE FUNCTION verbas.GIAF_SSP_Caixas_ValidacaoPagamentos(CodigoCaixa varchar, Dt timestamp)
RETURNS TABLE (CodigoCaixa varchar, Data timestamp, CodigoModoPagamento varchar, DescricaoModoPagamento varchar, CX_Total numeric,
    DEP_Total numeric)
LANGUAGE sql STABLE AS $$
    SELECT $1, $2::date::timestamp, mp.codigo, mp.descricao,
           coalesce((SELECT sum(m.valor) FROM giaf.caixas_movimentos m WHERE m.caixa = $1 AND m.data_caixa = $2::date
                     AND m.modo_pagamento = mp.codigo AND m.estado <> 'ANULADO'), 0),
           coalesce((SELECT sum(CASE d.sinal WHEN '-' THEN -d.valor ELSE d.valor END) FROM giaf.caixas_depositos d
                     WHERE d.caixa = $1 AND d.data_caixa = $2::date AND d.modo_pagamento = mp.codigo AND d.estado <> 'ANULADO'), 0)
    FROM giaf.modos_pagamento mp
    WHERE EXISTS (SELECT 1 FROM giaf.caixas_movimentos m WHERE m.caixa = $1 AND m.data_caixa = $2::date AND m.modo_pagamento = mp.codigo
                  AND m.estado <> 'ANULADO')
       OR EXISTS (SELECT 1 FROM giaf.caixas_depositos d WHERE d.caixa = $1 AND d.data_caixa = $2::date AND d.modo_pagamento = mp.codigo
                  AND d.estado <> 'ANULADO')
    ORDER BY mp.codigo
$$;

-- A deposit of a cash day (I_ACAO INS_UPD): a new one (no I_ID_DEP, or one not known) takes what the
-- day received in its payment mode that no deposit holds yet; a known one not cancelled is changed.
-- ANUL cancels a deposit and frees what it held. A deposit is of its cash desk's treasury (I_TESOURARIA,
-- a number for the caller, is not kept). The ERP answers with Gravou 1, or 0 and the error.
CREATE FUNCTION verbas.GIAF_ISP_PROV_CAIXA_DEP(I_ACAO varchar, I_ANO int, I_ID_DEP varchar, I_DATA timestamp, I_TESOURARIA varchar,
    I_CAIXA varchar, I_BANCO varchar, I_VALOR numeric, I_NUM_DOC_GIAF varchar, I_MOD_PAG varchar, I_SINAL varchar,
    I_UTILIZADOR varchar, INOUT Gravou int, INOUT Erro varchar)
LANGUAGE plpgsql AS $$
DECLARE estado_dia varchar;
BEGIN
    Gravou := 0;
    Erro := '';
    IF I_ACAO = 'ANUL' THEN
        UPDATE giaf.caixas_depositos d SET estado = 'ANULADO', utilizador = coalesce(I_UTILIZADOR, d.utilizador)
        WHERE d.id_dep = I_ID_DEP AND d.estado <> 'ANULADO';
        IF NOT FOUND THEN
            Erro := format('O depósito %s não existe ou já está anulado.', I_ID_DEP);
            RETURN;
        END IF;
        UPDATE giaf.caixas_movimentos m SET id_dep = NULL WHERE m.id_dep = I_ID_DEP;
        Gravou := 1;
        RETURN;
    END IF;
    IF I_ACAO IS DISTINCT FROM 'INS_UPD' THEN
        Erro := format('A operação %s não é conhecida.', I_ACAO);
    ELSIF NOT EXISTS (SELECT 1 FROM giaf.caixas c WHERE c.caixa = I_CAIXA) THEN
        Erro := format('A caixa %s não existe.', I_CAIXA);
    ELSIF NOT EXISTS (SELECT 1 FROM giaf.bancos b WHERE b.codigo = I_BANCO) THEN
        Erro := format('O banco %s não existe.', I_BANCO);
    ELSIF NOT EXISTS (SELECT 1 FROM giaf.modos_pagamento mp WHERE mp.codigo = I_MOD_PAG) THEN
        Erro := format('O modo de pagamento %s não existe.', I_MOD_PAG);
    ELSIF coalesce(I_VALOR, 0) <= 0 THEN
        Erro := 'O valor do depósito tem de ser positivo.';
    END IF;
    SELECT d.estado INTO estado_dia FROM giaf.caixas_dias d WHERE d.caixa = I_CAIXA AND d.data = I_DATA::date;
    IF Erro = '' AND estado_dia IN ('CAIXA_VALIDADO', 'CAIXA_REVALIDADO', 'CAIXA_CONTABILIZADO') THEN
        Erro := format('O dia %s da caixa %s já foi validado.', to_char(I_DATA, 'YYYY-MM-DD'), I_CAIXA);
    END IF;
    IF Erro <> '' THEN
        RETURN;
    END IF;
    IF EXISTS (SELECT 1 FROM giaf.caixas_depositos d WHERE d.id_dep = I_ID_DEP) THEN
        UPDATE giaf.caixas_depositos d SET banco = I_BANCO, valor = I_VALOR, num_deposito = I_NUM_DOC_GIAF,
            sinal = coalesce(I_SINAL, d.sinal), utilizador = I_UTILIZADOR
        WHERE d.id_dep = I_ID_DEP AND d.estado <> 'ANULADO';
        IF NOT FOUND THEN
            Erro := format('O depósito %s está anulado.', I_ID_DEP);
            RETURN;
        END IF;
    ELSE
        I_ID_DEP := coalesce(nullif(I_ID_DEP, ''), 'DEP ' || coalesce(I_ANO, extract(year FROM I_DATA)::int) || '/' || nextval('giaf.caixas_depositos_numero'));
        INSERT INTO giaf.caixas_depositos (id_dep, ano, codigo_tesouraria, caixa, data_caixa, banco, modo_pagamento, valor, sinal,
            num_deposito, estado, utilizador)
        SELECT I_ID_DEP, coalesce(I_ANO, extract(year FROM I_DATA)::int), c.codigo_tesouraria, I_CAIXA,
               I_DATA::date, I_BANCO, I_MOD_PAG, I_VALOR, coalesce(I_SINAL, '+'), I_NUM_DOC_GIAF, 'PROVISORIO', I_UTILIZADOR
        FROM giaf.caixas c WHERE c.caixa = I_CAIXA LIMIT 1;
        UPDATE giaf.caixas_movimentos m SET id_dep = I_ID_DEP
        WHERE m.caixa = I_CAIXA AND m.data_caixa = I_DATA::date AND m.modo_pagamento = I_MOD_PAG AND m.estado <> 'ANULADO'
          AND m.id_dep IS NULL;
    END IF;
    Gravou := 1;
END $$;

-- The deposits of a whole cash day: INS_UPD deposits what the day received and no deposit holds yet,
-- one deposit per payment mode, into the bank the cash desk uses for that mode; ANUL cancels the day's
-- deposits.
CREATE FUNCTION verbas.GIAF_ISP_PROV_CAIXA_DEP(I_ACAO varchar, I_DATA timestamp, I_CAIXA varchar, INOUT Gravou int, INOUT Erro varchar)
LANGUAGE plpgsql AS $$
DECLARE m record; r record;
BEGIN
    Gravou := 0;
    Erro := '';
    IF I_ACAO = 'ANUL' THEN
        FOR m IN SELECT d.id_dep FROM giaf.caixas_depositos d WHERE d.caixa = I_CAIXA AND d.data_caixa = I_DATA::date AND d.estado <> 'ANULADO' LOOP
            SELECT * INTO r FROM verbas.GIAF_ISP_PROV_CAIXA_DEP('ANUL', NULL, m.id_dep, I_DATA, NULL, I_CAIXA, NULL, NULL, NULL, NULL, NULL, NULL, 0, '');
        END LOOP;
        Gravou := 1;
        RETURN;
    END IF;
    SELECT string_agg(DISTINCT mv.modo_pagamento, ', ') INTO Erro FROM giaf.caixas_movimentos mv
    JOIN giaf.caixas c ON c.caixa = mv.caixa
    WHERE mv.caixa = I_CAIXA AND mv.data_caixa = I_DATA::date AND mv.estado <> 'ANULADO' AND mv.id_dep IS NULL
      AND NOT EXISTS (SELECT 1 FROM giaf.caixas_bancos b WHERE b.codigo_tesouraria = c.codigo_tesouraria AND b.caixa = c.caixa
                      AND b.modo_pagamento = mv.modo_pagamento);
    IF Erro IS NOT NULL THEN
        Erro := format('A caixa %s não tem banco para depositar os recebimentos em %s.', I_CAIXA, Erro);
        RETURN;
    END IF;
    Erro := '';
    FOR m IN SELECT c.codigo_tesouraria, mv.modo_pagamento, b.banco, sum(mv.valor) AS valor FROM giaf.caixas_movimentos mv
             JOIN giaf.caixas c ON c.caixa = mv.caixa
             JOIN giaf.caixas_bancos b ON b.codigo_tesouraria = c.codigo_tesouraria AND b.caixa = c.caixa AND b.modo_pagamento = mv.modo_pagamento
             WHERE mv.caixa = I_CAIXA AND mv.data_caixa = I_DATA::date AND mv.estado <> 'ANULADO' AND mv.id_dep IS NULL
             GROUP BY c.codigo_tesouraria, mv.modo_pagamento, b.banco ORDER BY mv.modo_pagamento LOOP
        SELECT * INTO r FROM verbas.GIAF_ISP_PROV_CAIXA_DEP('INS_UPD', NULL, NULL, I_DATA, m.codigo_tesouraria, I_CAIXA, m.banco,
            m.valor, NULL, m.modo_pagamento, '+', NULL, 0, '');
        IF r.Gravou = 0 THEN
            RAISE EXCEPTION '%', r.Erro;
        END IF;
        Gravou := 1;
    END LOOP;
    IF Gravou = 0 THEN
        Erro := format('A caixa %s não tem recebimentos por depositar em %s.', I_CAIXA, to_char(I_DATA, 'YYYY-MM-DD'));
    END IF;
END $$;

-- Days of cash desks (each filter off when null) with who opened, closed and validated them and the
-- document-management record of their documents; the states of one day.
CREATE FUNCTION verbas.GIAF_SSP_Caixas_Historico(Ano int, CodigoCaixa varchar, EstadoCaixa varchar, Data timestamp)
RETURNS TABLE (CodigoCaixa varchar, DescricaoCaixa varchar, Data timestamp, Estado varchar, DataAbertura timestamp, AbertoPor varchar,
    AbertoPorNome varchar, DataFecho timestamp, FechadoPor varchar, FechadoPorNome varchar, DataValidacao timestamp, ValidadoPor varchar,
    ValidadoPorNome varchar, ZALREVAN_IdRegisto varchar)
LANGUAGE sql STABLE AS $$
    SELECT d.caixa, c.descricao, d.data::timestamp, d.estado, d.aberto_em, d.aberto_por, verbas.nome_utilizador(d.aberto_por),
           d.fechado_em, d.fechado_por, verbas.nome_utilizador(d.fechado_por), d.validado_em, d.validado_por,
           verbas.nome_utilizador(d.validado_por),
           (SELECT o.id_registo_zalrevan FROM giaf.caixas_documentos o WHERE o.caixa = d.caixa AND o.data_caixa = d.data
            ORDER BY o.inserido_em LIMIT 1)
    FROM giaf.caixas_dias d
    LEFT JOIN giaf.caixas c ON c.caixa = d.caixa AND c.codigo_tesouraria = d.codigo_tesouraria
    WHERE d.ano = $1 AND ($2 IS NULL OR d.caixa = $2) AND ($3 IS NULL OR d.estado = $3) AND ($4 IS NULL OR d.data = $4::date)
    ORDER BY d.data DESC, d.caixa
$$;

CREATE FUNCTION verbas.GIAF_SSP_Caixas_Estados(CodigoCaixa varchar, Dt timestamp)
RETURNS TABLE (CodigoCaixa varchar, DataCaixa timestamp, Data timestamp, Estado varchar, Login varchar, DescricaoEstado varchar)
LANGUAGE sql STABLE AS $$
    SELECT e.caixa, e.data_caixa::timestamp, e.data, e.estado, e.login, replace(e.estado, '_', ' ')::varchar
    FROM giaf.caixas_estados e WHERE e.caixa = $1 AND e.data_caixa = $2::date ORDER BY e.data, e.id
$$;

-- A cash day's change of state (Globals.EstadosCaixas_GIAF): a day is opened once, and only when the
-- cash desk has no other day open; then closed, reopened, validated (again, to revalidate), returned
-- or booked, each from the states it may follow.
CREATE FUNCTION verbas.GIAF_ISP_CAIXA_ESTADO(Ano int, DataCaixa timestamp, Tesouraria varchar, Caixa varchar, Login varchar,
    Estado varchar, Observacoes varchar)
RETURNS void LANGUAGE plpgsql AS $$
DECLARE atual varchar; aberto date; anteriores varchar[];
BEGIN
    IF NOT EXISTS (SELECT 1 FROM giaf.caixas c WHERE c.caixa = $4) THEN
        RAISE EXCEPTION 'A caixa % não existe.', $4;
    END IF;
    SELECT d.estado INTO atual FROM giaf.caixas_dias d WHERE d.caixa = $4 AND d.data = $2::date;
    IF $6 = 'CAIXA_ABERTO' THEN
        IF atual IS NOT NULL THEN
            RAISE EXCEPTION 'O dia % da caixa % já foi aberto.', to_char($2, 'YYYY-MM-DD'), $4;
        END IF;
        SELECT d.data INTO aberto FROM giaf.caixas_dias d WHERE d.caixa = $4 AND d.estado IN ('CAIXA_ABERTO', 'CAIXA_REABERTO') LIMIT 1;
        IF aberto IS NOT NULL THEN
            RAISE EXCEPTION 'A caixa % tem o dia % por fechar.', $4, to_char(aberto, 'YYYY-MM-DD');
        END IF;
        INSERT INTO giaf.caixas_dias (ano, codigo_tesouraria, caixa, data, estado, aberto_em, aberto_por)
        VALUES ($1, $3, $4, $2::date, $6, localtimestamp, $5);
    ELSE
        anteriores := CASE $6
            WHEN 'CAIXA_FECHADO' THEN ARRAY['CAIXA_ABERTO', 'CAIXA_REABERTO']
            WHEN 'CAIXA_REABERTO' THEN ARRAY['CAIXA_FECHADO', 'CAIXA_DEVOLVIDO']
            WHEN 'CAIXA_VALIDADO' THEN ARRAY['CAIXA_FECHADO', 'CAIXA_VALIDADO', 'CAIXA_REVALIDADO']
            WHEN 'CAIXA_REVALIDADO' THEN ARRAY['CAIXA_VALIDADO']
            WHEN 'CAIXA_DEVOLVIDO' THEN ARRAY['CAIXA_FECHADO', 'CAIXA_VALIDADO', 'CAIXA_REVALIDADO']
            WHEN 'CAIXA_CONTABILIZADO' THEN ARRAY['CAIXA_VALIDADO', 'CAIXA_REVALIDADO'] END;
        IF anteriores IS NULL THEN
            RAISE EXCEPTION 'O estado % não é conhecido.', $6;
        END IF;
        IF atual IS NULL OR NOT atual = ANY (anteriores) THEN
            RAISE EXCEPTION 'O dia % da caixa % está %: não pode passar a %.', to_char($2, 'YYYY-MM-DD'), $4, coalesce(atual, 'por abrir'), $6;
        END IF;
        UPDATE giaf.caixas_dias d SET estado = $6,
            fechado_em = CASE WHEN $6 = 'CAIXA_FECHADO' THEN localtimestamp WHEN $6 = 'CAIXA_REABERTO' THEN NULL ELSE d.fechado_em END,
            fechado_por = CASE WHEN $6 = 'CAIXA_FECHADO' THEN $5 WHEN $6 = 'CAIXA_REABERTO' THEN NULL ELSE d.fechado_por END,
            validado_em = CASE WHEN $6 IN ('CAIXA_VALIDADO', 'CAIXA_REVALIDADO') THEN localtimestamp ELSE d.validado_em END,
            validado_por = CASE WHEN $6 IN ('CAIXA_VALIDADO', 'CAIXA_REVALIDADO') THEN $5 ELSE d.validado_por END
        WHERE d.caixa = $4 AND d.data = $2::date;
    END IF;
    INSERT INTO giaf.caixas_estados (codigo_tesouraria, caixa, data_caixa, data, estado, login, observacoes)
    VALUES ($3, $4, $2::date, clock_timestamp()::timestamp, $6, $5, $7);
END $$;

-- Documents archived for a cash day (cash map, deposit proofs), which must have been opened.
CREATE FUNCTION verbas.GIAF_SSP_Caixas_Documentos(Ano int, CodigoCaixa varchar, Data timestamp)
RETURNS TABLE (ANO int, CAIXA varchar, DATA_CAIXA timestamp, TESOURARIA varchar, TIPODOCUMENTO varchar, DESCRICAODOCUMENTO varchar,
    ID_REGISTO_ZALREVAN varchar, ID_DOCUMENTO_ZALREVAN varchar)
LANGUAGE sql STABLE AS $$
    SELECT o.ano, o.caixa, o.data_caixa::timestamp, o.codigo_tesouraria, o.tipo_documento, o.descricao_documento,
           o.id_registo_zalrevan, o.id_documento_zalrevan
    FROM giaf.caixas_documentos o WHERE o.ano = $1 AND o.caixa = $2 AND o.data_caixa = $3::date ORDER BY o.inserido_em
$$;

CREATE FUNCTION verbas.GIAF_ISP_CAIXA_ZALREVAN(ANO int, DATA timestamp, TESOURARIA varchar, CAIXA varchar, ID_REGISTO_ZALREVAN varchar,
    ID_DOCUMENTO_ZALREVAN varchar, TIPO_DOCUMENTO varchar, DESCRICAO_DOCUMENTO varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM giaf.caixas_dias d WHERE d.caixa = $4 AND d.data = $2::date) THEN
        RAISE EXCEPTION 'A caixa % não abriu o dia %.', $4, to_char($2, 'YYYY-MM-DD');
    END IF;
    INSERT INTO giaf.caixas_documentos (ano, data_caixa, codigo_tesouraria, caixa, id_registo_zalrevan, id_documento_zalrevan,
        tipo_documento, descricao_documento)
    VALUES ($1, $2::date, $3, $4, $5, $6, $7, $8);
END $$;

CREATE FUNCTION verbas.GIAF_DSP_CAIXA_ZALREVAN(ANO int, DATA timestamp, TESOURARIA varchar, CAIXA varchar, ID_REGISTO_ZALREVAN varchar,
    ID_DOCUMENTO_ZALREVAN varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM giaf.caixas_documentos o WHERE o.ano = $1 AND o.data_caixa = $2::date AND o.codigo_tesouraria = $3 AND o.caixa = $4
        AND o.id_registo_zalrevan = $5 AND o.id_documento_zalrevan = $6
$$;

-- Payment modes: all, those a cash desk deposits (with the bank), those a cash day received in
CREATE FUNCTION verbas.GIAF_SSP_ModosPagamento()
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT mp.codigo, mp.descricao FROM giaf.modos_pagamento mp ORDER BY mp.descricao
$$;

CREATE FUNCTION verbas.SSP_ModosPagamentoPorCaixa(Caixa varchar)
RETURNS TABLE (Codigo varchar, Descricao varchar, Banco varchar) LANGUAGE sql STABLE AS $$
    SELECT mp.codigo, mp.descricao, b.banco FROM giaf.caixas_bancos b JOIN giaf.modos_pagamento mp ON mp.codigo = b.modo_pagamento
    WHERE b.caixa = $1 ORDER BY mp.descricao
$$;

CREATE FUNCTION verbas.GIAF_SSP_ModosPagamentoByCaixaData(Caixa varchar, DataCaixa timestamp)
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT DISTINCT mp.codigo, mp.descricao FROM giaf.caixas_movimentos m JOIN giaf.modos_pagamento mp ON mp.codigo = m.modo_pagamento
    WHERE m.caixa = $1 AND m.data_caixa = $2::date AND m.estado <> 'ANULADO' ORDER BY mp.descricao
$$;

-- Changes the payment mode of a movement the cash desk has not deposited yet, on a day still open; the
-- ERP's answer is the error text, empty when none.
CREATE FUNCTION verbas.GIAF_USP_MOD_PAG(Documento varchar, ModoPagamento varchar, Login varchar, INOUT ERRO_MSG varchar)
LANGUAGE plpgsql AS $$
DECLARE m giaf.caixas_movimentos; estado_dia varchar;
BEGIN
    ERRO_MSG := '';
    SELECT * INTO m FROM giaf.caixas_movimentos x WHERE x.documento = $1;
    IF NOT FOUND OR m.estado = 'ANULADO' THEN
        ERRO_MSG := format('O documento %s não existe ou está anulado.', $1);
        RETURN;
    END IF;
    IF NOT EXISTS (SELECT 1 FROM giaf.modos_pagamento mp WHERE mp.codigo = $2) THEN
        ERRO_MSG := format('O modo de pagamento %s não existe.', $2);
        RETURN;
    END IF;
    IF m.id_dep IS NOT NULL THEN
        ERRO_MSG := format('O documento %s já foi depositado (%s).', $1, m.id_dep);
        RETURN;
    END IF;
    SELECT d.estado INTO estado_dia FROM giaf.caixas_dias d WHERE d.caixa = m.caixa AND d.data = m.data_caixa;
    IF estado_dia IS NOT NULL AND estado_dia NOT IN ('CAIXA_ABERTO', 'CAIXA_REABERTO') THEN
        ERRO_MSG := format('O dia %s da caixa %s já está fechado.', to_char(m.data_caixa, 'YYYY-MM-DD'), m.caixa);
        RETURN;
    END IF;
    UPDATE giaf.caixas_movimentos x SET modo_pagamento = $2,
        esclarecimento = concat_ws('; ', x.esclarecimento, format('Modo de pagamento %s alterado para %s por %s', m.modo_pagamento, $2, $3))
    WHERE x.id = m.id;
END $$;

-- Instalments a cash desk may take payment of (for a login responsible for some cash desk): of a
-- client's debts of the year still to pay, those with a receipt request waiting (submitted in the
-- year), or those without one (direct revenue).
CREATE VIEW gr.vw_DividasCaixa AS
    SELECT v.IdPrestacao AS ID, v.CodigoEntidadeGIAF, v.DescricaoLinha AS Descricao, v.ValorPrestacao AS Valor, v.CodigoDocumentoGIAF,
           (CASE WHEN pr.Ano IS NULL THEN 'RECEITA_DIRETA' ELSE 'PEDIDO_RECIBO' END)::varchar AS TipoMovimento,
           extract(year FROM v.DataDividaInseridoEm)::int AS AnoDivida, pr.Ano AS AnoPedidoRecibo
    FROM gr.vw_DividasRecebimentos v
    LEFT JOIN verbas.TB_PedidosRecibos pr ON pr.IDDivida = v.IdPrestacao AND pr.Estado = 'SUBMETIDO'
    WHERE v.CodigoEstado = 'PENDENTE';

CREATE FUNCTION verbas.SSP_GetDividasByCod(Ano int, CodigoCliente varchar, Login varchar, PedidosRecibo boolean)
RETURNS TABLE (ID int, CodigoEntidadeGIAF varchar, Descricao varchar, Valor numeric, CodigoDocumentoGIAF varchar, TipoMovimento varchar)
LANGUAGE sql STABLE AS $$
    SELECT v.ID, v.CodigoEntidadeGIAF, v.Descricao, v.Valor, v.CodigoDocumentoGIAF, v.TipoMovimento FROM gr.vw_DividasCaixa v
    WHERE v.CodigoEntidadeGIAF = $2
      AND CASE WHEN $4 THEN v.AnoPedidoRecibo = $1 ELSE v.AnoPedidoRecibo IS NULL AND v.AnoDivida = $1 END
      AND EXISTS (SELECT 1 FROM giaf.caixas_responsaveis r WHERE upper(r.login) = upper($3))
    ORDER BY v.ID
$$;

CREATE FUNCTION verbas.SSSP_GetDividasByID(ID int, CodigoCliente varchar, Login varchar)
RETURNS TABLE (ID int, CodigoEntidadeGIAF varchar, Descricao varchar, Valor numeric, CodigoDocumentoGIAF varchar, TipoMovimento varchar)
LANGUAGE sql STABLE AS $$
    SELECT v.ID, v.CodigoEntidadeGIAF, v.Descricao, v.Valor, v.CodigoDocumentoGIAF, v.TipoMovimento FROM gr.vw_DividasCaixa v
    WHERE v.ID = $1 AND v.CodigoEntidadeGIAF = $2
      AND EXISTS (SELECT 1 FROM giaf.caixas_responsaveis r WHERE upper(r.login) = upper($3))
$$;

-- Whether an ERP document charged a debt that revenue management holds.
CREATE FUNCTION gr.GV_ESP_CodigoDocumentoGIAF(CodigoDocumentoGIAF varchar)
RETURNS boolean LANGUAGE sql STABLE AS $$
    SELECT EXISTS (SELECT 1 FROM gr.TB_Dividas d WHERE d.CodigoDocumentoGIAF = $1)
$$;

-- Revenues: by ID and applicability (each off when null); those a cash desk charges (any cash desk when
-- null), applicable or not, that a login responsible for the cash desk may charge, for national clients
-- or foreign ones (each off when null).
CREATE FUNCTION gr.SSP_TB_CFG_Receita(ID int, Aplicavel boolean)
RETURNS SETOF gr.TB_CFG_Receita LANGUAGE sql STABLE AS $$
    SELECT * FROM gr.TB_CFG_Receita r WHERE ($1 IS NULL OR r.ID = $1) AND ($2 IS NULL OR r.Aplicavel = $2) ORDER BY r.Descricao
$$;

CREATE FUNCTION gr.GV_SSP_TB_CFG_ReceitabyCaixa(caixa varchar, aplicavel boolean, login varchar, Nacional boolean)
RETURNS SETOF gr.TB_CFG_Receita LANGUAGE sql STABLE AS $$
    SELECT r.* FROM gr.TB_CFG_Receita r
    WHERE EXISTS (SELECT 1 FROM gr.TB_CFG_Receita_Caixa rc WHERE rc.IDReceita = r.ID AND ($1 IS NULL OR rc.Caixa = $1)
                  AND ($3 IS NULL OR EXISTS (SELECT 1 FROM giaf.caixas_responsaveis cr WHERE cr.caixa = rc.Caixa AND upper(cr.login) = upper($3))))
      AND ($2 IS NULL OR r.Aplicavel = $2) AND ($4 IS NULL OR r.Nacional IS NULL OR r.Nacional = $4)
    ORDER BY r.Descricao
$$;

-- The payment modes a revenue takes.
CREATE FUNCTION gr.GV_SSP_TB_CFG_Receita_ModoPagamento(idReceita int)
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT mp.codigo, mp.descricao FROM gr.TB_CFG_Receita_ModoPagamento m JOIN giaf.modos_pagamento mp ON mp.codigo = m.ModoPagamento
    WHERE m.IDReceita = $1 ORDER BY mp.descricao
$$;

-- How an amount of a revenue charged on a dimension (the revenue's own when the caller gives "") is
-- shared: each overhead for the revenue (from any dimension, or from that one) takes its percentage,
-- rounded to the cent; the dimension keeps the rest.
CREATE FUNCTION gr.FN_GetDistribuicaoOverheadsEReceitaByDimensao(idReceita int, centroResponsabilidade varchar, subcentro varchar,
    contaProjeto varchar, valor numeric)
RETURNS TABLE (CentroResponsabilidade varchar, Subcentro varchar, ContaProjeto varchar, Percentagem numeric, ValorOverheadCalculado numeric)
LANGUAGE sql STABLE AS $$
    WITH dim AS (
        SELECT coalesce(nullif($2, ''), r.CentroResponsabilidade) AS cr, coalesce(nullif($3, ''), r.Subcentro) AS sc,
               coalesce(nullif($4, ''), r.ContaProjeto) AS cp
        FROM gr.TB_CFG_Receita r WHERE r.ID = $1),
    ovh AS (
        SELECT o.ID, o.CentroResponsabilidade, o.Subcentro, o.ContaProjeto, o.Percentagem, round($5 * o.Percentagem / 100, 2) AS valor
        FROM gr.TB_CFG_Receita_Overheads o, dim
        WHERE o.IDReceita = $1 AND (o.CentroResponsabilidadeOrigem IS NULL OR o.CentroResponsabilidadeOrigem = dim.cr)
          AND (o.SubcentroOrigem IS NULL OR o.SubcentroOrigem = dim.sc))
    SELECT x.cr, x.sc, x.cp, x.pct, x.valor FROM (
        SELECT 0 AS ordem, ovh.ID AS id, ovh.CentroResponsabilidade AS cr, ovh.Subcentro AS sc, ovh.ContaProjeto AS cp,
               ovh.Percentagem AS pct, ovh.valor FROM ovh
        UNION ALL
        SELECT 1, 0, dim.cr, dim.sc, dim.cp, 100 - coalesce((SELECT sum(ovh.Percentagem) FROM ovh), 0),
               $5 - coalesce((SELECT sum(ovh.valor) FROM ovh), 0) FROM dim) x
    ORDER BY x.ordem, x.id
$$;

-- Billing items of a revenue: all (read one by one by the DS), by ID (off when null), or those for
-- national clients or foreign ones (off when null); the ERP item's description with each.
CREATE VIEW gr.vw_CFG_ReceitaRubrica AS
    SELECT rr.ID, rr.IDReceita, rr.Descricao, rr.CodigoRubricaGIAF::varchar AS CodigoRubricaGIAF, g.descricao AS DescricaoRubricaGIAF,
           rr.Valor, rr.ValorAlteravel, rr.RubricaTaxaIva, rr.IsentoIva, rr.MotivoIsencaoIva, rr.MotivoIsencaoIvaAlteravel, rr.Opcional,
           rr.InseridoEm, rr.InseridoPor, rr.AlteradoEm, rr.AlteradoPor, rr.Nacional
    FROM gr.TB_CFG_ReceitaRubrica rr LEFT JOIN giaf.rubricas_faturacao g ON g.codigo = rr.CodigoRubricaGIAF;

CREATE FUNCTION gr.SSP_TB_CFG_ReceitaRubrica(IDReceita int, ID int)
RETURNS SETOF gr.vw_CFG_ReceitaRubrica LANGUAGE sql STABLE AS $$
    SELECT * FROM gr.vw_CFG_ReceitaRubrica v WHERE v.IDReceita = $1 AND ($2 IS NULL OR v.ID = $2) ORDER BY v.ID
$$;

CREATE FUNCTION gr.GV_SSP_TB_CFG_ReceitaRubrica(receita int)
RETURNS SETOF gr.vw_CFG_ReceitaRubrica LANGUAGE sql STABLE AS $$
    SELECT * FROM gr.vw_CFG_ReceitaRubrica v WHERE v.IDReceita = $1 ORDER BY v.ID
$$;

CREATE FUNCTION gr.GV_SSP_TB_CFG_ReceitaRubrica(receita int, Nacional boolean)
RETURNS SETOF gr.vw_CFG_ReceitaRubrica LANGUAGE sql STABLE AS $$
    SELECT * FROM gr.vw_CFG_ReceitaRubrica v WHERE v.IDReceita = $1 AND ($2 IS NULL OR v.Nacional IS NULL OR v.Nacional = $2) ORDER BY v.ID
$$;

-- ERP billing items of a CR (and those of every CR) whose code is the filter or whose description
-- contains it, at most nResultados; VAT exemption reasons.
CREATE FUNCTION verbas.GIAF_SSP_RubricasFacturacao(Filtro varchar, centroResp varchar, nResultados int)
RETURNS TABLE (CODIGO int, DESCRICAO varchar, RubricaTaxaIva numeric, ValorBase numeric, IvaIncluido varchar, PodeAlterarValor varchar)
LANGUAGE sql STABLE AS $$
    SELECT g.codigo, g.descricao, g.taxa_iva, g.valor_base, g.iva_incluido, g.pode_alterar_valor FROM giaf.rubricas_faturacao g
    WHERE (g.centro_responsabilidade IS NULL OR g.centro_responsabilidade = $2)
      AND (coalesce($1, '') = '' OR g.codigo::varchar = $1 OR g.descricao ILIKE '%' || $1 || '%')
    ORDER BY g.descricao LIMIT $3
$$;

CREATE FUNCTION verbas.GIAF_SSP_MotivoIsencao()
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT m.codigo, m.descricao FROM giaf.motivos_isencao_iva m ORDER BY m.codigo
$$;

-- Internal transfers (Estado: Globals.EstadoTransferenciaInterna; TipoTransferenciasInternas:
-- Globals.TiposTransferenciaInterna, or a type of the ERP). Their number is the next of the year.
CREATE FUNCTION verbas.GIAF_SSP_TipoTransferenciasInternas()
RETURNS TABLE (Codigo varchar, Descricao varchar) LANGUAGE sql STABLE AS $$
    SELECT t.codigo, t.descricao FROM giaf.tipos_transferencias_internas t ORDER BY t.descricao
$$;

CREATE FUNCTION verbas.SSSP_TB_TransferenciasInternas(Ano int, Id int)
RETURNS SETOF verbas.TB_TransferenciasInternas LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TransferenciasInternas t WHERE t.Ano = $1 AND t.ID = $2
$$;

-- A transfer moves a positive amount from one dimension to another; the ID given is not kept, the new
-- one is returned.
CREATE FUNCTION verbas.ISP_TB_TransferenciasInternas(Ano int, CentroResponsabilidadeDebito varchar,
    CentroResponsabilidadeDebitoDescricao varchar, SubCentroDebito varchar, SubCentroDebitoDescricao varchar, ContaProjetoDebito varchar,
    CentroResponsabilidadeCredito varchar, CentroResponsabilidadeCreditoDescricao varchar, SubCentroCredito varchar,
    SubCentroCreditoDescricao varchar, ContaProjetoCredito varchar, Valor numeric, TipoTransferenciasInternas varchar,
    TipoTransferenciasInternasDescricao varchar, DataPretendidaEfectivacao timestamp, Estado varchar, Observacoes varchar,
    InseridoEm timestamp, InseridoPor_Nome varchar, InseridoPor varchar, AlteradoEm timestamp, AlteradoPor_Nome varchar,
    AlteradoPor varchar, INOUT ID int)
LANGUAGE plpgsql AS $$
BEGIN
    IF coalesce($12, 0) <= 0 THEN
        RAISE EXCEPTION 'O valor da transferência interna tem de ser positivo.';
    END IF;
    IF ($2, $4, coalesce($6, '')) = ($7, $9, coalesce($11, '')) THEN
        RAISE EXCEPTION 'A transferência interna debita e credita a mesma dimensão (%.%).', $2, $4;
    END IF;
    LOCK TABLE verbas.TB_TransferenciasInternas IN SHARE ROW EXCLUSIVE MODE;
    SELECT coalesce(max(t.ID), 0) + 1 INTO ID FROM verbas.TB_TransferenciasInternas t WHERE t.Ano = $1;
    INSERT INTO verbas.TB_TransferenciasInternas (Ano, ID, CentroResponsabilidadeDebito, CentroResponsabilidadeDebitoDescricao,
        SubCentroDebito, SubCentroDebitoDescricao, ContaProjetoDebito, CentroResponsabilidadeCredito, CentroResponsabilidadeCreditoDescricao,
        SubCentroCredito, SubCentroCreditoDescricao, ContaProjetoCredito, Valor, TipoTransferenciasInternas,
        TipoTransferenciasInternasDescricao, DataPretendidaEfectivacao, Estado, DataEstado, Observacoes, InseridoEm, InseridoPor_Nome,
        InseridoPor, AlteradoEm, AlteradoPor_Nome, AlteradoPor)
    VALUES ($1, ID, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, localtimestamp, $17, $18, $19, $20, $21, $22, $23);
END $$;

-- A transfer that exists and may still change: not executed, closed or rejected.
CREATE FUNCTION verbas.transferencia_alteravel(ano int, id int) RETURNS void LANGUAGE plpgsql AS $$
DECLARE e varchar;
BEGIN
    SELECT t.Estado INTO e FROM verbas.TB_TransferenciasInternas t WHERE t.Ano = $1 AND t.ID = $2;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'A transferência interna %/% não existe.', $2, $1;
    END IF;
    IF e IN ('EXECUTADO', 'ENCERRADO', 'REJEITADO') THEN
        RAISE EXCEPTION 'A transferência interna %/% está %: já não pode ser alterada.', $2, $1, e;
    END IF;
END $$;

CREATE FUNCTION verbas.USP_TB_TransferenciasInternas(Ano int, ID int, CentroResponsabilidadeDebito varchar,
    CentroResponsabilidadeDebitoDescricao varchar, SubCentroDebito varchar, SubCentroDebitoDescricao varchar, ContaProjetoDebito varchar,
    CentroResponsabilidadeCredito varchar, CentroResponsabilidadeCreditoDescricao varchar, SubCentroCredito varchar,
    SubCentroCreditoDescricao varchar, ContaProjetoCredito varchar, Valor numeric, TipoTransferenciasInternas varchar,
    TipoTransferenciasInternasDescricao varchar, DataPretendidaEfectivacao timestamp, Estado varchar, Observacoes varchar,
    AlteradoEm timestamp, AlteradoPor_Nome varchar, AlteradoPor varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.transferencia_alteravel($1, $2);
    IF coalesce($13, 0) <= 0 THEN
        RAISE EXCEPTION 'O valor da transferência interna tem de ser positivo.';
    END IF;
    UPDATE verbas.TB_TransferenciasInternas t SET CentroResponsabilidadeDebito = $3, CentroResponsabilidadeDebitoDescricao = $4,
        SubCentroDebito = $5, SubCentroDebitoDescricao = $6, ContaProjetoDebito = $7, CentroResponsabilidadeCredito = $8,
        CentroResponsabilidadeCreditoDescricao = $9, SubCentroCredito = $10, SubCentroCreditoDescricao = $11, ContaProjetoCredito = $12,
        Valor = $13, TipoTransferenciasInternas = $14, TipoTransferenciasInternasDescricao = $15, DataPretendidaEfectivacao = $16,
        DataEstado = CASE WHEN t.Estado = $17 THEN t.DataEstado ELSE localtimestamp END, Estado = $17, Observacoes = $18,
        AlteradoEm = $19, AlteradoPor_Nome = $20, AlteradoPor = $21
    WHERE t.Ano = $1 AND t.ID = $2;
END $$;

-- A transfer the ERP executed or closed stays.
CREATE FUNCTION verbas.DSP_TB_TransferenciasInternas(Ano int, Id int) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM verbas.TB_TransferenciasInternas t WHERE t.Ano = $1 AND t.ID = $2 AND t.Estado IN ('EXECUTADO', 'ENCERRADO')) THEN
        RAISE EXCEPTION 'A transferência interna %/% já foi executada: não pode ser removida.', $2, $1;
    END IF;
    DELETE FROM verbas.TB_TransferenciasInternas t WHERE t.Ano = $1 AND t.ID = $2;
END $$;

-- State changes: plain, by the administration's validation, and by the unit's (each recording who).
CREATE FUNCTION verbas.USP_TB_TransferenciasInternas_AlteraEstado(Ano int, Id int, Estado varchar, Nome varchar, Login varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.transferencia_alteravel($1, $2);
    UPDATE verbas.TB_TransferenciasInternas t SET Estado = $3, DataEstado = localtimestamp, AlteradoEm = localtimestamp,
        AlteradoPor_Nome = $4, AlteradoPor = $5
    WHERE t.Ano = $1 AND t.ID = $2;
END $$;

CREATE FUNCTION verbas.USP_TB_TransferenciasInternas_Validacao(Ano int, Id int, Estado varchar, Observacoes varchar, Nome varchar, Login varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.transferencia_alteravel($1, $2);
    UPDATE verbas.TB_TransferenciasInternas t SET Estado = $3, DataEstado = localtimestamp, Observacoes = $4,
        AutorizadoADM_Em = localtimestamp, AutorizadoADM_Por_Nome = $5, AutorizadoADM_Por = $6,
        AlteradoEm = localtimestamp, AlteradoPor_Nome = $5, AlteradoPor = $6
    WHERE t.Ano = $1 AND t.ID = $2;
END $$;

CREATE FUNCTION verbas.USP_TB_TransferenciasInternas_ValidacaoUO(Ano int, Id int, Estado varchar, Observacoes varchar, Nome varchar, Login varchar)
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    PERFORM verbas.transferencia_alteravel($1, $2);
    UPDATE verbas.TB_TransferenciasInternas t SET Estado = $3, DataEstado = localtimestamp, Observacoes = $4,
        AutorizadoUO_Em = localtimestamp, AutorizadoUO_Por_Nome = $5, AutorizadoUO_Por = $6,
        AlteradoEm = localtimestamp, AlteradoPor_Nome = $5, AlteradoPor = $6
    WHERE t.Ano = $1 AND t.ID = $2;
END $$;

-- Transfers as listed: each dimension with its descriptions, and the ERP's notes once it processed them.
CREATE VIEW verbas.vw_TransferenciasInternas_List AS
    SELECT (t.CentroResponsabilidadeDebito || '.' || t.SubCentroDebito || coalesce('.' || t.ContaProjetoDebito, '') || ' - '
            || coalesce(t.CentroResponsabilidadeDebitoDescricao, '') || '/' || coalesce(t.SubCentroDebitoDescricao, ''))::varchar AS DimensaoDebitoDescricao,
           (t.CentroResponsabilidadeCredito || '.' || t.SubCentroCredito || coalesce('.' || t.ContaProjetoCredito, '') || ' - '
            || coalesce(t.CentroResponsabilidadeCreditoDescricao, '') || '/' || coalesce(t.SubCentroCreditoDescricao, ''))::varchar AS DimensaoCreditoDescricao,
           g.observacoes AS ObservacoesGIAF, t.*
    FROM verbas.TB_TransferenciasInternas t
    LEFT JOIN giaf.transferencias_internas g ON g.ano = t.Ano AND g.id = t.ID;

-- The year's transfers a login may see (its own, or debiting or crediting a dimension it handles
-- transfers on), filtered by the dimensions' CRs and project accounts and the state (each off when
-- null or empty).
CREATE FUNCTION verbas.SSP_GetTransferenciasInternas(Ano int, Login varchar, CentroResponsabilidadeDebito varchar,
    CentroResponsabilidadeCredito varchar, ContaProjetoDebito varchar, ContaProjetoCredito varchar, Estado varchar)
RETURNS SETOF verbas.vw_TransferenciasInternas_List LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_TransferenciasInternas_List t
    WHERE t.Ano = $1
      AND (upper(t.InseridoPor) = upper($2) OR verbas.acesso_dimensao($2, t.CentroResponsabilidadeDebito, t.SubCentroDebito, 2)
           OR verbas.acesso_dimensao($2, t.CentroResponsabilidadeCredito, t.SubCentroCredito, 2))
      AND (coalesce($3, '') = '' OR t.CentroResponsabilidadeDebito = $3) AND (coalesce($4, '') = '' OR t.CentroResponsabilidadeCredito = $4)
      AND (coalesce($5, '') = '' OR t.ContaProjetoDebito = $5) AND (coalesce($6, '') = '' OR t.ContaProjetoCredito = $6)
      AND (coalesce($7, '') = '' OR t.Estado = $7)
    ORDER BY t.ID DESC
$$;

CREATE FUNCTION verbas.SSP_GetTransferenciasInternasDeRetificacaoDeOverheads()
RETURNS SETOF verbas.vw_TransferenciasInternas_List LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.vw_TransferenciasInternas_List t WHERE t.TipoTransferenciasInternas = 'GR_DISTR_OVH' ORDER BY t.Ano DESC, t.ID DESC
$$;

-- Groups of subcentre types; the group of a subcentre type (or, with none, of the type of the
-- subcentre of a dimension "CR.SC"), no row when it has none.
CREATE FUNCTION verbas.SSP_GetTransferenciasInternasGrupos()
RETURNS TABLE (Ano int, TipoSubCentro varchar, TipoSubCentroDescricao varchar, Grupo varchar) LANGUAGE sql STABLE AS $$
    SELECT g.Ano, g.TipoSubCentro, t.descricao, g.Grupo FROM verbas.TB_TransferenciasInternasGrupos g
    JOIN giaf.tipos_subcentro t ON t.codigo = g.TipoSubCentro ORDER BY g.Ano DESC, g.TipoSubCentro
$$;

CREATE FUNCTION verbas.SSSP_TB_TransferenciasInternasGrupos(Ano int, TipoSubCentro varchar)
RETURNS TABLE (Ano int, TipoSubCentro varchar, TipoSubCentroDescricao varchar, Grupo varchar) LANGUAGE sql STABLE AS $$
    SELECT g.* FROM verbas.SSP_GetTransferenciasInternasGrupos() g WHERE g.Ano = $1 AND g.TipoSubCentro = $2
$$;

CREATE FUNCTION verbas.ISP_TB_TransferenciasInternasGrupos(Ano int, TipoSubCentro varchar, GrupoCodigo varchar)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_TransferenciasInternasGrupos VALUES ($1, $2, $3) $$;

CREATE FUNCTION verbas.DSP_TB_TransferenciasInternasGrupos(Ano int, TipoSubCentro varchar)
RETURNS void LANGUAGE sql AS $$ DELETE FROM verbas.TB_TransferenciasInternasGrupos g WHERE g.Ano = $1 AND g.TipoSubCentro = $2 $$;

CREATE FUNCTION verbas.SSSP_GetTransferenciasInternasGrupo(ano int, tipoSC varchar, dimensoes varchar)
RETURNS TABLE (Grupo varchar) LANGUAGE sql STABLE AS $$
    SELECT g.Grupo FROM verbas.TB_TransferenciasInternasGrupos g
    WHERE g.Ano = $1 AND g.TipoSubCentro = coalesce(nullif($2, ''),
        (SELECT s.TipoSubcentro FROM verbas.TB_Subcentros s WHERE s.Subcentro = split_part($3, '.', 2)))
$$;

-- Rules between groups and project accounts
CREATE FUNCTION verbas.SSP_GetRegrasTransferenciasInternas(Ano int)
RETURNS SETOF verbas.TB_TransferenciasInternasRegras LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TransferenciasInternasRegras r WHERE r.Ano = $1
    ORDER BY r.GrupoTipoSubCentro_Debito, r.ContaProjeto_Debito, r.GrupoTipoSubCentro_Credito, r.ContaProjeto_Credito
$$;

CREATE FUNCTION verbas.SSSP_TB_TransferenciasInternasRegras(Ano int, Grupo_Debito varchar, CP_Debito varchar, Grupo_Credito varchar,
    CP_Credito varchar)
RETURNS SETOF verbas.TB_TransferenciasInternasRegras LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_TransferenciasInternasRegras r WHERE r.Ano = $1 AND r.GrupoTipoSubCentro_Debito = $2
        AND r.ContaProjeto_Debito = $3 AND r.GrupoTipoSubCentro_Credito = $4 AND r.ContaProjeto_Credito = $5
$$;

CREATE FUNCTION verbas.ISP_TB_TransferenciasInternasRegra(Ano int, GrupoTipoSubCentro_Debito varchar, ContaProjeto_Debito varchar,
    GrupoTipoSubCentro_Credito varchar, ContaProjeto_Credito varchar, RequerValidacao boolean)
RETURNS void LANGUAGE sql AS $$ INSERT INTO verbas.TB_TransferenciasInternasRegras VALUES ($1, $2, $3, $4, $5, $6) $$;

CREATE FUNCTION verbas.DSP_TB_TransferenciasInternasRegras(Ano int, GrupoTipoSubCentro_Debito varchar, ContaProjeto_Debito varchar,
    GrupoTipoSubCentro_Credito varchar, ContaProjeto_Credito varchar)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM verbas.TB_TransferenciasInternasRegras r WHERE r.Ano = $1 AND r.GrupoTipoSubCentro_Debito = $2
        AND r.ContaProjeto_Debito = $3 AND r.GrupoTipoSubCentro_Credito = $4 AND r.ContaProjeto_Credito = $5
$$;

-- Dashboard: the active queries of a category, one query, and the procedure of the seeded one: the
-- year's ERP balances of a CR's dimensions, less what requests and transfers not processed yet hold
-- (as 050 counts them).
CREATE FUNCTION verbas.SSP_TB_ConsultasDasboard(Categoria varchar)
RETURNS SETOF verbas.TB_ConsultasDasboard LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ConsultasDasboard c WHERE c.Categoria = $1 AND c.Ativa ORDER BY c.ID
$$;

CREATE FUNCTION verbas.SSSP_TB_ConsultasDasboard(ID int)
RETURNS SETOF verbas.TB_ConsultasDasboard LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_ConsultasDasboard c WHERE c.ID = $1
$$;

CREATE FUNCTION verbas.SSP_Dashboard_SaldosDimensoes(Ano int, CR varchar)
RETURNS TABLE (Dimensao varchar, Descricao varchar, Saldo numeric, PedidosPorProcessar numeric, TransferenciasPorProcessar numeric,
    SaldoDisponivel numeric)
LANGUAGE sql STABLE AS $$
    SELECT x.dim, x.descricao, x.saldo, x.pedidos, x.transferencias, x.saldo - x.pedidos - x.transferencias FROM (
        SELECT (d.centro_responsabilidade || '.' || d.subcentro || '.' || d.conta_projeto)::varchar AS dim,
               (coalesce(c.descricao, d.centro_responsabilidade) || '/' || s.descricao)::varchar AS descricao, d.saldo,
               verbas.SSSP_TB_PedidosDespesa_DaTotalPendente(d.ano, d.centro_responsabilidade, d.subcentro, d.conta_projeto) AS pedidos,
               verbas.SSSP_TB_TransferenciasInternas_DaTotalPendente(d.ano, d.centro_responsabilidade, d.subcentro, d.conta_projeto) AS transferencias
        FROM giaf.saldos_dimensoes d
        JOIN giaf.subcentros s ON s.subcentro = d.subcentro
        LEFT JOIN giaf.centros_responsabilidade c ON c.ano = d.ano AND c.centro_responsabilidade = d.centro_responsabilidade
        WHERE d.ano = $1 AND d.centro_responsabilidade = $2 AND d.despesa_receita = 'D') x
    ORDER BY x.dim
$$;

-- Seed: payment modes, billing items and VAT exemption reasons of the ERP, transfer types; CR93 with an
-- operating and a service subcentre (their ERP balances of 2093), the service one managed by
-- responsavel.receita, who also authorises for CR93; cash desk 93 of treasury 1 (responsible:
-- tesoureiro.caixa) with the day 2093-03-01 received (three movements and a cancelled one); a revenue
-- charged at cash desk 93 with two billing items, two payment modes and an overhead of 10% for CR93.FUN93;
-- a debt of 2093 of client 10001 on CR93.PRS93 in two instalments, the first paid, charged by the ERP's
-- invoice for invoice request 9301; transfer groups of 2093; the dashboard's query of the CR balances.
INSERT INTO giaf.modos_pagamento VALUES
    ('NU', 'Numerário'), ('MB', 'Multibanco'), ('CH', 'Cheque'), ('TB', 'Transferência bancária');

INSERT INTO giaf.rubricas_faturacao VALUES
    (9301, 'Fotocópias', 23, 0.05, 'S', 'N', NULL),
    (9302, 'Encadernações', 23, 2.50, 'N', 'S', 'CR93'),
    (9303, 'Formação', 0, 0, 'N', 'S', 'CR10');
INSERT INTO giaf.motivos_isencao_iva VALUES
    ('M07', 'Isento artigo 9.º do CIVA'), ('M99', 'Não sujeito; não tributado');
INSERT INTO giaf.tipos_transferencias_internas VALUES
    ('GR_DISTR_OVH', 'Distribuição Manual de Overheads'), ('PRQ_PAG_DIM', 'Parques: Pagamento por Verbas de Dimensões'),
    ('REFORCO', 'Reforço de dimensão');

INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao) VALUES ('CR93', 'Serviços de Documentação');
INSERT INTO verbas.TB_Subcentros VALUES ('FUN93', 'Funcionamento', 'FUN'), ('PRS93', 'Reprografia', 'PRS');
INSERT INTO verbas.TB_Dimensoes (CentroResponsabilidade, Subcentro) VALUES ('CR93', 'FUN93'), ('CR93', 'PRS93');
INSERT INTO verbas.TB_Dimensoes_Responsaveis VALUES ('CR93', 'PRS93', 'responsavel.receita', false);
INSERT INTO verbas.TB_Utilizadores (Login, Nome) VALUES ('responsavel.receita', 'Responsável Receita'), ('tesoureiro.caixa', 'Tesoureiro Caixa');
INSERT INTO verbas.TB_CentrosResponsabilidadeCargoAutorizacaoUO (CodigoCR, CodigoCargo, DescricaoCargo, Login, Nome)
VALUES ('CR93', 'DIR', 'Diretor', 'responsavel.receita', 'Responsável Receita');

INSERT INTO giaf.centros_responsabilidade VALUES (2093, 'CR93', 'Serviços de Documentação', NULL);
INSERT INTO giaf.subcentros VALUES ('FUN93', 'Funcionamento', 'FUN'), ('PRS93', 'Reprografia', 'PRS');
INSERT INTO giaf.contas_projeto VALUES ('P2093', 'Orçamento de 2093');
INSERT INTO giaf.saldos_dimensoes VALUES
    (2093, 'CR93', 'FUN93', 'P2093', 'D', 5000, 8000, 'N', 0, 'N'),
    (2093, 'CR93', 'PRS93', 'P2093', 'D', 1200, 1500, 'N', 0, 'N');

INSERT INTO giaf.caixas VALUES ('1', '93', 'Caixa dos Serviços de Documentação', 'CR93');
INSERT INTO giaf.caixas_bancos VALUES ('1', '93', 'NU', 'CGD'), ('1', '93', 'MB', 'BPI');
INSERT INTO giaf.caixas_responsaveis VALUES ('1', '93', 'tesoureiro.caixa');
INSERT INTO giaf.caixas_movimentos (codigo_tesouraria, caixa, data_caixa, tipo_movimento, data_criacao, documento, modo_pagamento,
    banco, operador, cliente, valor, estado, motivo) VALUES
    ('1', '93', '2093-03-01', 'RECEITA_DIRETA', '2093-03-01 09:10', 'RD 2093/1', 'NU', NULL, 'tesoureiro.caixa', '10001', 30, 'EMITIDO', NULL),
    ('1', '93', '2093-03-01', 'RECEITA_DIRETA', '2093-03-01 10:20', 'RD 2093/2', 'MB', 'BPI', 'tesoureiro.caixa', '10001', 20, 'EMITIDO', NULL),
    ('1', '93', '2093-03-01', 'PEDIDO_RECIBO', '2093-03-01 11:30', 'RC 2093/8', 'NU', NULL, 'tesoureiro.caixa', '10002', 15, 'ANULADO', 'Valor errado'),
    ('1', '93', '2093-03-01', 'RECEITA_DIRETA', '2093-03-01 12:40', 'RD 2093/3', 'NU', NULL, 'tesoureiro.caixa', NULL, 12.5, 'EMITIDO', NULL);

INSERT INTO gr.TB_CFG_Receita VALUES
    (9301, 'Reprografia', true, NULL, 'CR93', 'PRS93', 'P2093', '2093-01-02', 'responsavel.receita'),
    (9302, 'Reprografia (clientes estrangeiros)', false, false, 'CR93', 'PRS93', 'P2093', '2093-01-02', 'responsavel.receita');
INSERT INTO gr.TB_CFG_Receita_Caixa VALUES (9301, '93'), (9302, '93');
INSERT INTO gr.TB_CFG_Receita_ModoPagamento VALUES (9301, 'NU'), (9301, 'MB');
INSERT INTO gr.TB_CFG_Receita_Overheads (IDReceita, CentroResponsabilidade, Subcentro, ContaProjeto, Percentagem)
VALUES (9301, 'CR93', 'FUN93', 'P2093', 10);
INSERT INTO gr.TB_CFG_ReceitaRubrica (ID, IDReceita, Descricao, CodigoRubricaGIAF, Valor, ValorAlteravel, RubricaTaxaIva, IsentoIva,
    MotivoIsencaoIva, Opcional, Nacional, InseridoEm, InseridoPor) VALUES
    (9301, 9301, 'Fotocópia A4', 9301, 0.05, false, 23, false, NULL, false, NULL, '2093-01-02', 'responsavel.receita'),
    (9302, 9301, 'Encadernação', 9302, 2.50, true, 23, false, NULL, true, true, '2093-01-02', 'responsavel.receita'),
    (9303, 9301, 'Encadernação (exportação)', 9302, 2.50, true, 0, true, 'M99', true, false, '2093-01-02', 'responsavel.receita');

INSERT INTO verbas.TB_PedidosFacturas (ID, Data, Utilizador, ClienteCodigoGIAF, ClienteNIF, ClienteNome, Valor, ValorIVA,
    CentroResponsabilidadeOrigem, Estado, UDATE, Receita) VALUES
    (9301, '2093-01-15', 'responsavel.receita', '10001', '503504564', 'Papelaria Central, Lda.', 100, 23, 'CR93', 'EXECUTADO', '2093-01-20', 9301);
INSERT INTO verbas.TB_PedidosFacturaLinhas (IDPedidoFactura, Quantidade, CodigoRubrica, DescricaoRubrica, TxIvaRubrica, Designacao,
    PrecoUnitario, ValorIva, PrecoLiquido, Total, CentroResponsabilidade, Subcentro) VALUES
    (9301, 40, '9302', 'Encadernações', 23, 'Encadernação de teses', 2.50, 23, 100, 123, 'CR93', 'PRS93');
INSERT INTO giaf.faturas VALUES ('FT 2093/1', 9301, '2093-01-20', NULL, 'FT_2093_1.pdf', NULL, NULL);

INSERT INTO gr.TB_Dividas VALUES
    (9301, 9301, '10001', '503504564', 'PT', NULL, NULL, NULL, 'Encadernação de teses', 'FT 2093/1', 'PF 9301', '2093-01-20');
INSERT INTO gr.TB_DividasLinhas VALUES
    (9301, 1, 9302, 'CR93', 'PRS93', 'P2093', 'Encadernações', 100),
    (9301, 2, 9301, 'CR93', 'PRS93', 'P2093', 'Fotocópias', 23);
INSERT INTO gr.TB_DividasPrestacoes VALUES
    (9301, 9301, 1, 61.50, '2093-02-20', 'PAGA', '12345 123 456 789', 'MB', 'MB 2093-02-18', '2093-02-18', 'RC 2093/7', '2093-02-18',
     'b6f2f1a0-0000-4000-8000-000000009301', 'b6f2f1a0-0000-4000-8000-00000000a301', NULL),
    (9302, 9301, 2, 61.50, '2093-03-20', 'PENDENTE', '12345 123 456 790', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);

INSERT INTO verbas.TB_TransferenciasInternasGrupos VALUES (2093, 'FUN', 'FUNCIONAMENTO'), (2093, 'PRS', 'RECEITA_PROPRIA');

INSERT INTO verbas.TB_ConsultasDasboard (Titulo, Descricao, Ativa, Categoria, SSP, SSPParametros, SSPParametrosObrigatorios, Resultado,
    WorksheetNames, IconCSS) VALUES
    ('Saldos das dimensões', 'Saldo de cada dimensão de um centro de responsabilidade, e o que fica disponível', true, 'Tecnico',
     'verbas.SSP_Dashboard_SaldosDimensoes', '@Ano,@CR', '@Ano,@CR', 'Tabela', 'Saldos', 'fa-balance-scale');
