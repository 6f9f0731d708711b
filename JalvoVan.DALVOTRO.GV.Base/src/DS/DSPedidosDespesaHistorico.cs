/*
 * Reads and writes expense-request history rows in the verbas schema through Enterprise Library
 * Data stored procedures. Each method makes one procedure call on the shared Database object and
 * maps result columns onto the entity types. Overloads that take a DbTransaction run their
 * statement inside the caller's transaction, so the caller owns its commit, rollback and
 * connection. Procedure names and positional argument orders must match the database definitions.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
 

namespace JalvoVan.DALVOTRO.GV.Base.DS
{

    public class DSPedidosDespesaHistorico
    {
        /// <summary>
        /// Created once in the constructor and used by every method; it holds no connection or
        /// transaction of its own between calls.
        /// </summary>
        Database gestaoVerbasDB;
        public DSPedidosDespesaHistorico()
        {
            DatabaseProviderFactory fact = new DatabaseProviderFactory();
            // The name is resolved through the application's configured connection strings, so
            // every instance of this class targets that same database.
            this.gestaoVerbasDB = fact.Create("SIFUMGVConnectionString");
        }

        //Get List

        public List<BEPedidosDespesaHistorico> getListPedidosDespesaHistorico()
        {
            // Call a SPROC
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaHistorico>("verbas.SSP_TB_PedidosDespesaHistorico").ToList();
        }

        // Get One
        public BEPedidosDespesaHistorico getOnePedidosDespesaHistorico(int ID)
        {
            // Values passed after the procedure name are bound by position to the procedure's
            // parameters; FirstOrDefault yields null when no row matches the ID, so callers must
            // handle null.
            BEPedidosDespesaHistorico retVal = gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaHistorico>(
                   "verbas.SSSP_TB_PedidosDespesaHistorico", ID).FirstOrDefault();

            return retVal;
        }

        // Insert
        public void insertPedidosDespesaHistorico(BEPedidosDespesaHistorico p)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_PedidosDespesaHistorico", p.Ano, p.IDPedidoDespesa, p.TipoDocumento, p.IDDocumento, p.Estado, p.MotivoEstado, p.Data, p.Login, p.ID);
        }

        // UPDATE
        public void updatePedidosDespesaHistorico(BEPedidosDespesaHistorico p)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesaHistorico", p.ID, p.Ano, p.IDPedidoDespesa, p.TipoDocumento, p.IDDocumento, p.Estado, p.MotivoEstado, p.Data, p.Login);
        }

        // DELETE
        public void deletePedidosDespesaHistorico(int ID)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_PedidosDespesaHistorico", ID);
        }

        /// <summary>
        /// Returns every history row of one expense request, identified by the pair of year and
        /// request ID; an empty list means no history.
        /// </summary>
        public List<BEPedidosDespesaHistorico> getListPedidosDespesaHistorico(short ano, int idPedidoDespesa)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaHistorico>("verbas.SSP_TB_PedidosDespesaHistorico_ByIDPedidoDespesa", ano, idPedidoDespesa).ToList();
        }

        /// <summary>
        /// Same year and request key as above, but rows are mapped onto the documents type, so the
        /// procedure's column names must match that type's properties.
        /// </summary>
        public List<BEPedidosDespesaHistorico_Documentos> getListHistoricoDocumentos(short ano, int idPedidoDespesa)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaHistorico_Documentos>("verbas.SSP_TB_PedidosDespesaHistorico_Documentos", ano, idPedidoDespesa).ToList();
        }

        /// <summary>
        /// The four-argument overload narrows the listing by document type and document ID.
        /// </summary>
        public List<BEPedidosDespesaHistorico_Listagem> getListPedidosDespesaHistorico(short ano, int idPedidoDespesa, string tipoDoc, int? idDocumento)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaHistorico_Listagem>("verbas.SSP_TB_PedidosDespesaHistorico_Listagem", ano, idPedidoDespesa, tipoDoc, idDocumento).ToList();
        }


        // Insert with Transaction
        public void insertPedidosDespesaHistorico(BEPedidosDespesaHistorico p, System.Data.Common.DbTransaction trans)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_PedidosDespesaHistorico", p.Ano, p.IDPedidoDespesa, p.TipoDocumento, p.IDDocumento, p.Estado, p.MotivoEstado, p.Data, p.Login, p.ID);
        }

        // DELETE with Transaction
        public void deletePedidosDespesaHistorico(int ID, System.Data.Common.DbTransaction trans)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesaHistorico", ID);
        }

        public void insertPedidosDespesaHistorico_NEVariasPDSP(BEPedidosDespesaHistorico p, System.Data.Common.DbTransaction trans)
        {
            // Values are bound by position, so this order must follow the procedure's parameter
            // list, as the inserts above do.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_PedidosDespesaHistorico_NEVariasPDSP", p.Ano, p.IDPedidoDespesa, p.TipoDocumento, p.IDDocumento, p.Estado, p.MotivoEstado, p.Data, p.Login, p.ID);
        }


        // Insert with Transaction
        public void insertPedidosDespesaHistorico_DespesaDocumento_VariasPDSP(short Ano, int IDDespesaDocumento, string Estado, string MotivoEstado, string Login, System.Data.Common.DbTransaction trans)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_PedidosDespesaHistorico_DespesaDocumento_VariasPDSP", Ano, IDDespesaDocumento, Estado, MotivoEstado, Login);
        }


        /// <summary>
        /// Running the reader on the caller's transaction lets it see history rows that the same
        /// transaction has inserted or deleted but not yet committed.
        /// </summary>
        public List<BEPedidosDespesaHistorico> getListPedidosDespesaHistorico(short ano, int idPedidoDespesa, System.Data.Common.DbTransaction trans)
        {
            List<BEPedidosDespesaHistorico> HistoricoList = new List<BEPedidosDespesaHistorico>();
            using (DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.SSP_TB_PedidosDespesaHistorico_ByIDPedidoDespesa"))
            {
                // Unlike the positional calls elsewhere, parameters are added here by name, so
                // these names must match the procedure's own parameter names.
                gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, ano);
                gestaoVerbasDB.AddInParameter(cmd, "@IDPedidoDespesa", DbType.Int32, idPedidoDespesa);

                // The mapper fills each property of the entity from the result column of the same
                // name.
                IRowMapper<BEPedidosDespesaHistorico> Mapper = MapBuilder<BEPedidosDespesaHistorico>.BuildAllProperties();

                // The reader is disposed before the command, and the list is fully built first, so
                // nothing stays open once the method returns.
                using (IDataReader reader = gestaoVerbasDB.ExecuteReader(cmd, trans))
                {
                    while (reader.Read())
                    {
                        HistoricoList.Add(Mapper.MapRow(reader));
                    }
                }
            }

            return HistoricoList;
        }

        /// <summary>
        /// Removes all history of one request in the caller's transaction, for example before that
        /// request itself is deleted in the same unit of work.
        /// </summary>
        public void deletePedidosDespesaHistoricoByIDPedidoDespesa(short ano, int IDPedidoDespesa, System.Data.Common.DbTransaction trans)
        {
            // Call a SPROC
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesaHistorico_ByIDPedidoDespesa", ano, IDPedidoDespesa);
        }

        /// <summary>
        /// Looks up by year, document type, document ID and state together; only the first matching
        /// row is returned, or null when none matches.
        /// </summary>
        public BEPedidosDespesaHistorico_Listagem getOnePedidosDespesaHistorico(short Ano, string TipoDocumento, string IDDocumento, string Estado)
        {
            BEPedidosDespesaHistorico_Listagem retVal = gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaHistorico_Listagem>(
                   "verbas.SSSP_TB_PedidosDespesaHistorico_ByDocumento", Ano, TipoDocumento, IDDocumento, Estado).FirstOrDefault();

            return retVal;
        }
    }
}
