/*
 * Reads, inserts and deletes rows keyed by year and expense ID through stored procedures, on one
 * Database object per instance. The insert runs inside the caller's transaction, while the reads
 * and the delete each run on their own connection.
 */
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSDespesasCabecalhosACD
    {

        #region constructor
        Database gestaoVerbasDB;
        public DSDespesasCabecalhosACD()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(JalvoVan.DALVOTRO.GV.Base.Globals.DALVOTROConnectionStringID);
        }
        #endregion

        #region Methods
       
        public BEDespesasCabecalhosACD getOneDespesasCabecalhosACD(short Ano, int idDespesa)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesasCabecalhosACD>("verbas.SSSP_TB_DespesasCabecalhosACD", Ano, idDespesa).FirstOrDefault();

        }

        public int getNumeradorCabecalhosACDFromDespesa(short Ano, int idDespesa)
        {
            // Returns 0 when the procedure finds no row, so a caller can't tell a missing row from
            // one whose numerator is stored as 0.
            BEDespesasCabecalhosACD b = gestaoVerbasDB.ExecuteSprocAccessor<BEDespesasCabecalhosACD>("verbas.SSSP_TB_DespesasCabecalhosACD", Ano, idDespesa).FirstOrDefault();
            if (b == null) return 0;
            return b.NumeradorCabecalhoACD;

        }

        public void insertDespesasCabecalhosACD(BEDespesasCabecalhosACD d, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_DespesasCabecalhosACD", d.Ano, d.IDDespesa, d.IDPedidoDespesa, d.NumeradorCabecalhoACD);
        }


        public void deleteDespesasCabecalhosACD(short Ano)
        {
            // Deletes by year alone and outside any transaction, so it cannot be rolled back
            // together with other work.
            gestaoVerbasDB.ExecuteNonQuery( "verbas.DSP_TB_DespesasCabecalhosACD", Ano);
        }
     
        #endregion
    }
}
