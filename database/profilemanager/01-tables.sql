-- ProfileManagerEntities (003): people of the directory, their profiles in units, photos, units
-- and impersonation. Tables and columns keep the model's PascalCase names, quoted.

CREATE TABLE "Unidades" (
    "CodigoUnidade" text PRIMARY KEY,
    "NomeUnidade" text NOT NULL,
    "Sigla" text NOT NULL,
    "Tipo" text NOT NULL,
    "CodigoUnidadeMae" text REFERENCES "Unidades",
    "Terminal" bool,
    "Activa" bool,
    "Ano" int4
);

CREATE TABLE "Perfis" (
    "Codigo" text PRIMARY KEY,
    "CodigoPai" text REFERENCES "Perfis",
    "Designacao" text NOT NULL,
    "Principal" bool NOT NULL,
    "Comissao" bool NOT NULL DEFAULT false,
    "AD" bool NOT NULL DEFAULT false,
    "GrupoAD" text,
    "InseridoEm" timestamp NOT NULL DEFAULT localtimestamp,
    "AlteradoEm" timestamp,
    "OrdemImportancia" int4 NOT NULL,
    "MostraDesignacao" bool NOT NULL,
    "MostraContactosUnidade" bool NOT NULL DEFAULT false
);

-- People; CodigoProfileEntity/CodigoEntidade name the person's own unit.
CREATE TABLE "Pessoas" (
    "Login" text PRIMARY KEY,
    "NIF" text NOT NULL,
    "Nome" text NOT NULL,
    "Email" text NOT NULL,
    "Tipo" text NOT NULL,
    "NMecanografico" text NOT NULL,
    "DocumentoIdentificacao" text NOT NULL,
    "DataNascimento" timestamp,
    "AutorizaDataNascimento" bool NOT NULL DEFAULT false,
    "Telefone1" text,
    "Telefone2" text,
    "Carreira" text,
    "Categoria" text,
    "LocalTrabalho" text,
    "Gabinete" text,
    "CodigoPessoa" text,
    "CodigoProfileEntity" text NOT NULL,
    "CodigoEntidade" text NOT NULL REFERENCES "Unidades",
    "Ativo" bool NOT NULL DEFAULT true,
    "DataInicioAcesso" timestamp NOT NULL,
    "DataFimAcesso" timestamp
);

-- A person's profiles, each in a unit; one is the person's primary profile.
CREATE TABLE "PessoasPerfis" (
    "Login" text NOT NULL REFERENCES "Pessoas",
    "Perfil" text NOT NULL REFERENCES "Perfis",
    "CodigoProfileEntity" text NOT NULL,
    "CodigoEntidade" text NOT NULL REFERENCES "Unidades",
    "Principal" bool NOT NULL,
    "Ativo" bool NOT NULL,
    "DataInicioAcesso" timestamp NOT NULL,
    "DataFimAcesso" timestamp,
    PRIMARY KEY ("Login", "Perfil", "CodigoProfileEntity", "CodigoEntidade")
);

CREATE TABLE "UserPhoto" (
    "Login" text PRIMARY KEY,
    "Photo" bytea NOT NULL,
    "PhotoAD" bytea
);

CREATE TABLE "UserImpersonation" (
    "AuthUser" text NOT NULL,
    "ImpersonateUser" text NOT NULL,
    "Ativo" bool NOT NULL,
    PRIMARY KEY ("AuthUser", "ImpersonateUser")
);

CREATE VIEW "VW_Unidades" AS
SELECT "CodigoUnidade", "CodigoUnidadeMae", "NomeUnidade", "Sigla", "Tipo", "Terminal", "Activa" FROM "Unidades";

CREATE VIEW "VW_Profiles" AS
SELECT "Codigo", "CodigoPai", "Designacao", "Principal", "Comissao", "AD", "GrupoAD", "InseridoEm", "AlteradoEm",
       "OrdemImportancia", "MostraDesignacao", "MostraContactosUnidade" FROM "Perfis";

CREATE VIEW "VW_UserPhoto" AS SELECT "Login", "Photo" FROM "UserPhoto";

CREATE VIEW "VW_SP_UserImpersonation" AS SELECT "AuthUser", "ImpersonateUser", "Ativo" FROM "UserImpersonation";

-- Every profile of every person, with the profile's unit (e) and the person's unit (eu) and their parents.
CREATE VIEW "VW_UserProfiles" AS
SELECT p."Login", p."NIF", p."Nome", p."Email", p."Tipo", p."NMecanografico", pp."Perfil",
       pp."CodigoProfileEntity", pp."CodigoEntidade", e."CodigoUnidadeMae" AS "CodigoEntidadeMae", e."NomeUnidade" AS "NomeEntidade",
       em."NomeUnidade" AS "NomeEntidadeMae", e."Tipo" AS "CodigoTipoEntidade", em."Tipo" AS "CodigoTipoEntidadeMae", e."Ano" AS "AnoEntidade",
       pp."Ativo", pp."DataInicioAcesso", pp."DataFimAcesso",
       p."CodigoProfileEntity" AS "CodigoProfileEntityUtilizador", p."CodigoEntidade" AS "CodigoEntidadeUtilizador",
       eu."CodigoUnidadeMae" AS "CodigoEntidadeMaeUtilizador", eu."NomeUnidade" AS "NomeEntidadeUtilizador",
       eum."NomeUnidade" AS "NomeEntidadeMaeUtilizador", eu."Tipo" AS "CodigoTipoEntidadeUtilizador", eum."Tipo" AS "CodigoTipoEntidadeMaeUtilizador",
       p."Ativo" AS "AtivoUtilizador", p."DataInicioAcesso" AS "DataInicioAcessoUtilizador", p."DataFimAcesso" AS "DataFimAcessoUtilizador",
       pp."Principal", f."Photo" AS "Fotografia",
       row_number() OVER (ORDER BY p."Login", pp."Perfil", pp."CodigoProfileEntity", pp."CodigoEntidade") AS "NID"
  FROM "PessoasPerfis" pp
  JOIN "Pessoas" p ON p."Login" = pp."Login"
  JOIN "Unidades" e ON e."CodigoUnidade" = pp."CodigoEntidade"
  LEFT JOIN "Unidades" em ON em."CodigoUnidade" = e."CodigoUnidadeMae"
  JOIN "Unidades" eu ON eu."CodigoUnidade" = p."CodigoEntidade"
  LEFT JOIN "Unidades" eum ON eum."CodigoUnidade" = eu."CodigoUnidadeMae"
  LEFT JOIN "UserPhoto" f ON f."Login" = p."Login";

-- The profiles in force: active person, active profile, within its access period.
CREATE VIEW "VW_UserActiveProfiles" AS
SELECT "Login", "NIF", "Nome", "Email", "Tipo", "NMecanografico", "Perfil", "CodigoProfileEntity", "CodigoEntidade",
       "CodigoEntidadeMae", "NomeEntidade", "NomeEntidadeMae", "CodigoTipoEntidade", "CodigoTipoEntidadeMae", "AnoEntidade",
       "CodigoProfileEntityUtilizador", "CodigoEntidadeUtilizador", "CodigoEntidadeMaeUtilizador", "NomeEntidadeUtilizador",
       "NomeEntidadeMaeUtilizador", "CodigoTipoEntidadeUtilizador", "CodigoTipoEntidadeMaeUtilizador", "Principal", "Fotografia", "NID"
  FROM "VW_UserProfiles"
 WHERE "Ativo" AND "AtivoUtilizador" AND "DataInicioAcesso" <= localtimestamp
   AND ("DataFimAcesso" IS NULL OR "DataFimAcesso" >= localtimestamp);

-- Each person's primary profile with the person's details.
CREATE VIEW "VW_UserPrimaryProfile" AS
SELECT p."Login", p."NIF", pp."CodigoProfileEntity", p."Nome", p."Email", pr."Designacao" AS "PerfilPrimario", p."DataNascimento",
       p."AutorizaDataNascimento", pp."CodigoEntidade", e."CodigoUnidadeMae" AS "CodigoEntidadeMae", e."NomeUnidade" AS "NomeEntidade",
       em."NomeUnidade" AS "NomeEntidadeMae", e."Tipo" AS "CodigoTipoEntidade", em."Tipo" AS "CodigoTipoEntidadeMae", e."Ano" AS "AnoEntidade",
       p."Telefone1", p."Telefone2", p."Carreira", p."Categoria", p."LocalTrabalho", p."Gabinete", pr."OrdemImportancia",
       f."Photo" AS "Fotografia", e."Sigla" || ' - ' || e."NomeUnidade" AS "DisplayUnidade",
       pp."Ativo", pp."DataInicioAcesso", pp."DataFimAcesso", p."CodigoPessoa"
  FROM "PessoasPerfis" pp
  JOIN "Pessoas" p ON p."Login" = pp."Login"
  JOIN "Perfis" pr ON pr."Codigo" = pp."Perfil"
  JOIN "Unidades" e ON e."CodigoUnidade" = pp."CodigoEntidade"
  LEFT JOIN "Unidades" em ON em."CodigoUnidade" = e."CodigoUnidadeMae"
  LEFT JOIN "UserPhoto" f ON f."Login" = p."Login"
 WHERE pp."Principal";

CREATE VIEW "VW_SP_UserPrimaryProfile" AS
SELECT v."Login", v."NIF", v."CodigoProfileEntity", v."Nome", p."DocumentoIdentificacao", v."Email", v."PerfilPrimario", v."DataNascimento",
       v."AutorizaDataNascimento", v."CodigoEntidade", v."CodigoEntidadeMae", v."NomeEntidade", v."NomeEntidadeMae", v."CodigoTipoEntidade",
       v."CodigoTipoEntidadeMae", v."AnoEntidade"::text AS "AnoEntidade", v."Telefone1", v."Telefone2", v."Carreira", v."Categoria",
       v."LocalTrabalho", v."Gabinete", v."OrdemImportancia", v."Fotografia", v."DisplayUnidade"
  FROM "VW_UserPrimaryProfile" v
  JOIN "Pessoas" p ON p."Login" = v."Login"
 WHERE v."Ativo";

CREATE VIEW "VW_SP_UserSecundaryProfiles" AS
SELECT a."Login", a."Perfil" AS "PerfilSecundario", a."NIF", p."DocumentoIdentificacao", pr."Designacao" AS "DesignacaoPerfilSecundario",
       pr."MostraDesignacao"
  FROM "VW_UserActiveProfiles" a
  JOIN "Pessoas" p ON p."Login" = a."Login"
  JOIN "Perfis" pr ON pr."Codigo" = a."Perfil"
 WHERE NOT a."Principal";
