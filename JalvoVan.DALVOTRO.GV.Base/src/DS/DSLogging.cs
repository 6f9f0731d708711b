/*
 * Writes audit and error records through stored procedures in the logging schema. Audit entries
 * can be written alone or inside a caller's transaction. Error logging swallows its own failures,
 * so reporting an exception never raises another.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSLogging
    {
        private Database gestaoVerbasDB;

        public DSLogging()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public void insertLog(BELogging log)
        {
            gestaoVerbasDB.ExecuteNonQuery("logging.ISP_Logs", 
                                            log.Tabela,
                                            log.Operacao,
                                            log.Chave,
                                            log.Campo,
                                            log.ValorOriginal,
                                            log.Valor,
                                            log.Data,
                                            log.Utilizador,
                                            log.ID
                                            );

        }

        /// <summary>
        /// Runs under trans, so the log row commits or rolls back together with the caller's other
        /// changes; arguments go in the same order as the overload without a transaction.
        /// </summary>
        public void insertLog(BELogging log, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "logging.ISP_Logs",
                                                    log.Tabela,
                                                    log.Operacao,
                                                    log.Chave,
                                                    log.Campo,
                                                    log.ValorOriginal,
                                                    log.Valor,
                                                    log.Data,
                                                    log.Utilizador,
                                                    log.ID
                                                    );
        }

        public void tryLogError(System.Exception ex, string login)
        {
            // Any failure here, such as a lost connection, is discarded so the caller's own error
            // handling carries on undisturbed.
            try
            {
                // Records local time, message, stack trace and the full inner exception text, or
                // null when there is no inner exception.
                gestaoVerbasDB.ExecuteNonQuery("logging.ISP_AppErrosLog", login, "INSERT", DateTime.Now, ex.Message, ex.StackTrace, ex.InnerException != null ? ex.InnerException.ToString() : null);
            }
            catch (Exception e)
            {
                // não faz nada, para evitar que o log de uma excição de origem num log
            }

        }

    }
}
