-- Store of the document-management stand-in (stubs/JalvoVan.ZalreVanIntegration, connection string
-- GestaoDocumental): records with their metadata, indexes and documents, and processes (case files)
-- that records are linked to. Ids are text: GUIDs made by the stand-in, or ids of processes made by
-- other applications (ACD).
CREATE SCHEMA gd;

CREATE TABLE gd.registos (
    id          varchar(40) PRIMARY KEY,
    accao       varchar(100) NOT NULL,
    data        timestamp NOT NULL,
    observacoes text,
    committed   boolean NOT NULL,
    app_id      int NOT NULL,
    login       varchar(100),
    criado_em   timestamp NOT NULL DEFAULT now()
);

-- Several values may share a name (e.g. DIMENSOES).
CREATE TABLE gd.registos_metadados (
    registo varchar(40) NOT NULL REFERENCES gd.registos,
    ordem   int NOT NULL,
    nome    varchar(100) NOT NULL,
    valor   text,
    PRIMARY KEY (registo, ordem)
);

CREATE TABLE gd.registos_indices_texto (
    registo varchar(40) NOT NULL REFERENCES gd.registos,
    ordem   int NOT NULL,
    nome    varchar(100) NOT NULL,
    valor   text,
    PRIMARY KEY (registo, ordem)
);

CREATE TABLE gd.registos_indices_numericos (
    registo varchar(40) NOT NULL REFERENCES gd.registos,
    ordem   int NOT NULL,
    nome    varchar(100) NOT NULL,
    valor   numeric,
    PRIMARY KEY (registo, ordem)
);

-- A removed document stays, marked removed.
CREATE TABLE gd.documentos (
    id            varchar(40) PRIMARY KEY,
    n             bigserial NOT NULL,
    registo       varchar(40) NOT NULL REFERENCES gd.registos,
    nome          varchar(260) NOT NULL,
    tipo          varchar(100),
    mime_type     varchar(100) NOT NULL,
    conteudo      bytea NOT NULL,
    accao         varchar(100) NOT NULL,
    login         varchar(100),
    criado_em     timestamp NOT NULL DEFAULT now(),
    removido_em   timestamp,
    removido_por  varchar(100),
    accao_remocao varchar(100)
);
CREATE INDEX ON gd.documentos (registo);

CREATE TABLE gd.processos (
    id        varchar(40) PRIMARY KEY,
    accao     varchar(100) NOT NULL,
    assunto   text NOT NULL,
    descricao text,
    data      timestamp,
    estado    varchar(10) NOT NULL CHECK (estado IN ('Aberto', 'Encerrado')),
    motivo    text,
    app_id    int,
    login     varchar(100),
    criado_em timestamp NOT NULL DEFAULT now()
);

CREATE TABLE gd.processos_metadados (
    processo varchar(40) NOT NULL REFERENCES gd.processos,
    ordem    int NOT NULL,
    nome     varchar(100) NOT NULL,
    valor    text,
    PRIMARY KEY (processo, ordem)
);
CREATE INDEX ON gd.processos_metadados (nome, valor);

CREATE TABLE gd.processos_registos (
    processo     varchar(40) NOT NULL REFERENCES gd.processos,
    registo      varchar(40) NOT NULL REFERENCES gd.registos,
    accao        varchar(100) NOT NULL,
    login        varchar(100),
    associado_em timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (processo, registo)
);
