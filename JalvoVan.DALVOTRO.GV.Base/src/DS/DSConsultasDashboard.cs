using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using JalvoVan.DALVOTRO.GV.Base.BE;

/*------------------------------------------------------------------------------------------------
 * 
 * Camada (Classe) DS - Data Source
 *
 *------------------------------------------------------------------------------------------------
 *  */




namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for dashboard queries: reads query definitions and runs the stored procedure
    /// each definition names, binding only the parameters that definition lists.
    /// </summary>
    public class DSConsultasDashboard
    {
        #region Propriedades
        private Database gestaoVerbasDB;
        #endregion

        #region Construtor
        public DSConsultasDashboard()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // The connection is chosen by the configured connection string ID, so every instance
            // of this class targets the same database.
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Método para obter uma lista de registos de ConsultasDashboard segundo a categoria do UtilizadorLDAP
        /// </summary>
        /// 
        /// <param name="Categoria" type="string">Descrição da categoria de utilizadores Professor | Tecnico</param>
        /// 
        /// <return>Lista de BEConsultasDashboard</return>
        /// 
        public List<BEConsultasDashboard> getListConsultasDashboard(string Categoria)
        {
            // The category is passed positionally, so the procedure's parameters are discovered
            // from the database and the value is bound to the first one. An unknown category gives
            // an empty list, not an error.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEConsultasDashboard>("verbas.SSP_TB_ConsultasDasboard"
                , Categoria).ToList();
        }

        /// <summary>
        ///  Método para obter 1 registo de ConsultasDashboard segundo o seu ID
        /// </summary>
        /// 
        /// <param name="ID" type="int"> Chave única da nova entrada a obter de ConsultasDashboard</param>
        /// 
        /// <return>BEConsultasDashboard</return>
        public BEConsultasDashboard getOneConsultasDashboard(int ID)
        {
            // FirstOrDefault returns null when no row matches the ID, so callers must check for
            // null before running the query.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEConsultasDashboard>("verbas.SSSP_TB_ConsultasDasboard"
          , ID).FirstOrDefault();
        }

        /// <summary>
        /// Executa uma consulta de acordo com os parâmetros associados à Store Procedure (String CSV) definida em BEConsultasDashboard.SSPParametros
        /// </summary>
        /// 
        /// <param name="be" type="BEConsultasDashboard">BE correspondente ao ID da Consulta a obter os valores</param>
        /// <param name="Ano" type="short">Ano para o qual será efectuada a consulta</param>
        /// <param name="codigoUnidade" type="string">Código Unidade Orgânica para o qual será efectuada a consulta</param>
        /// <param name="cr" type="string">Centro de Responsabilidade para o qual será efectuada a consulta</param>
        /// <param name="sc" type="string">Subcentro de Responsabilidade para o qual será efectuada a consulta</param>
        /// <param name="idGrupo" type="int">ID do Grupo de Utilizadores do UtilizadorDALVOTRO correspondente ao UtilizadorLDAP que solicitou a consulta(Professor | Tecnico) para o qual será efectuada a consulta<para/>Este parâmetro é único nas Consultas do Dashboard do Professor para os Favoritos</param>
        /// 
        /// <return>Dataset correspondente à consulta Ssp_TB_ConsultasDasboard.SSP</return>
        public DataSet executeConsultasDashboardSSP(BEConsultasDashboard be, short Ano, string codigoUnidade, string cr, string sc, int idGrupo)
        {

            // The procedure name comes from the stored definition, not from the caller. A null or
            // empty SSP therefore fails here before any parameter is bound.
            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand(be.SSP);
            string[] _CSVmatriz = new string[0];

            // A definition with no parameter list runs its procedure with no arguments.
            if (!string.IsNullOrEmpty(be.SSPParametros))
            { 
                // The list is split on commas exactly as stored, with no trimming. "@Ano, @CR"
                // yields " @CR", which matches no case and throws, so definitions must have no
                // spaces around the commas.
                _CSVmatriz = System.Text.RegularExpressions.Regex.Split(be.SSPParametros, @",");  
            }

            // Parameters are added in the order they are listed. Unlisted arguments are ignored,
            // so one signature serves procedures that need only some of these values.
            foreach (string csvitem in _CSVmatriz)
            {
                switch (csvitem)
                {
                    case "@Ano":
                        gestaoVerbasDB.AddInParameter(dbCommand, csvitem, DbType.Int16, Ano);
                        break;
                    case "@CodigoUnidade":
                        gestaoVerbasDB.AddInParameter(dbCommand, csvitem, DbType.String, codigoUnidade);
                        break;
                    case "@IDGrupo":
                        // The integer group ID is sent typed as a string, so the procedure
                        // receives its text form.
                        gestaoVerbasDB.AddInParameter(dbCommand, csvitem, DbType.String, idGrupo);
                        break;
                    case "@CR":
                        gestaoVerbasDB.AddInParameter(dbCommand, csvitem, DbType.String, cr);
                        break;
                    case "@SC":
                        gestaoVerbasDB.AddInParameter(dbCommand, csvitem, DbType.String, sc);
                        break;
                    default:
                        // Any name outside the five supported ones stops the query before it
                        // reaches the database. A trailing comma also lands here, as an empty
                        // item.
                        throw (new Exception("Parametro " + csvitem + " não reconhecido no motor de invocação de consultas."));

                }
            }
            
            return gestaoVerbasDB.ExecuteDataSet(dbCommand);
        }

        #endregion
    }
}
