/*
 * Wraps the stored procedures that read, insert, update and delete BEPedidosDespesaLinhas_PNE line
 * records, each tied to a header through IDPedidoDespesa_PNE. Reads map result rows onto the
 * entity and return either a list or the first row. Writes pass entity fields by position. Both
 * the insert and the update-by-line path end by calling
 * DSPedidosDespesa_PNE.updatePedidosDespesa_PNE_Totais on the same transaction, so the header's
 * totals are recalculated in the same unit of work as the line change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosDespesaLinhas_PNE
    {
        /// <summary>
        /// Created once per instance from the connection string ID in Globals; every method in this
        /// class runs through it.
        /// </summary>
        private Database gestaoVerbasDB;  //DALVOTRO BD

        public DSPedidosDespesaLinhas_PNE()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        #region Métodos Públicos

        public List<BEPedidosDespesaLinhas_PNE> getListPedidosDespesaLinhas_PNE(short ano, int idCAB)
        {
            // ExecuteSprocAccessor fills the procedure's discovered parameters by position, so the
            // order ano, idCAB must match the procedure's declaration. ToList forces execution,
            // and no rows gives an empty list.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinhas_PNE>("verbas.SSP_TB_PedidosDespesaLinhas_PNE", ano, idCAB).ToList();
        }


        public List<BEPedidosDespesaLinhas_PNE> getListPedidosDespesaLinhas_PNE_ByIDNE(short anoNE, int idNE)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinhas_PNE>("verbas.SSP_TB_PedidosDespesaLinhas_PNE_ByIDNE", anoNE, idNE).ToList();
        }


        public BEPedidosDespesaLinhas_PNE getOnePedidosDespesaLinhas_PNE(int ID)
        {
            // FirstOrDefault returns null when no row matches, so callers must check for null.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinhas_PNE>("verbas.SSSP_TB_PedidosDespesaLinhas_PNE", ID).FirstOrDefault();
        }


        public BEPedidosDespesaLinhas_PNE getOnePedidosDespesaLinhas_PNE_ByIDLinhaPDSP(int IDLinhaPedidoDespesa)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinhas_PNE>("verbas.SSSP_TB_PedidosDespesaLinhas_PNE_IDPedidoDespesaLinha", IDLinhaPedidoDespesa).FirstOrDefault();
        }


        public void insertPedidosDespesaLinhas_PNE(BEPedidosDespesaLinhas_PNE p, DbTransaction trans)
        {
            // Runs on the caller's transaction, so whoever opened that transaction commits or
            // rolls back this insert.
            this.gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_PedidosDespesaLinhas_PNE", p.IDPedidoDespesa_PNE, p.IDPedidoDespesaLinha, p.PNE_Descricao, p.PNE_Quantidade, p.PNE_PrecoUnitario, p.PNE_PrecoLiquido, p.PNE_ValorIVA, p.PNE_Total);

            // A separate data-access instance works here because the totals call below is handed
            // the same transaction and so runs on that transaction's connection.
            DSPedidosDespesa_PNE ds_Doc = new DSPedidosDespesa_PNE();
            ds_Doc.updatePedidosDespesa_PNE_Totais(p.IDPedidoDespesa_PNE, trans);
        }

        public void updatePedidosDespesaLinhas_PNE(BEPedidosDespesaLinhas_PNE p)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesaLinhas_PNE", p.ID, p.IDPedidoDespesa_PNE, p.IDPedidoDespesaLinha, p.PNE_Descricao, p.PNE_Quantidade, p.PNE_PrecoUnitario, p.PNE_PrecoLiquido, p.PNE_ValorIVA, p.PNE_Total);
        }

        /// <summary>
        /// Opens its own connection and transaction, so the line update and the header totals
        /// recalculation either commit together or both roll back.
        /// </summary>
        public void updatePedidosDespesaLinhas_PNE_ByIDLinhaCAB(BEPedidosDespesaLinhas_PNE p, int idPNE)
        {

            DbConnection dbConnection = this.gestaoVerbasDB.CreateConnection();
            dbConnection.Open();
            DbTransaction trans = dbConnection.BeginTransaction();

            try
            {
                this.gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaLinhas_PNE_ByIDLinhaCAB", p.IDPedidoDespesaLinha, p.PNE_Descricao, p.PNE_Quantidade, p.PNE_PrecoUnitario, p.PNE_PrecoLiquido, p.PNE_ValorIVA, p.PNE_Total);
                
                DSPedidosDespesa_PNE ds_Doc = new DSPedidosDespesa_PNE();
                ds_Doc.updatePedidosDespesa_PNE_Totais(p.IDPedidoDespesa_PNE, trans);

                trans.Commit();

            }
            catch (Exception ex)
            {
                trans.Rollback();
                // The original exception is replaced by a plain Exception whose message carries
                // the original text, so callers lose its type.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                dbConnection.Close();
            }
        }

        public void deletePedidosDespesaLinhas_PNE(int ID)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_PedidosDespesaLinhas_PNE", ID);
        }

        #endregion
    }
}
