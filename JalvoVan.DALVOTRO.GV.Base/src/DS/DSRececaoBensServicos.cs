/*
 * Supplies the lookup tables for placing received goods or services, drilling down from location
 * to building, floor and room. Each level calls a stored procedure with the codes of all levels
 * above it and returns the first result set as a DataTable. The Database is created from the
 * "SIFUMGVConnectionString" entry.
 */
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSRececaoBensServicos
    {
        private Database gestaoVerbasDB;

        /// <summary>
        /// Construtor
        /// </summary>
        public DSRececaoBensServicos()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }

        public DataTable getListLocalizacoes()
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_IMO_Localizacao").Tables[0];
        }

        public DataTable getListEdificios(string CodLocal)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_IMO_Edificio", CodLocal).Tables[0];
        }

        public DataTable getListPisos(string CodLocal, string CodEdificio)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_IMO_Piso", CodLocal, CodEdificio).Tables[0];
        }

        public DataTable getListSala(string CodLocal, string CodEdificio, string CodPiso)
        {
            // A room lookup needs the location, building and floor codes together, passed in that
            // order.
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_IMO_Sala", CodLocal, CodEdificio, CodPiso).Tables[0];
        }
    }
}
