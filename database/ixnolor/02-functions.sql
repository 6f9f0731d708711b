-- The functions behind IxnoLorEntities' function imports (called with their arguments in order).

CREATE TYPE "AcessosUtilizador" AS (
    "AplicacaoID" int4, "FuncionalidadeID" text, "VistaID" text, "Login" text, "PerfilID" text,
    "NegarAcessoPerfil" bool, "PerfilAtivo" bool, "UtilizadorPermissaoAtivo" bool, "NegarAcessoPermissao" bool,
    "PermissaoID" text, "CodigoEntidade" text, "CodigoTipoEntidade" text, "EntidadeUM" text, "OrdemNivel" int4,
    "FuncionalidadeEntradaID" text, "FuncionalidadeBloqueada" bool, "DelegadoEm" timestamp, "DelegadoPor" text,
    "PorDelegacao" bool, "NomeEntidade" text
);

CREATE TYPE "MenuPages" AS (
    "AplicacaoID" int4, "PageID" int4, "ParentPageID" int4, "PageTitle" text, "Visible" bool, "Ordem" int4,
    "Icon" text, "FuncionalidadeID" text, "Nivel" int4, "Params" text, "Lang" text, "UrlExt" text
);

CREATE TYPE "MenuTabs" AS (
    "AplicacaoID" int4, "PageID" int4, "Lang" text, "ParentPageID" int4, "PageTitle" text, "Visible" bool,
    "Ordem" int4, "Icon" text, "FuncionalidadeID" text, "URLExt" text
);

-- A user's active profile assignments in an application, the first-ranked profile first.
CREATE FUNCTION "GetUtilizadorPerfis"("login" text, "appID" int4) RETURNS SETOF "VW_UtilizadorPerfis"
LANGUAGE sql STABLE AS $$
    SELECT v.*
      FROM "VW_UtilizadorPerfis" v
      JOIN "UtilizadorPerfis" up ON up."AplicacaoID" = v."AplicacaoID" AND up."PerfilID" = v."PerfilID"
                                AND lower(up."Login") = lower(v."Login") AND up."EntidadeUM" = v."CodigoProfileEntity"
                                AND up."CodigoEntidade" = v."CodigoEntidade"
     WHERE v."AplicacaoID" = $2 AND lower(v."Login") = lower($1)
       AND v."PerfilAtivo" AND v."UtilizadorAtivo" AND up."Ativo"
       AND up."DataInicioAcesso" <= localtimestamp AND (up."DataFimAcesso" IS NULL OR up."DataFimAcesso" >= localtimestamp)
     ORDER BY v."OrdemNivel", v."PerfilID", v."NID"
$$;

-- A user's rights: one row per profile assignment, permission of the profile and view of the
-- feature. SoAtivos keeps only active profiles and assignments; SemNegados drops a right that
-- the profile denies, or that any other active profile of the user denies.
CREATE FUNCTION "GetAcessosUtilizador"("AplicacaoID" int4, "Login" text, "SoAtivos" bool, "SemNegados" bool)
RETURNS SETOF "AcessosUtilizador" LANGUAGE sql STABLE AS $$
    WITH a AS (
        SELECT up.*, ap."Ativo" AS "PerfilAtivo", ap."OrdemNivel", ap."FuncionalidadeEntradaID",
               (up."Ativo" AND u."Ativo" AND up."DataInicioAcesso" <= localtimestamp
                AND (up."DataFimAcesso" IS NULL OR up."DataFimAcesso" >= localtimestamp)) AS "UtilizadorPermissaoAtivo"
          FROM "UtilizadorPerfis" up
          JOIN "AplicacaoPerfis" ap ON ap."AplicacaoID" = up."AplicacaoID" AND ap."Codigo" = up."PerfilID"
          JOIN "Utilizadores" u ON lower(u."Login") = lower(up."Login")
         WHERE up."AplicacaoID" = $1 AND lower(up."Login") = lower($2)
    ), r AS (
        SELECT fv."AplicacaoID", fv."FuncionalidadeID", fv."VistaID", a."Login", a."PerfilID",
               COALESCE(p."NegarAcesso", false) AS "NegarAcessoPerfil",
               COALESCE(a."PerfilAtivo", false) AS "PerfilAtivo",
               COALESCE(a."UtilizadorPermissaoAtivo", false) AS "UtilizadorPermissaoAtivo",
               EXISTS (SELECT 1 FROM a a2
                         JOIN "FuncionalidadePerfisPermissoes" p2 ON p2."AplicacaoID" = a2."AplicacaoID" AND p2."PerfilID" = a2."PerfilID"
                        WHERE p2."FuncionalidadeID" = p."FuncionalidadeID" AND p2."PermissaoID" = p."PermissaoID"
                          AND p2."NegarAcesso" AND a2."PerfilAtivo" AND a2."UtilizadorPermissaoAtivo") AS "NegarAcessoPermissao",
               p."PermissaoID", a."CodigoEntidade", a."CodigoTipoEntidade", a."EntidadeUM", a."OrdemNivel", a."FuncionalidadeEntradaID",
               (EXISTS (SELECT 1 FROM "BloqueiaAcessosFuncionalidade" b
                         WHERE b."AplicacaoID" = p."AplicacaoID" AND b."FuncionalidadeID" = p."FuncionalidadeID"
                           AND b."PermissaoID" = p."PermissaoID" AND localtimestamp BETWEEN b."DataInicio" AND b."DataFim")
                OR EXISTS (SELECT 1 FROM "BloqueiaAcessosFuncionalidadePorEntidade" b
                         WHERE b."AplicacaoID" = p."AplicacaoID" AND b."FuncionalidadeID" = p."FuncionalidadeID"
                           AND b."PermissaoID" = p."PermissaoID" AND b."EntidadeUM" = a."EntidadeUM"
                           AND b."CodigoEntidade" = a."CodigoEntidade" AND localtimestamp BETWEEN b."DataInicio" AND b."DataFim")) AS "FuncionalidadeBloqueada",
               a."DelegadoEm", a."DelegadoPor", COALESCE(a."PorDelegacao", false) AS "PorDelegacao",
               COALESCE(e."NomeEntidade", a."CodigoEntidade", '') AS "NomeEntidade"
          FROM a
          JOIN "FuncionalidadePerfisPermissoes" p ON p."AplicacaoID" = a."AplicacaoID" AND p."PerfilID" = a."PerfilID"
          JOIN "VW_FuncionalidadesEVistas" fv ON fv."AplicacaoID" = p."AplicacaoID" AND fv."FuncionalidadeID" = p."FuncionalidadeID"
          LEFT JOIN "Entidades" e ON e."EntidadeUM" = a."EntidadeUM" AND e."CodigoEntidade" = a."CodigoEntidade"
    )
    SELECT * FROM r
     WHERE (NOT $3 OR (r."PerfilAtivo" AND r."UtilizadorPermissaoAtivo"))
       AND (NOT $4 OR NOT (r."NegarAcessoPerfil" OR r."NegarAcessoPermissao"))
     ORDER BY r."OrdemNivel", r."FuncionalidadeID", r."VistaID", r."PermissaoID", r."EntidadeUM", r."CodigoEntidade"
$$;

-- An application's menu tree in one language, with each page's level (1 = tab) and path of pages.
CREATE FUNCTION "MenuArvore"(int4, text)
RETURNS TABLE (pagina "MenuPaginas", "Nivel" int4, caminho int4[]) LANGUAGE sql STABLE AS $$
    WITH RECURSIVE t AS (
        SELECT m AS pagina, 1 AS "Nivel", ARRAY[m."PageID"] AS caminho
          FROM "MenuPaginas" m WHERE m."AplicacaoID" = $1 AND m."Lang" = $2 AND m."ParentPageID" = 0
        UNION ALL
        SELECT m, t."Nivel" + 1, t.caminho || m."PageID"
          FROM "MenuPaginas" m JOIN t ON m."AplicacaoID" = $1 AND m."Lang" = $2 AND m."ParentPageID" = (t.pagina)."PageID"
    )
    SELECT * FROM t
$$;

-- The pages a user may see: those that lead, themselves or through a page below, to a feature
-- the user has a right to.
CREATE FUNCTION "MenuPermitidas"(int4, text, text) RETURNS SETOF "MenuPages" LANGUAGE sql STABLE AS $$
    WITH t AS (SELECT * FROM "MenuArvore"($1, $3)),
         f AS (SELECT DISTINCT "FuncionalidadeID" FROM "GetAcessosUtilizador"($1, $2, true, true))
    SELECT (t.pagina)."AplicacaoID", (t.pagina)."PageID", (t.pagina)."ParentPageID", (t.pagina)."PageTitle", (t.pagina)."Visible",
           (t.pagina)."Ordem", (t.pagina)."Icon", (t.pagina)."FuncionalidadeID", t."Nivel", (t.pagina)."Params", (t.pagina)."Lang", (t.pagina)."UrlExt"
      FROM t
     WHERE EXISTS (SELECT 1 FROM t d JOIN f ON f."FuncionalidadeID" = (d.pagina)."FuncionalidadeID"
                    WHERE (t.pagina)."PageID" = ANY (d.caminho))
$$;

CREATE FUNCTION "GetPageUserPermissions"("AplicacaoID" int4, "Login" text, "langid" text) RETURNS SETOF "MenuPages"
LANGUAGE sql STABLE AS $$
    SELECT * FROM "MenuPermitidas"($1, $2, $3) ORDER BY "Nivel", "ParentPageID", "Ordem"
$$;

-- The tabs under a page (null: the top-level tabs) that the user may see.
CREATE FUNCTION "GetTABUserPermissions"("AplicacaoID" int4, "Login" text, "langid" text, "ParentPageID" int4) RETURNS SETOF "MenuTabs"
LANGUAGE sql STABLE AS $$
    SELECT "AplicacaoID", "PageID", "Lang", "ParentPageID", "PageTitle", "Visible", "Ordem", "Icon", "FuncionalidadeID", "UrlExt"
      FROM "MenuPermitidas"($1, $2, $3)
     WHERE "ParentPageID" = COALESCE($4, 0)
     ORDER BY "Ordem"
$$;

-- The pages below a page (null: the whole tree), for every user alike.
CREATE FUNCTION "MenuGetTabPagesHier"("AplicacaoID" int4, "lang" text, "PageID" int4) RETURNS SETOF "MenuPages"
LANGUAGE sql STABLE AS $$
    SELECT (t.pagina)."AplicacaoID", (t.pagina)."PageID", (t.pagina)."ParentPageID", (t.pagina)."PageTitle", (t.pagina)."Visible",
           (t.pagina)."Ordem", (t.pagina)."Icon", (t.pagina)."FuncionalidadeID", t."Nivel", (t.pagina)."Params", (t.pagina)."Lang", (t.pagina)."UrlExt"
      FROM "MenuArvore"($1, $2) t
     WHERE $3 IS NULL OR ($3 = ANY (t.caminho) AND (t.pagina)."PageID" <> $3)
     ORDER BY t."Nivel", (t.pagina)."ParentPageID", (t.pagina)."Ordem"
$$;
