-- The plainest data the jobs need: application 1 with its features, views, help and menu; one
-- user, utilizador.teste, with two active profiles in one unit. CONTROLOS_ORCAMENTO is the example
-- view of the budget application's combos and client/supplier pickers.
\set login 'utilizador.teste'

INSERT INTO "Funcionalidades" ("AplicacaoID", "Codigo", "Nome", "ViewControl", "Params") VALUES
    (1, 'INICIO', 'Início', '~/Views/Inicio.ascx', NULL),
    (1, 'PERFIS', 'Perfis dos utilizadores', '~/Views/Perfis.ascx', NULL),
    (1, 'RELATORIOS', 'Relatórios', '~/Views/Relatorios.ascx', NULL),
    (1, 'CONTROLOS_ORCAMENTO', 'Controlos do orçamento', '~/Views/ControlosOrcamento.ascx', NULL);

INSERT INTO "Vistas" ("AplicacaoID", "Codigo", "FuncionalidadeID", "Nome", "ViewControl", "Params") VALUES
    (1, 'PERFIL_EDITAR', 'PERFIS', 'Editar perfil', '~/Views/PerfilEditar.ascx', 'modo=editar');

INSERT INTO "AplicacaoPerfis" ("AplicacaoID", "Codigo", "Nome", "Ativo", "FuncionalidadeEntradaID", "Nivel", "OrdemNivel") VALUES
    (1, 'UTILIZADOR', 'Utilizador', true, 'INICIO', 'Aplicacao', 1),
    (1, 'GESTOR', 'Gestor de perfis', true, 'PERFIS', 'Unidade', 2);

INSERT INTO "FuncionalidadePerfisPermissoes" ("AplicacaoID", "FuncionalidadeID", "PerfilID", "PermissaoID", "NegarAcesso") VALUES
    (1, 'INICIO', 'UTILIZADOR', 'CONSULTAR', false),
    (1, 'RELATORIOS', 'UTILIZADOR', 'CONSULTAR', false),
    (1, 'CONTROLOS_ORCAMENTO', 'UTILIZADOR', 'CONSULTAR', false),
    (1, 'PERFIS', 'GESTOR', 'CONSULTAR', false),
    (1, 'PERFIS', 'GESTOR', 'EDITAR', false),
    (1, 'RELATORIOS', 'GESTOR', 'CONSULTAR', true);

-- Editing profiles is blocked for a while.
INSERT INTO "BloqueiaAcessosFuncionalidade" ("AplicacaoID", "FuncionalidadeID", "PermissaoID", "DataInicio", "DataFim") VALUES
    (1, 'PERFIS', 'EDITAR', '2020-01-01', '2100-01-01');

INSERT INTO "Utilizadores" ("Login", "Nome", "Email", "Tipo", "NMecanografico", "CodigoProfileEntity", "CodigoEntidade", "CodigoTipoEntidade") VALUES
    (:'login', 'Utilizador Teste', 'utilizador.teste@localhost', 'F', '1001', 'UO', 'DSI', 'DEP');

INSERT INTO "Entidades" ("EntidadeUM", "CodigoEntidade", "NomeEntidade") VALUES
    ('UO', 'DSI', 'Direção de Serviços de Informática');

INSERT INTO "UtilizadorPerfis" ("AplicacaoID", "PerfilID", "Login", "EntidadeUM", "CodigoEntidade", "CodigoTipoEntidade", "Ativo", "DataInicioAcesso") VALUES
    (1, 'UTILIZADOR', :'login', 'UO', 'DSI', 'DEP', true, '2020-01-01'),
    (1, 'GESTOR', :'login', 'UO', 'DSI', 'DEP', true, '2020-01-01');

INSERT INTO "FuncionalidadesAjudas" ("AplicacaoID", "Funcionalidade", "TextoAjuda") VALUES
    (1, 'INICIO', 'Página inicial do portal: escolha uma opção do menu.');

INSERT INTO "MenuPaginas" ("AplicacaoID", "PageID", "Lang", "ParentPageID", "PageTitle", "Ordem", "FuncionalidadeID") VALUES
    (1, 1, 'pt', 0, 'Início', 1, 'INICIO'),
    (1, 2, 'pt', 0, 'Gestão', 2, NULL),
    (1, 3, 'pt', 2, 'Perfis', 1, 'PERFIS'),
    (1, 4, 'pt', 2, 'Relatórios', 2, 'RELATORIOS'),
    (1, 5, 'pt', 0, 'Controlos do orçamento', 3, 'CONTROLOS_ORCAMENTO');
