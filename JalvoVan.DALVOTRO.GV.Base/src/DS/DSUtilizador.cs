using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for application users, the staff and student directory lookups, and the units a
    /// user administers.
    /// </summary>
    public class DSUtilizador
    {
        private Database gestaoVerbasDB;

        public DSUtilizador()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEUtilizador> getListUtilizador()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEUtilizador>("SSP_TB_Utilizadores").ToList();
        }

        public BEUtilizador getOneUtilizador(string Login)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEUtilizador>("SSSP_TB_Utilizadores", Login).FirstOrDefault();
        }

        public void insertUtilizador(BEUtilizador u)
        {
            // Values are bound by position, so they must follow the procedure's parameter order.
            this.gestaoVerbasDB.
                ExecuteNonQuery(
                    "ISP_TB_Utilizadores",
                     u.Login, u.Nome, u.DelegadoPor, u.DelegadoEm, u.UltimoAcesso
                );
        }

        public void updateUtilizador(BEUtilizador u)
        {
            this.gestaoVerbasDB.
                ExecuteNonQuery(
                    "USP_TB_Utilizadores",
                     u.Login, u.Nome, u.DelegadoPor, u.DelegadoEm, u.UltimoAcesso
                );
        }

        public void deleteUtilizador(string Login)
        {
            this.gestaoVerbasDB.
                ExecuteNonQuery(
                    "DSP_TB_Utilizadores",
                     Login
                );
        }
        
        /// <summary>
        /// Get's all active users from University's DataBase(r), both employees and students
        /// </summary>
        /// <param name="Filtro">Optional filter</param>
        /// <param name="NumeroRegistos">Max number of records to return</param>
        /// <returns>A DataTable with the Name, Login, Email and Number</returns>
        public System.Data.DataTable getDRHActiveUsers(string Filtro, int NumeroRegistos)
        {
            // Filtro and NumeroRegistos go to the procedure as given; limiting and filtering
            // happen there. Only the first result set is returned.
            return gestaoVerbasDB.ExecuteDataSet("SSP_GetDRHUsers", Filtro, NumeroRegistos).Tables[0];
        }

        /// <summary>
        /// Get's an Employee (or Student)'s details from University's DataBase(r)
        /// </summary>
        /// <param name="Login">The user's login</param>
        /// <returns>A DataTable with details</returns>
        public System.Data.DataTable getDRHActiveUser(String Login)
        {
            // Returns a table with no rows, not null, for an unknown login, as long as the
            // procedure still returns its result set.
            return gestaoVerbasDB.ExecuteDataSet("SSSP_GetDRHUser", Login).Tables[0];
        }

        /// <summary>
        /// Get's a User's list of administered Unities (may include none, or Extra's)
        /// </summary>
        /// <param name="Login">Admin Login</param>
        /// <returns>A List of BEUnidadeAdministrada</returns>
        public List<BEUnidadeAdministrada> getUnidadesAdministradas(string Login)
        {
            // A table-valued function cannot be called as a stored procedure accessor, so a SQL
            // string with a custom mapper is used; Login is bound as a parameter, never joined
            // into the SQL text.
            return gestaoVerbasDB.CreateSqlStringAccessor<BEUnidadeAdministrada>("SELECT * FROM [verbas].[FN_GetUnidadesAdministradas] (@Login)", new LoginParameterMapper(gestaoVerbasDB)).Execute(Login).ToList();
        }

        private class LoginParameterMapper : IParameterMapper
        {
            private readonly Database db;

            public LoginParameterMapper(Database db)
            {
                this.db = db;
            }

            public void AssignParameters(DbCommand command, object[] parameterValues)
            {
                // A null login is sent as an empty string rather than DBNull, so the function
                // always gets a value.
                db.AddInParameter(command, "@Login", DbType.String, parameterValues[0] ?? string.Empty);
            }
        }
    }
}
