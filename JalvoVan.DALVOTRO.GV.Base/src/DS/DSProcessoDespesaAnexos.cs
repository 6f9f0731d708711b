/*
 * Lists the attachments of an expense process. The single query passes the year and the order-note
 * identifier to verbas.SSP_ProcessoDespesaAnexos and maps each returned row onto
 * BEProcessoDespesaAnexos by column name, giving an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSProcessoDespesaAnexos
    {
        private Database gestaoVerbasDB;

        /// <summary>
        /// Construtor
        /// </summary>
        public DSProcessoDespesaAnexos()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }


        public List<BEProcessoDespesaAnexos> getListProcessoDespesaAnexos(Int16 Ano, string idNEcomAno)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEProcessoDespesaAnexos>("verbas.SSP_ProcessoDespesaAnexos", Ano, idNEcomAno).ToList();
        }

    }
}
