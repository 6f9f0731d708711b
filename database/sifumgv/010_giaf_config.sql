-- ERP (GIAF) data that configuration and administration read: organic units, responsibility
-- centres per year, subcentre types, funders' budget lines and project budgets with their spending.
CREATE TABLE giaf.unidades_organicas (
    codigo_unidade varchar(20) PRIMARY KEY,
    nome_unidade varchar(200) NOT NULL,
    sigla_unidade varchar(20),
    tipo_unidade varchar(10) NOT NULL,
    unidade_mae varchar(20) REFERENCES giaf.unidades_organicas
);

CREATE TABLE giaf.centros_responsabilidade (
    ano int NOT NULL,
    centro_responsabilidade varchar(10) NOT NULL,
    descricao varchar(200) NOT NULL,
    codigo_unidade varchar(20) REFERENCES giaf.unidades_organicas,
    PRIMARY KEY (ano, centro_responsabilidade)
);

CREATE TABLE giaf.tipos_subcentro (
    codigo varchar(10) PRIMARY KEY,
    descricao varchar(200) NOT NULL
);

CREATE TABLE giaf.rubricas_entidades_financiadoras (
    id_entidade_financiadora int NOT NULL,
    id_rubrica int NOT NULL,
    descricao varchar(200) NOT NULL,
    PRIMARY KEY (id_entidade_financiadora, id_rubrica)
);

-- Budget of a project (CR.SC.conta) per funder budget line; valor_gasto_verbas_2011 is what was
-- spent before the ERP held budgets.
CREATE TABLE giaf.orcamento_projetos (
    centro_responsabilidade varchar(10) NOT NULL,
    subcentro varchar(10) NOT NULL,
    conta_projeto varchar(20) NOT NULL,
    rubrica int NOT NULL,
    valor_orcamentado numeric(15,2) NOT NULL,
    valor_gasto_verbas_2011 numeric(15,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (centro_responsabilidade, subcentro, conta_projeto, rubrica)
);

-- Commitments and expenses booked in the ERP against a project's budget line (the movements of a
-- dimension CR.SC.CP, conta_projeto being its CP), with the ERP document that booked them.
CREATE TABLE giaf.movimentos_projetos (
    id serial PRIMARY KEY,
    centro_responsabilidade varchar(10) NOT NULL,
    subcentro varchar(10) NOT NULL,
    conta_projeto varchar(20) NOT NULL,
    rubrica int NOT NULL,
    data date NOT NULL,
    valor numeric(15,2) NOT NULL,
    documento varchar(50),
    descricao varchar(200)
);

INSERT INTO giaf.unidades_organicas VALUES
    ('UM', 'Reitoria', 'REIT', 'SERV', NULL),
    ('EENG', 'Escola de Engenharia', 'EE', 'ESC', 'UM'),
    ('DSI', 'Departamento de Sistemas de Informação', 'DSI', 'DEP', 'EENG'),
    ('SAS', 'Serviços de Ação Social', 'SAS', 'SERV', 'UM');

INSERT INTO giaf.centros_responsabilidade
SELECT extract(year FROM current_date)::int, c.* FROM (VALUES
    ('CR01', 'Reitoria', 'UM'),
    ('CR10', 'Departamento de Sistemas de Informação', 'DSI'),
    ('CR20', 'Serviços de Ação Social', 'SAS')) AS c;
INSERT INTO giaf.centros_responsabilidade VALUES (2098, 'CR30', 'Escola de Engenharia - Projetos', 'EENG');

INSERT INTO giaf.tipos_subcentro VALUES
    ('FUN', 'Funcionamento'), ('PRJ', 'Projetos'), ('PRS', 'Prestação de serviços');

INSERT INTO giaf.rubricas_entidades_financiadoras VALUES
    (501, 1, 'Recursos humanos'), (501, 2, 'Missões'), (501, 3, 'Aquisição de bens e serviços');

INSERT INTO giaf.orcamento_projetos VALUES ('CR10', 'PRJ01', 'P2024-01', 3, 10000, 1500);
INSERT INTO giaf.movimentos_projetos (centro_responsabilidade, subcentro, conta_projeto, rubrica, data, valor) VALUES
    ('CR10', 'PRJ01', 'P2024-01', 3, current_date, 4000),
    ('CR10', 'PRJ01', 'P2024-01', 3, current_date, 2000),
    ('CR10', 'PRJ01', 'P2024-02', 3, current_date, 999);
