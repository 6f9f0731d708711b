-- Expense requests (pedidos de despesa) with their lines, the supplier documents of expenses with
-- theirs, and the ACD (travel allowances) data per request, as far as ZalreVanProxy reads them
-- (through DSPedidosDespesa, DSPedidosDespesaLinha, DSDespesa and DSDadosACD): the dimensions of
-- expense lines, the purchase type of an expense's requests, and the ACD processes of an expense.

CREATE TABLE verbas.TB_PedidosDespesa (
    Ano int NOT NULL,
    ID int NOT NULL,
    NumeroRequisicao varchar(50),
    Data date NOT NULL,
    Estado varchar(50) NOT NULL,
    DataEstado timestamp NOT NULL,
    ValorTotal numeric(18,2) NOT NULL DEFAULT 0,
    ProcedimentoCodigo varchar(20),
    ProcedimentoDescricao varchar(200),
    TipoContractoCodigo varchar(20),
    TipoContractoDescricao varchar(200),
    Fundamento varchar(500),
    Entidade varchar(200),
    ProcedimentoLegislacao varchar(500),
    OrigemPDSP varchar(20),
    EncerradoManualmente boolean NOT NULL DEFAULT false,
    Centralizado boolean NOT NULL DEFAULT false,
    EstadoPedidoCompromisso varchar(50),
    DataPedidoCompromisso timestamp,
    PedidoCompromissoPor varchar(100),
    PedidoCompromissoValor numeric(18,2),
    LocalEntrega varchar(500),
    ContatoBensServicos varchar(500),
    NotasPNE text,
    AnoCABOriginal smallint,
    IDCABOriginal int,
    PRIMARY KEY (Ano, ID)
);

CREATE TABLE verbas.TB_PedidosDespesaLinhas (
    ID serial PRIMARY KEY,
    Ano int NOT NULL,
    IDPedidoDespesa int NOT NULL,
    CentroResponsabilidade varchar(10) NOT NULL,
    CentroResponsabilidadeDescricao varchar(200),
    Subcentro varchar(20) NOT NULL,
    SubcentroDescricao varchar(200),
    TipoDespesa varchar(20),
    TipoDespesaDescricao varchar(200),
    CPV varchar(20),
    Quantidade numeric(18,4) NOT NULL DEFAULT 0,
    PrecoUnitario numeric(18,4) NOT NULL DEFAULT 0,
    PrecoLiquido numeric(18,2) NOT NULL DEFAULT 0,
    TaxaIVA numeric(5,2) NOT NULL DEFAULT 0,
    ValorIVA numeric(18,2) NOT NULL DEFAULT 0,
    Total numeric(18,2) NOT NULL DEFAULT 0,
    Descricao varchar(1000),
    MapaCIBE boolean NOT NULL DEFAULT false,
    Classe varchar(20),
    TipoBem varchar(20),
    Bem varchar(20),
    DescricaoBem varchar(200),
    CodigoCIBE varchar(20),
    IMOLocalizacao varchar(100),
    IMOEdificio varchar(100),
    IMOPiso varchar(50),
    IMOSala varchar(50),
    IMOMarca varchar(100),
    IMOModelo varchar(100),
    IMOObservacoes varchar(500),
    ContaProjeto varchar(20),
    CodigoClassificadorEconomico varchar(20),
    DescricaoClassificadorEconomico varchar(200),
    RubricaEntidadeFinanciadora varchar(20),
    DescricaoRubricaEntidadeFinanciadora varchar(200),
    Estado varchar(50),
    AutorizadaEm timestamp,
    AutorizadaPor varchar(100),
    EstadoUO varchar(50),
    AutorizadaEmUO timestamp,
    AutorizadaPorUO varchar(100),
    FOREIGN KEY (Ano, IDPedidoDespesa) REFERENCES verbas.TB_PedidosDespesa
);

CREATE TABLE verbas.TB_DespesasDocumentos (
    ID serial PRIMARY KEY,
    Ano int NOT NULL,
    IDDespesa int NOT NULL,
    Numero varchar(50) NOT NULL,
    DataEmissao date NOT NULL,
    DataVencimento date NOT NULL,
    Valor numeric(18,2) NOT NULL,
    Natureza varchar(1) NOT NULL,
    ZalreVanRegisto varchar(40),
    ZalreVanDocumento varchar(40)
);

CREATE TABLE verbas.TB_DespesasDocumentosLinhas (
    ID serial PRIMARY KEY,
    IDDespesaDocumento int NOT NULL REFERENCES verbas.TB_DespesasDocumentos,
    IDPedidoDespesaLinha int NOT NULL REFERENCES verbas.TB_PedidosDespesaLinhas,
    Descricao varchar(1000),
    Valor numeric(18,2) NOT NULL,
    EstadoValidacaoRececao varchar(50),
    RecececaoValidadaPor varchar(100),
    RecececaoValidadaEm timestamp,
    EstadoAutorizacaoPagamento varchar(50),
    AutorizacaoPagamentoPor varchar(100),
    AutorizacaoPagamentoEm timestamp,
    NotaEstado varchar(1000)
);

-- ACD general data per request (cabimento, CAB); IDProcesso is the ACD's process in the document
-- management (stand-in table gd.processos).
CREATE TABLE acd.DadosGerais (
    AnoCAB int NOT NULL,
    IDCAB int NOT NULL,
    NumeradorCabecalho int NOT NULL,
    AnoACD smallint NOT NULL,
    NumeradorACD int NOT NULL,
    ExternoUM boolean NOT NULL DEFAULT false,
    NumeroMecanografico varchar(20),
    Nome varchar(200),
    DataPartida date NOT NULL,
    DataRegresso date NOT NULL,
    HoraPartida time NOT NULL,
    HoraRegresso time NOT NULL,
    DescricaoMissao varchar(1000),
    Observacoes varchar(1000),
    IsAditamento boolean NOT NULL DEFAULT false,
    IDEstadoProcessoACD varchar(20),
    DescricaoEstadoProcessoACD varchar(200),
    IsEncerrado boolean NOT NULL DEFAULT false,
    IsMotorista boolean NOT NULL DEFAULT false,
    IDProcesso varchar(40),
    PRIMARY KEY (AnoCAB, IDCAB, NumeradorCabecalho),
    FOREIGN KEY (AnoCAB, IDCAB) REFERENCES verbas.TB_PedidosDespesa
);

CREATE FUNCTION verbas.SSSP_TB_PedidosDespesaLinhas(ID int)
RETURNS SETOF verbas.TB_PedidosDespesaLinhas
LANGUAGE sql STABLE AS $$ SELECT * FROM verbas.TB_PedidosDespesaLinhas l WHERE l.ID = $1 $$;

CREATE FUNCTION verbas.SSP_TB_PedidosDespesaLinhasPorIDPedidoDespesa(Ano int, IDPedidoDespesa int)
RETURNS SETOF verbas.TB_PedidosDespesaLinhas
LANGUAGE sql STABLE AS $$
    SELECT * FROM verbas.TB_PedidosDespesaLinhas l WHERE l.Ano = $1 AND l.IDPedidoDespesa = $2 ORDER BY l.ID
$$;

-- The requests whose lines the expense's supplier documents pay.
CREATE FUNCTION verbas.SSP_TB_PedidosDespesa_ByIDDesp(ano int, idDesp int)
RETURNS SETOF verbas.TB_PedidosDespesa
LANGUAGE sql STABLE AS $$
    SELECT p.* FROM verbas.TB_PedidosDespesa p
    WHERE EXISTS (SELECT 1 FROM verbas.TB_DespesasDocumentos d
                  JOIN verbas.TB_DespesasDocumentosLinhas dl ON dl.IDDespesaDocumento = d.ID
                  JOIN verbas.TB_PedidosDespesaLinhas pl ON pl.ID = dl.IDPedidoDespesaLinha
                  WHERE d.Ano = $1 AND d.IDDespesa = $2 AND pl.Ano = p.Ano AND pl.IDPedidoDespesa = p.ID)
    ORDER BY p.Ano, p.ID
$$;

-- The expense's requests with the ACD process of each (null when the request has none).
CREATE FUNCTION verbas.SSP_GetProcessosACDPedidosDespesa_ByIDDesp(Ano int, IDDesp int)
RETURNS TABLE (ID int, Ano int, IDProcesso varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.ID, p.Ano,
           (SELECT g.IDProcesso FROM acd.DadosGerais g
            WHERE g.AnoCAB = p.Ano AND g.IDCAB = p.ID AND NOT g.IsAditamento ORDER BY g.NumeradorCabecalho LIMIT 1)
    FROM verbas.SSP_TB_PedidosDespesa_ByIDDesp($1, $2) p
    ORDER BY p.Ano, p.ID
$$;

CREATE FUNCTION acd.GV_SSP_DadosGeraisByCAB(Ano int, IdCab int)
RETURNS TABLE (NumeradorCabecalho int, AnoACD smallint, NumeradorACD int, ExternoUM boolean, NumeroMecanografico varchar,
    Nome varchar, DataPartida timestamp, DataRegresso timestamp, HoraPartida interval, HoraRegresso interval,
    DescricaoMissao varchar, Observacoes varchar, IsAditamento boolean, IDEstadoProcessoACD varchar,
    DescricaoEstadoProcessoACD varchar, IsEncerrado boolean, IsMotorista boolean)
LANGUAGE sql STABLE AS $$
    SELECT g.NumeradorCabecalho, g.AnoACD, g.NumeradorACD, g.ExternoUM, g.NumeroMecanografico, g.Nome,
           g.DataPartida, g.DataRegresso, g.HoraPartida::interval, g.HoraRegresso::interval, g.DescricaoMissao,
           g.Observacoes, g.IsAditamento, g.IDEstadoProcessoACD, g.DescricaoEstadoProcessoACD, g.IsEncerrado, g.IsMotorista
    FROM acd.DadosGerais g WHERE g.AnoCAB = $1 AND g.IDCAB = $2 ORDER BY g.IsAditamento, g.NumeradorCabecalho
$$;

-- Seed: expense 2024/1 pays a goods-and-services request (CR10.PRJ01) and a fixed-asset one
-- (CR10.PRJ02); expense 2024/2 pays two ACD requests (CR20.ACD01), the first with a closed
-- process, the second with an open one; expense 2024/3 pays the second only. Lines and documents
-- take ids 1, 2, … in the order given.
INSERT INTO verbas.TB_PedidosDespesa (Ano, ID, NumeroRequisicao, Data, Estado, DataEstado, ValorTotal, OrigemPDSP) VALUES
    (2024, 1, 'REQ 2024/1', '2024-02-05', 'NOTA_ENCOMENDA_EMITIDA', '2024-02-12', 246.00, 'VERBAS'),
    (2024, 2, 'REQ 2024/2', '2024-02-06', 'NOTA_ENCOMENDA_EMITIDA', '2024-02-12', 1230.00, 'VERBAS'),
    (2024, 3, 'REQ 2024/3', '2024-03-01', 'NOTA_ENCOMENDA_EMITIDA', '2024-03-04', 180.50, 'ACD_PN'),
    (2024, 4, 'REQ 2024/4', '2024-03-02', 'NOTA_ENCOMENDA_EMITIDA', '2024-03-04', 95.20, 'ACD_PN');

INSERT INTO verbas.TB_PedidosDespesaLinhas (Ano, IDPedidoDespesa, CentroResponsabilidade, Subcentro, Quantidade, PrecoUnitario,
    PrecoLiquido, TaxaIVA, ValorIVA, Total, Descricao, MapaCIBE) VALUES
    (2024, 1, 'CR10', 'PRJ01', 10, 20, 200.00, 23, 46.00, 246.00, 'Reagentes', false),
    (2024, 2, 'CR10', 'PRJ02', 1, 1000, 1000.00, 23, 230.00, 1230.00, 'Centrifugadora', true),
    (2024, 3, 'CR20', 'ACD01', 1, 180.50, 180.50, 0, 0, 180.50, 'Ajudas de custo - Lisboa', false),
    (2024, 4, 'CR20', 'ACD01', 1, 95.20, 95.20, 0, 0, 95.20, 'Ajudas de custo - Porto', false);

INSERT INTO verbas.TB_DespesasDocumentos (Ano, IDDespesa, Numero, DataEmissao, DataVencimento, Valor, Natureza) VALUES
    (2024, 1, 'FT 2024/118', '2024-02-20', '2024-03-21', 1476.00, 'C'),
    (2024, 2, 'DOC ACD 2024/7', '2024-03-10', '2024-03-10', 275.70, 'C'),
    (2024, 3, 'DOC ACD 2024/9', '2024-03-18', '2024-03-18', 20.00, 'C');

INSERT INTO verbas.TB_DespesasDocumentosLinhas (IDDespesaDocumento, IDPedidoDespesaLinha, Descricao, Valor) VALUES
    (1, 1, 'Reagentes', 246.00),
    (1, 2, 'Centrifugadora', 1230.00),
    (2, 3, 'Ajudas de custo - Lisboa', 180.50),
    (2, 4, 'Ajudas de custo - Porto', 95.20),
    (3, 4, 'Ajudas de custo - Porto (complemento)', 20.00);

INSERT INTO acd.DadosGerais (AnoCAB, IDCAB, NumeradorCabecalho, AnoACD, NumeradorACD, NumeroMecanografico, Nome, DataPartida,
    DataRegresso, HoraPartida, HoraRegresso, DescricaoMissao, IDEstadoProcessoACD, DescricaoEstadoProcessoACD, IsEncerrado, IDProcesso) VALUES
    (2024, 3, 1, 2024, 31, '5001', 'Ana Silva', '2024-03-11', '2024-03-12', '08:00', '19:30', 'Reunião de projeto em Lisboa',
     'ENCERRADO', 'Encerrado', true, 'ACD-2024-31'),
    (2024, 4, 1, 2024, 42, '5002', 'Rui Costa', '2024-03-14', '2024-03-14', '07:30', '20:00', 'Júri de provas no Porto',
     'EM_CURSO', 'Em curso', false, 'ACD-2024-42');

INSERT INTO gd.processos (id, accao, assunto, estado, app_id, login) VALUES
    ('ACD-2024-31', 'CRIA_PROCESSO_ACD', 'ACD 2024/31 - Ana Silva', 'Encerrado', 2, 'acd'),
    ('ACD-2024-42', 'CRIA_PROCESSO_ACD', 'ACD 2024/42 - Rui Costa', 'Aberto', 2, 'acd');
