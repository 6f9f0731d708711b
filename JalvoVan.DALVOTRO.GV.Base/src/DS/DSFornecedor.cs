/*
 * Wraps stored procedures for supplier records. Both list queries run GIAF_SSP_GetFornecedores
 * with a filter and a row count. One returns the raw first table and the other maps rows to
 * BEFornecedor. Insert and update build named-parameter commands, execute them, and read the
 * procedure's error text back from an output parameter. Every method shares the one Database
 * created in the constructor, and no call here uses a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Data.Common;
using System.Data.SqlClient;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSFornecedor
    {
        /// <summary>
        /// Created once per instance and reused by every method of the class.
        /// </summary>
        Database gestaoVerbasDB;

        public DSFornecedor()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // Uses a fixed connection-string name here, where DSEntidadeFinanciadora takes its
            // name from Globals.DALVOTROConnectionStringID.
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }

        /// <summary>
        /// Arguments are passed positionally, so their order must match the procedure's parameter
        /// order. Only the first result table is returned.
        /// </summary>
        public DataTable getListFornecedores(string Filtro, int NumRegistos)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_GetFornecedores", Filtro, NumRegistos).Tables[0];
        }

        /// <summary>
        /// Dado um filtro e o número de registos pretendido
        /// retorna a lista de Fornecedores
        /// </summary>
        /// <param name="Filtro"></param>
        /// <param name="NumRegistos"></param>
        /// <returns></returns>
        public List<BEFornecedor> getListFornecedoresBE(string Filtro, int NumRegistos)
        {
            // Columns are mapped to BEFornecedor properties by name. ToList runs the query at once
            // and buffers every row.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEFornecedor>("GIAF_SSP_GetFornecedores", Filtro, NumRegistos).ToList();
        }

        public string insertFornecedor(BEFornecedor cl,
                                       string TELEFONE2,
                                       string NAT_JUR,
                                       string MOD_PAG,
                                       string IBAN,
                                       string SWIFT,
                                       out string codGiaf)
        {
            string ret = "";

            codGiaf = "";

            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_ISP_ENTIDADE_GETCODGIAF");

            gestaoVerbasDB.AddInParameter(cmd, "@I_NOME_ENT", DbType.String, cl.NOME);
            gestaoVerbasDB.AddInParameter(cmd, "@I_NUM_FIS", DbType.String, cl.NIF);
            gestaoVerbasDB.AddInParameter(cmd, "@I_PAIS_NIF", DbType.String, cl.PAISNIF);
            gestaoVerbasDB.AddInParameter(cmd, "@I_PAIS_NACIONALIDADE", DbType.String, cl.PAISNACIONALIDADE);
            gestaoVerbasDB.AddInParameter(cmd, "@I_MORADA", DbType.String, cl.MORADA);
            gestaoVerbasDB.AddInParameter(cmd, "@I_LOCALIDADE", DbType.String, cl.LOCALIDADE);
            gestaoVerbasDB.AddInParameter(cmd, "@I_CODIGO_POSTAL", DbType.String, cl.CODIGOPOSTAL);

            // Optional contact fields that are null or empty are sent as a single space rather
            // than null. For example, a null EMAIL is bound as " ". Identity and address fields
            // are bound exactly as given.
            gestaoVerbasDB.AddInParameter(cmd, "@I_EMAIL", DbType.String, string.IsNullOrEmpty(cl.EMAIL) ? " " : cl.EMAIL);
            gestaoVerbasDB.AddInParameter(cmd, "@I_TELEFONE_1", DbType.String, string.IsNullOrEmpty(cl.TELEFONE) ? " " : cl.TELEFONE);
            gestaoVerbasDB.AddInParameter(cmd, "@I_TELEFONE_2", DbType.String, string.IsNullOrEmpty(TELEFONE2) ? " " : TELEFONE2);
            gestaoVerbasDB.AddInParameter(cmd, "@I_FAX", DbType.String, string.IsNullOrEmpty(cl.FAX) ? " " : cl.FAX);
            gestaoVerbasDB.AddInParameter(cmd, "@I_WEB", DbType.String, string.IsNullOrEmpty(cl.URL) ? " " : cl.URL);

            gestaoVerbasDB.AddInParameter(cmd, "@I_NAT_JUR", DbType.String, NAT_JUR);
            gestaoVerbasDB.AddInParameter(cmd, "@I_MOD_PAG", DbType.String, MOD_PAG);
            gestaoVerbasDB.AddInParameter(cmd, "@I_IBAN", DbType.String, IBAN);
            gestaoVerbasDB.AddInParameter(cmd, "@I_SWIFT", DbType.String, SWIFT);

            gestaoVerbasDB.AddInParameter(cmd, "@I_PAIS_MORADA", DbType.String, cl.PAISMORADA);


            // String output parameters need an explicit size, and 500 caps how much text can come
            // back.
            gestaoVerbasDB.AddOutParameter(cmd, "@ERRO_MSG", DbType.String, 500);
            gestaoVerbasDB.AddOutParameter(cmd, "@ReturnValue_GIAF_CRIA_ENTIDADE", DbType.String, 500);

            // Output parameter values can only be read after this call has executed the command.
            gestaoVerbasDB.ExecuteNonQuery(cmd);

            ret = gestaoVerbasDB.GetParameterValue(cmd, "@ERRO_MSG").ToString();
            codGiaf = gestaoVerbasDB.GetParameterValue(cmd, "@ReturnValue_GIAF_CRIA_ENTIDADE").ToString();

            return ret;
        }


        public string updateFornecedor(string Codigo, 
                                       string Nome,
                                       string PAISNACIONALIDADE,
                                       string MORADA,
                                       string LOCALIDADE,
                                       string CODIGOPOSTAL,
                                       string EMAIL,
                                       string TELEFONE,
                                       string TELEFONE2,
                                       string FAX,
                                       string WEB,
                                       string NAT_JUR,
                                       string MOD_PAG,
                                       string IBAN,
                                       string SWIFT,
                                       string PAISMORADA)
        {
            string ret = "";

            // Only these five optional contact fields pass through Utils.GIAFTrataStringVazia
            // before binding. Every other argument is sent unchanged.
            EMAIL = Utils.GIAFTrataStringVazia(EMAIL);
            TELEFONE = Utils.GIAFTrataStringVazia(TELEFONE);
            TELEFONE2 = Utils.GIAFTrataStringVazia(TELEFONE2);
            FAX = Utils.GIAFTrataStringVazia(FAX);
            WEB = Utils.GIAFTrataStringVazia(WEB);

            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_USP_ENTIDADE");
            
            // Codigo selects the existing record to update.
            gestaoVerbasDB.AddInParameter(cmd, "@I_COD_ENT_GIAF", DbType.String, Codigo);
            gestaoVerbasDB.AddInParameter(cmd, "@I_NOME_ENT", DbType.String, Nome);
            gestaoVerbasDB.AddInParameter(cmd, "@I_PAIS_NACIONALIDADE", DbType.String, PAISNACIONALIDADE);
            gestaoVerbasDB.AddInParameter(cmd, "@I_MORADA", DbType.String, MORADA);
            gestaoVerbasDB.AddInParameter(cmd, "@I_LOCALIDADE", DbType.String, LOCALIDADE);
            gestaoVerbasDB.AddInParameter(cmd, "@I_CODIGO_POSTAL", DbType.String, CODIGOPOSTAL);
            gestaoVerbasDB.AddInParameter(cmd, "@I_EMAIL", DbType.String, EMAIL);
            gestaoVerbasDB.AddInParameter(cmd, "@I_TELEFONE_1", DbType.String, TELEFONE);
            gestaoVerbasDB.AddInParameter(cmd, "@I_TELEFONE_2", DbType.String, TELEFONE2);
            gestaoVerbasDB.AddInParameter(cmd, "@I_FAX", DbType.String, FAX);
            gestaoVerbasDB.AddInParameter(cmd, "@I_WEB", DbType.String, WEB);
            gestaoVerbasDB.AddInParameter(cmd, "@I_NAT_JUR", DbType.String, NAT_JUR);
            gestaoVerbasDB.AddInParameter(cmd, "@I_MOD_PAG", DbType.String, MOD_PAG);
            gestaoVerbasDB.AddInParameter(cmd, "@I_IBAN", DbType.String, IBAN);
            gestaoVerbasDB.AddInParameter(cmd, "@I_SWIFT", DbType.String, SWIFT);
            gestaoVerbasDB.AddInParameter(cmd, "@I_PAIS_MORADA", DbType.String, PAISMORADA);
            
            
            gestaoVerbasDB.AddOutParameter(cmd, "@ERRO_MSG", DbType.String, 500);

            gestaoVerbasDB.ExecuteNonQuery(cmd);

            // An unset @ERRO_MSG reads here as an empty string.
            ret = gestaoVerbasDB.GetParameterValue(cmd, "@ERRO_MSG").ToString();

            return ret;
        }


        public BEFornecedor getOneFornecedor(string CodigoGIAF)
        {
            // FirstOrDefault returns null when no row matches CodigoGIAF, so callers must check
            // for it.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEFornecedor>("verbas.GIAF_SSSP_GetFornecedor", CodigoGIAF).FirstOrDefault<BEFornecedor>();
        }
    }
}
