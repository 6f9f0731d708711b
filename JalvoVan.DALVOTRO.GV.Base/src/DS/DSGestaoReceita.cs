/*
 * Reads and updates revenue configuration data through one Enterprise Library Database, which the
 * constructor builds from the connection string ID in Globals. The list read returns the first
 * table of a stored procedure's DataSet. The overheads read runs an inline query on a table-valued
 * function and maps each row to BEReceitaDiretaOverheads. The payment-mode update reports the
 * procedure's error text through an output parameter. An inline SQL string has no stored procedure
 * whose parameters could be discovered, so the nested OverheadsParameterMapper binds the overheads
 * query's five named parameters in argument order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGestaoReceita
    {
        private Database gestaoVerbasDB;

        public DSGestaoReceita()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }
        public DataTable  getList_ReceitabyCaixa(string caixa, bool? aplicavel, string login, bool? Nacional)
        {
            // Values are passed by position after the procedure name, so their order must match
            // the procedure's parameter list; null nullable bools go through as nulls.
            return gestaoVerbasDB.ExecuteDataSet("gr.GV_SSP_TB_CFG_ReceitabyCaixa", caixa, aplicavel, login, Nacional).Tables[0];
        }

        public List<BEReceitaDiretaOverheads> getOverheadsDimensoes(int idReceita, string centroResponsabilidade, string subcentro, string contaProjeto, decimal valor)
        {
            // The column aliases rename the function's output to the property names the accessor
            // fills.
            return gestaoVerbasDB.CreateSqlStringAccessor<BEReceitaDiretaOverheads>("SELECT CentroResponsabilidade as CentroResponsabilidadeDestino, Subcentro as SubcentroDestino, ContaProjeto as ContaProjetoDestino, ValorOverheadCalculado as Valor FROM [gr].[FN_GetDistribuicaoOverheadsEReceitaByDimensao] (@idReceita, @centroResponsabilidade, @subcentro, @contaProjeto, @valor)", new OverheadsParameterMapper())
                .Execute(idReceita, centroResponsabilidade ?? "", subcentro ?? "", contaProjeto ?? "", decimal.Round(valor, 2, MidpointRounding.AwayFromZero)).ToList();
        }

        public string updateReceitaDireta_ModoPagamento(string Documento, string ModoPagamento, string Login, out string Erro)
        {
            Erro = "";
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_USP_MOD_PAG");
            gestaoVerbasDB.AddInParameter(cmd, "@Documento", DbType.String, Documento);
            gestaoVerbasDB.AddInParameter(cmd, "@ModoPagamento", DbType.String, ModoPagamento);
            gestaoVerbasDB.AddInParameter(cmd, "@Login", DbType.String, Login);
            // The procedure writes its error message, up to 250 characters, into this output
            // parameter.
            gestaoVerbasDB.AddOutParameter(cmd, "@ERRO_MSG", DbType.String, 250);
            gestaoVerbasDB.ExecuteNonQuery(cmd);
            // When the procedure leaves the message null, DBNull.ToString() yields an empty
            // string, so the returned value and Erro are then both empty.
            Erro = gestaoVerbasDB.GetParameterValue(cmd, "@ERRO_MSG").ToString();

            return Erro;
        }

        private class OverheadsParameterMapper : IParameterMapper
        {
            /// <summary>
            /// Order matters: entry i names the i-th value passed to Execute and must match a
            /// placeholder in the query text.
            /// </summary>
            private static readonly string[] nomes = { "@idReceita", "@centroResponsabilidade", "@subcentro", "@contaProjeto", "@valor" };

            public void AssignParameters(DbCommand command, object[] parameterValues)
            {
                // The loop runs over the five names, so parameterValues must hold at least five
                // values.
                for (int i = 0; i < nomes.Length; i++)
                {
                    DbParameter parametro = command.CreateParameter();
                    parametro.ParameterName = nomes[i];
                    // Null values are sent as DBNull.Value so the provider passes SQL NULL.
                    parametro.Value = parameterValues[i] ?? DBNull.Value;
                    command.Parameters.Add(parametro);
                }
            }
        }
    }
}
