-- IxnoLorEntities (002): the portal's applications, features, views, profiles, rights and menus.
-- Tables and columns keep the model's PascalCase names, quoted.

CREATE TABLE "Funcionalidades" (
    "AplicacaoID" int4 NOT NULL,
    "Codigo" text NOT NULL,
    "Nome" text NOT NULL,
    "ViewControl" text NOT NULL,
    "Params" text,
    PRIMARY KEY ("AplicacaoID", "Codigo")
);

-- Further views of a feature, besides its entry screen (the feature's own ViewControl).
CREATE TABLE "Vistas" (
    "AplicacaoID" int4 NOT NULL,
    "Codigo" text NOT NULL,
    "FuncionalidadeID" text NOT NULL,
    "Nome" text NOT NULL,
    "ViewControl" text NOT NULL,
    "Params" text,
    PRIMARY KEY ("AplicacaoID", "Codigo", "FuncionalidadeID"),
    FOREIGN KEY ("AplicacaoID", "FuncionalidadeID") REFERENCES "Funcionalidades"
);

-- Nivel and OrdemNivel rank a profile among a user's profiles (lowest OrdemNivel first).
CREATE TABLE "AplicacaoPerfis" (
    "AplicacaoID" int4 NOT NULL,
    "Codigo" text NOT NULL,
    "Nome" text NOT NULL,
    "Ativo" bool NOT NULL,
    "Automatico" bool NOT NULL DEFAULT false,
    "EntidadeUMID" text,
    "Descricao" text,
    "FuncionalidadeEntradaID" text,
    "PodeSerDelegado" bool NOT NULL DEFAULT false,
    "PodeDelegar" bool NOT NULL DEFAULT false,
    "Nivel" text NOT NULL,
    "OrdemNivel" int4 NOT NULL,
    PRIMARY KEY ("AplicacaoID", "Codigo")
);

CREATE TABLE "FuncionalidadePerfisPermissoes" (
    "AplicacaoID" int4 NOT NULL,
    "FuncionalidadeID" text NOT NULL,
    "PerfilID" text NOT NULL,
    "PermissaoID" text NOT NULL,
    "NegarAcesso" bool NOT NULL DEFAULT false,
    PRIMARY KEY ("AplicacaoID", "FuncionalidadeID", "PerfilID", "PermissaoID"),
    FOREIGN KEY ("AplicacaoID", "FuncionalidadeID") REFERENCES "Funcionalidades",
    FOREIGN KEY ("AplicacaoID", "PerfilID") REFERENCES "AplicacaoPerfis"
);

CREATE TABLE "BloqueiaAcessosFuncionalidade" (
    "AplicacaoID" int4 NOT NULL,
    "FuncionalidadeID" text NOT NULL,
    "PermissaoID" text NOT NULL,
    "DataInicio" timestamp NOT NULL,
    "DataFim" timestamp NOT NULL,
    PRIMARY KEY ("AplicacaoID", "FuncionalidadeID", "PermissaoID"),
    FOREIGN KEY ("AplicacaoID", "FuncionalidadeID") REFERENCES "Funcionalidades"
);

CREATE TABLE "BloqueiaAcessosFuncionalidadePorEntidade" (
    "AplicacaoID" int4 NOT NULL,
    "FuncionalidadeID" text NOT NULL,
    "PermissaoID" text NOT NULL,
    "EntidadeUM" text NOT NULL,
    "CodigoEntidade" text NOT NULL,
    "DataInicio" timestamp NOT NULL,
    "DataFim" timestamp NOT NULL,
    PRIMARY KEY ("AplicacaoID", "FuncionalidadeID", "PermissaoID", "EntidadeUM", "CodigoEntidade"),
    FOREIGN KEY ("AplicacaoID", "FuncionalidadeID") REFERENCES "Funcionalidades"
);

-- The portal's users (identity columns of VW_UtilizadorPerfis).
CREATE TABLE "Utilizadores" (
    "Login" text PRIMARY KEY,
    "Nome" text NOT NULL,
    "Email" text NOT NULL,
    "Tipo" text NOT NULL,
    "NMecanografico" text NOT NULL,
    "CodigoProfileEntity" text NOT NULL,
    "CodigoEntidade" text NOT NULL,
    "CodigoTipoEntidade" text,
    "Ativo" bool NOT NULL DEFAULT true
);

-- Entities a profile is given in (EntidadeUM = the entity's kind of unit, CodigoEntidade its code).
CREATE TABLE "Entidades" (
    "EntidadeUM" text NOT NULL,
    "CodigoEntidade" text NOT NULL,
    "NomeEntidade" text NOT NULL,
    PRIMARY KEY ("EntidadeUM", "CodigoEntidade")
);

CREATE TABLE "UtilizadorPerfis" (
    "AplicacaoID" int4 NOT NULL,
    "PerfilID" text NOT NULL,
    "Login" text NOT NULL,
    "EntidadeUM" text NOT NULL,
    "CodigoEntidade" text NOT NULL,
    "CodigoTipoEntidade" text,
    "Ativo" bool NOT NULL,
    "DataInicioAcesso" timestamp NOT NULL,
    "DataFimAcesso" timestamp,
    "PorDelegacao" bool NOT NULL DEFAULT false,
    "DelegadoPor" text,
    "DelegadoEm" timestamp,
    PRIMARY KEY ("AplicacaoID", "PerfilID", "Login", "EntidadeUM", "CodigoEntidade"),
    FOREIGN KEY ("AplicacaoID", "PerfilID") REFERENCES "AplicacaoPerfis"
);

CREATE TABLE "FuncionalidadesAjudas" (
    "AplicacaoID" int4 NOT NULL,
    "Funcionalidade" text NOT NULL,
    "TextoAjuda" text NOT NULL,
    PRIMARY KEY ("AplicacaoID", "Funcionalidade")
);

-- Menu pages, one row per language; ParentPageID 0 marks a top-level tab.
CREATE TABLE "MenuPaginas" (
    "AplicacaoID" int4 NOT NULL,
    "PageID" int4 NOT NULL,
    "Lang" text NOT NULL,
    "ParentPageID" int4 NOT NULL DEFAULT 0,
    "PageTitle" text NOT NULL,
    "Visible" bool NOT NULL DEFAULT true,
    "Ordem" int4 NOT NULL,
    "Icon" text,
    "FuncionalidadeID" text,
    "Params" text,
    "UrlExt" text,
    PRIMARY KEY ("AplicacaoID", "PageID", "Lang")
);

-- Every feature's entry screen (VistaID = the feature's code) and its further views.
CREATE VIEW "VW_FuncionalidadesEVistas" AS
SELECT f."AplicacaoID", f."Codigo" AS "FuncionalidadeID", f."Codigo" AS "VistaID", f."Nome", f."ViewControl", f."Params", false AS "EVista"
  FROM "Funcionalidades" f
UNION ALL
SELECT v."AplicacaoID", v."FuncionalidadeID", v."Codigo", v."Nome", v."ViewControl", v."Params", true
  FROM "Vistas" v;

-- Each profile assignment with its profile and its user.
CREATE VIEW "VW_UtilizadorPerfis" AS
SELECT up."AplicacaoID", up."PerfilID", ap."Nome" AS "NomePerfil", ap."Ativo" AS "PerfilAtivo", ap."Nivel" AS "NivelPerfil",
       CASE WHEN up."PorDelegacao" THEN 'Delegacao' ELSE 'Atribuicao' END AS "FontePerfil",
       u."Login", u."Tipo", u."NMecanografico", u."Nome",
       u."CodigoProfileEntity" AS "CodigoProfileEntityUtilizador", u."CodigoEntidade" AS "CodigoEntidadeUtilizador", u."Email",
       row_number() OVER (ORDER BY up."AplicacaoID", up."Login", up."PerfilID", up."EntidadeUM", up."CodigoEntidade") AS "NID",
       ap."FuncionalidadeEntradaID", ap."OrdemNivel", u."Ativo" AS "UtilizadorAtivo", up."PorDelegacao", up."DelegadoEm", up."DelegadoPor",
       u."CodigoTipoEntidade" AS "CodigoTipoEntidadeUtilizador", up."EntidadeUM" AS "CodigoProfileEntity",
       up."CodigoTipoEntidade", up."CodigoEntidade"
  FROM "UtilizadorPerfis" up
  JOIN "AplicacaoPerfis" ap ON ap."AplicacaoID" = up."AplicacaoID" AND ap."Codigo" = up."PerfilID"
  JOIN "Utilizadores" u ON lower(u."Login") = lower(up."Login");
