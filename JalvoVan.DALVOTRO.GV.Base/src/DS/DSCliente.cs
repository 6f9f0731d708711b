/*
 * Reads clients and creates or updates client entities through stored procedures, all on the one
 * Database built in the constructor. Listings come back as raw DataTables or as mapped BECliente
 * objects. Insert and update bind explicitly named parameters and report problems through an
 * @ERRO_MSG output value rather than by throwing, so callers must inspect the returned string.
 * Insert also hands back the code assigned to the new entity through an out argument.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSCliente
    {
        private Database gestaoVerbasDB;

        public DSCliente()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }

        public DataTable getListClientes(string Filtro)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_GetClientes", Filtro).Tables[0];
        }

        /// <summary>
        /// This overload calls a separate procedure and passes NumRegistos as well. The overload
        /// above sends only the filter.
        /// </summary>
        public DataTable getListClientes(string Filtro, int NumRegistos)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_GetClientes_ROWNUMBER", Filtro, NumRegistos).Tables[0];
        }

        public List<BECliente> getListClientesBE(string Filtro)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECliente>("GIAF_SSP_GetClientes", Filtro).ToList<BECliente>();
        }

        /// <summary>
        /// Uses a schema-qualified procedure name, unlike the listing calls. Returns null when no
        /// client has that code.
        /// </summary>
        public BECliente getOneClientesBE(string CodigoGIAF)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECliente>("verbas.GIAF_SSSP_GetCliente", CodigoGIAF).FirstOrDefault();
        }


        /// <summary>
        /// Builds the command with named parameters, so their order does not matter here. The
        /// optional contact fields (e-mail, both phones, fax, web) are sent as a single space when
        /// null or empty, so cl.FAX = null goes out as " ". Name, NIF, address and payment fields
        /// are sent unchanged.
        /// </summary>
        public string insertCliente(BECliente cl, string TELEFONE2, string NAT_JUR, string MOD_PAG, string IBAN, string SWIFT, out string codGiaf)
        {
            string erroMsg = "";
            // Assigned first so the out argument has a value on every normal return.
            codGiaf = "";
            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_ISP_ENTIDADE_GETCODGIAF");
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_NOME_ENT", DbType.String, cl.NOME);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_NUM_FIS", DbType.String, cl.NIF);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_PAIS_NIF", DbType.String, cl.PAISNIF);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_PAIS_NACIONALIDADE", DbType.String, cl.PAISNACIONALIDADE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_MORADA", DbType.String, cl.MORADA);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_LOCALIDADE", DbType.String, cl.LOCALIDADE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_CODIGO_POSTAL", DbType.String, cl.CODIGOPOSTAL);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_EMAIL", DbType.String, (String.IsNullOrEmpty(cl.EMAIL) ? " " : cl.EMAIL));
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_TELEFONE_1", DbType.String, (String.IsNullOrEmpty(cl.TELEFONE) ? " " : cl.TELEFONE));
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_TELEFONE_2", DbType.String, (String.IsNullOrEmpty(TELEFONE2) ? " " : TELEFONE2));
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_FAX", DbType.String, (String.IsNullOrEmpty(cl.FAX) ? " " : cl.FAX));
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_WEB", DbType.String, (String.IsNullOrEmpty(cl.URL) ? " " : cl.URL));
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_NAT_JUR", DbType.String, NAT_JUR);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_MOD_PAG", DbType.String, MOD_PAG);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_IBAN", DbType.String, IBAN);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_SWIFT", DbType.String, SWIFT);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_PAIS_MORADA", DbType.String, cl.PAISMORADA);
            // Both outputs are declared with size 500 and are read back only after the command has
            // run.
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ERRO_MSG", DbType.String, 500);
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ReturnValue_GIAF_CRIA_ENTIDADE", DbType.String, 500);

            gestaoVerbasDB.ExecuteNonQuery(dbCommand);
            // An output the procedure leaves unset comes back as DBNull, and DBNull.ToString()
            // gives "". An empty erroMsg therefore means no error text was reported.
            erroMsg = gestaoVerbasDB.GetParameterValue(dbCommand, "@ERRO_MSG").ToString();
            // codGiaf is likewise "" when no code comes back.
            codGiaf = gestaoVerbasDB.GetParameterValue(dbCommand, "@ReturnValue_GIAF_CRIA_ENTIDADE").ToString();
            return erroMsg;
        }

        /// <summary>
        /// Identifies the entity by Codigo. Unlike insert, it takes no NIF or NIF country and has
        /// no code output. The five optional contact fields are first passed through
        /// Utils.GIAFTrataStringVazia; every other field is bound unchanged.
        /// </summary>
        public string updateCliente(string Codigo, string Nome, string PAISNACIONALIDADE, string MORADA, string LOCALIDADE, string CODIGOPOSTAL, string EMAIL, string TELEFONE, string TELEFONE2, string FAX, string WEB, string NAT_JUR, string MOD_PAG, string IBAN, string SWIFT, string PAISMORADA)
        {
            string erroMsg = "";

            EMAIL = Utils.GIAFTrataStringVazia(EMAIL);
            TELEFONE = Utils.GIAFTrataStringVazia(TELEFONE);
            TELEFONE2 = Utils.GIAFTrataStringVazia(TELEFONE2);
            FAX = Utils.GIAFTrataStringVazia(FAX);
            WEB = Utils.GIAFTrataStringVazia(WEB);

            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_USP_ENTIDADE");
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_COD_ENT_GIAF", DbType.String, Codigo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_NOME_ENT", DbType.String, Nome);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_PAIS_NACIONALIDADE", DbType.String, PAISNACIONALIDADE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_MORADA", DbType.String, MORADA);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_LOCALIDADE", DbType.String, LOCALIDADE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_CODIGO_POSTAL", DbType.String, CODIGOPOSTAL);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_EMAIL", DbType.String, EMAIL);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_TELEFONE_1", DbType.String, TELEFONE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_TELEFONE_2", DbType.String, TELEFONE2);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_FAX", DbType.String, FAX);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_WEB", DbType.String, WEB);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_NAT_JUR", DbType.String, NAT_JUR);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_MOD_PAG", DbType.String, MOD_PAG);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_IBAN", DbType.String, IBAN);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_SWIFT", DbType.String, SWIFT);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_PAIS_MORADA", DbType.String, PAISMORADA);
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ERRO_MSG", DbType.String, 500);
            gestaoVerbasDB.ExecuteNonQuery(dbCommand);
            // As in insert, an unset output becomes "" through DBNull.ToString().
            erroMsg = gestaoVerbasDB.GetParameterValue(dbCommand, "@ERRO_MSG").ToString();
            
            return erroMsg;
        }        
    }
}
