/*
 * Reads bank data through stored procedures on the database named by
 * Globals.DALVOTROConnectionStringID. The constructor creates the Database once, and every method
 * reuses it for one independent call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSBanco
    {
        private Database gestaoVerbasDB;
        public DSBanco()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEBanco> getListBancos()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEBanco>(
                "GIAF_SSP_Bancos").ToList();
        }

        public List<BEBanco> getListBancosCaixa()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEBanco>(
                "GIAF_SSP_BancosCaixa").ToList();
        }

        /// <summary>
        /// Arguments bind by position to the procedure's parameters: Globals.CodigoTesouraria
        /// first, then caixa, then payment mode. The first column of the first row is cast to
        /// string.
        /// </summary>
        public string getBancoByCaixaAndModoPagamento(string Caixa, string ModoPagamento)
        {
            return (string)gestaoVerbasDB.ExecuteScalar("verbas.GIAF_SSSP_BancoByCaixaAndModoPagamento",Globals.CodigoTesouraria, Caixa, ModoPagamento);
        }
    }
}
