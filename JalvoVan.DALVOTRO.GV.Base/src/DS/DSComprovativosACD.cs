/*
 * Lists, inserts, updates and deletes comprovativo records for a commitment keyed by year and
 * IdCab. The writes come in pairs: one overload uses its own connection, and the other joins a
 * caller's DbTransaction so that several writes commit or roll back together.
 * finalizarComprovativos opens its own connection and transaction and runs the finalise update for
 * each id inside it.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSComprovativosACD
    {
        private Database gestaoVerbasDB;

         public DSComprovativosACD()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEComprovativosACD> getListComprovativosACD(Int16 Ano, int IdCab)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEComprovativosACD>("SSP_GetComprovativosACD", Ano, IdCab).ToList();
        }

        public void insertComprovativosACD(BEComprovativosACD c, DateTime ComprovadoEm, string ComprovadoPorLogin, string ComprovadoPorNome)
        {
            // Values bind positionally to the procedure's discovered parameters, so the trailing
            // false, the second ComprovadoEm, the two empty strings and the 0 must keep this
            // order. These values fill the remaining parameters on every insert.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_ACD_Comprovativos", c.Ano, c.IDCab, c.IDDespesasDocumentosLinhas, c.ValorComprovado, c.Observacoes, ComprovadoEm, ComprovadoPorLogin, ComprovadoPorNome, false, ComprovadoEm, "", "", 0);

        }
        public void insertComprovativosACD(BEComprovativosACD c, DateTime ComprovadoEm, string ComprovadoPorLogin, string ComprovadoPorNome, DbTransaction trans)
        {
            // This argument list is identical to the overload above, so keep both in step. The
            // caller owns trans and its connection, and must commit or roll back.
            gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_ACD_Comprovativos", c.Ano, c.IDCab, c.IDDespesasDocumentosLinhas, c.ValorComprovado, c.Observacoes, ComprovadoEm, ComprovadoPorLogin, ComprovadoPorNome, false, ComprovadoEm, "", "", 0);

        }

        public void updateACD_Comprovativos(BEComprovativosACD a, DateTime ComprovadoEm, string ComprovadoPorLogin, string ComprovadoPorNome)
        {
            // The update is keyed only by IDComp, so Ano, IDCab and the document line id in a are
            // not sent.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_ACD_Comprovativos", a.IDComp, a.ValorComprovado, a.Observacoes, ComprovadoEm, ComprovadoPorLogin, ComprovadoPorNome);
        }
        public void updateACD_Comprovativos(BEComprovativosACD a, DateTime ComprovadoEm, string ComprovadoPorLogin, string ComprovadoPorNome,DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_ACD_Comprovativos", a.IDComp, a.ValorComprovado, a.Observacoes, ComprovadoEm, ComprovadoPorLogin, ComprovadoPorNome);
        }

        public void finalizarComprovativos(string Login, string Nome, Int16 Ano, List<int> lstCabs, bool Comprovado)
        {
            // The method opens its own connection so that every finalise update shares one
            // transaction. The finally block closes the connection whether the loop commits or
            // fails.
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                foreach(int i in lstCabs)
                {
                    // DateTime.Now is read once per id, so the stored timestamps can differ
                    // slightly between ids. An empty lstCabs commits an empty transaction.
                    updateACD_ComprovativosFinalizar(i, Ano, Comprovado, DateTime.Now, Login, Nome, trans);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Rollback undoes every update already made in the loop. The new exception carries
                // only the original message, not its type or stack trace.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }


        public void updateACD_ComprovativosFinalizar(int IDPedidoDespesa, Int16 Ano, bool CabimentoComprovado, System.DateTime CabimentoComprovadoEm, string CabimentoComprovadoPorLogin, string CabimentoComprovadoPorNome,DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_ACD_Comprovativos_Finalizar", IDPedidoDespesa, Ano, CabimentoComprovado, CabimentoComprovadoEm, CabimentoComprovadoPorLogin, CabimentoComprovadoPorNome);
        }

        public void deleteACD_Comprovativos(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_ACD_Comprovativos", ID);
        }

        public void deleteACD_Comprovativos(int ID, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_ACD_Comprovativos", ID);
        }
       
    }
}
