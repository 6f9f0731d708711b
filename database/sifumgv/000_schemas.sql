-- Budget database (SIFUMGVConnectionString): the schemas the routines live in, and the ERP's
-- (GIAF) tables in their own schema. Routine and table names are unquoted, so kept in lower case;
-- the Enterprise Library stand-in looks names up the same way. Unqualified names resolve to verbas.
CREATE SCHEMA verbas;
CREATE SCHEMA gr;
CREATE SCHEMA acd;
CREATE SCHEMA logging;
CREATE SCHEMA giaf;

DO $$ BEGIN
    EXECUTE format('ALTER DATABASE %I SET search_path = verbas, public', current_database());
END $$;
