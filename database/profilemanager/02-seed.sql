-- The plainest directory data the jobs need: two units, three profiles and one person,
-- utilizador.teste, with a primary, a secondary and an inactive profile; impersonation rows.
\set login 'utilizador.teste'

INSERT INTO "Unidades" ("CodigoUnidade", "NomeUnidade", "Sigla", "Tipo", "CodigoUnidadeMae", "Terminal", "Activa", "Ano") VALUES
    ('UNIV', 'Universidade', 'UNIV', 'UO', NULL, false, true, 2020),
    ('DSI', 'Direção de Serviços de Informática', 'DSI', 'DEP', 'UNIV', true, true, 2020);

INSERT INTO "Perfis" ("Codigo", "Designacao", "Principal", "Comissao", "OrdemImportancia", "MostraDesignacao", "MostraContactosUnidade") VALUES
    ('TECNICO', 'Técnico Superior', true, false, 1, true, true),
    ('COORD', 'Coordenador de Equipa', false, false, 2, true, false),
    ('VOGAL', 'Vogal do Conselho', false, true, 3, true, false);

INSERT INTO "Pessoas" ("Login", "NIF", "Nome", "Email", "Tipo", "NMecanografico", "DocumentoIdentificacao", "DataNascimento",
                       "Telefone1", "Carreira", "Categoria", "LocalTrabalho", "Gabinete", "CodigoPessoa",
                       "CodigoProfileEntity", "CodigoEntidade", "DataInicioAcesso") VALUES
    (:'login', '123456789', 'Utilizador Teste', 'utilizador.teste@localhost', 'F', '1001', '12345678', '1980-05-01',
     '210000001', 'Técnico Superior', 'Técnico Superior', 'Edifício Central', '1.01', 'P1001', 'UO', 'DSI', '2020-01-01');

INSERT INTO "PessoasPerfis" ("Login", "Perfil", "CodigoProfileEntity", "CodigoEntidade", "Principal", "Ativo", "DataInicioAcesso") VALUES
    (:'login', 'TECNICO', 'UO', 'DSI', true, true, '2020-01-01'),
    (:'login', 'COORD', 'UO', 'DSI', false, true, '2020-01-01'),
    (:'login', 'VOGAL', 'UO', 'UNIV', false, false, '2020-01-01');

INSERT INTO "UserImpersonation" ("AuthUser", "ImpersonateUser", "Ativo") VALUES
    ('admin.teste', 'antigo.utilizador', false),
    ('admin.teste', :'login', true);
