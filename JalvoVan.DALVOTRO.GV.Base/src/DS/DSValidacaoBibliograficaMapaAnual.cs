/*
 * Reads the annual map of bibliographic cataloguing validations: one stored procedure is run for a
 * given year. Each row is mapped by column name into BEValidacaoBibliograficaMapaAnual through the
 * Database the constructor creates.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSValidacaoBibliograficaMapaAnual
    {
        private Database gestaoVerbasDB;

        public DSValidacaoBibliograficaMapaAnual()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEValidacaoBibliograficaMapaAnual> getMapaAnual(int Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEValidacaoBibliograficaMapaAnual>("SSP_TB_ValidacaoCatalogacaoBibliograficaMapaAnual", Ano).ToList();
        }
    }
}
