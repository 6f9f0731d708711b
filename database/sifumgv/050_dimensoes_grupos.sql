-- Dimensions (CR.SC: responsibility centre and subcentre) with their local flags and the
-- permissions users hold on them, projects, budget groups and their ceilings (DSDimensao,
-- DSProjeto, DSGruposEntidade*). The permissions are written by DSPermissaoDimensao's routines
-- (060_erp_utilizadores.sql); they are here because the dimension lists read them.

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

-- Seed: the CRs of the requests in 040 and their subcentres.
INSERT INTO verbas.TB_CentrosResponsabilidade (CentroResponsabilidade, Descricao) VALUES
    ('CR10', 'Departamento de Sistemas de Informação'), ('CR20', 'Serviços de Ação Social')
ON CONFLICT (CentroResponsabilidade) DO NOTHING;

INSERT INTO verbas.TB_Subcentros VALUES
    ('PRJ01', 'Projeto de investigação 1', 'PRJ'),
    ('PRJ02', 'Projeto de investigação 2', 'PRJ'),
    ('ACD01', 'Ajudas de custo', 'FUN');

INSERT INTO verbas.TB_Dimensoes (CentroResponsabilidade, Subcentro) VALUES
    ('CR10', 'PRJ01'), ('CR10', 'PRJ02'), ('CR20', 'ACD01');
