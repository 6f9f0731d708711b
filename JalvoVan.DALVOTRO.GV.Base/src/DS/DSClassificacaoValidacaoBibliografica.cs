/*
 * Loads every bibliographic validation classification with one stored procedure call that takes no
 * parameters. Each row maps to a BEClassificacaoValidacaoBibliografica by column name.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSClassificacaoValidacaoBibliografica
    {
        private Database gestaoVerbasDB;

        public DSClassificacaoValidacaoBibliografica()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEClassificacaoValidacaoBibliografica> getListClassificacaoValidacaoBibliografica()
        {
            // ToList executes the procedure immediately, so the returned list no longer depends on
            // an open reader.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEClassificacaoValidacaoBibliografica>("SSP_TB_ClassificacaoValidacaoBibliografica").ToList();
        }
    }
}
