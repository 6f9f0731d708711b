/*
 * Looks up mappings between this application's profiles and profiles in other applications, in
 * both directions. A local profile can give all its mappings or its mapping for one application,
 * and an application's remote profile can give the local profiles mapped to it. Each call runs a
 * stored procedure and maps result columns onto BEMapeamentoPerfisOutrasAplicacoes by name.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSMapeamentoPerfisOutrasAplicacoes
    {
        private Database gestaoVerbasDB;

        public DSMapeamentoPerfisOutrasAplicacoes()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEMapeamentoPerfisOutrasAplicacoes> getListMapeamentoPerfisOutrasAplicacoes(string PerfilGestaoVerbas)
        {
            // ToList forces the query to run now, and a profile with no mappings gives an empty
            // list.
            List<BEMapeamentoPerfisOutrasAplicacoes> l = gestaoVerbasDB.ExecuteSprocAccessor<BEMapeamentoPerfisOutrasAplicacoes>("SSP_TB_MapeamentoPerfisOutrasAplicacoes", PerfilGestaoVerbas).ToList<BEMapeamentoPerfisOutrasAplicacoes>();

            return l;
        }

        public BEMapeamentoPerfisOutrasAplicacoes getOneMapeamentoPerfisOutrasAplicacoes(string PerfilGestaoVerbas, int AplicacaoID)
        {
            // Returns the first row for this profile and application, or the type's default when
            // none exists.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEMapeamentoPerfisOutrasAplicacoes>("SSSP_TB_MapeamentoPerfisOutrasAplicacoes", 
                                                                                                                      PerfilGestaoVerbas, AplicacaoID).FirstOrDefault();
        }


        public List<BEMapeamentoPerfisOutrasAplicacoes> getListMapeamentoPerfisGestaoVerbas(int  AplicacaoID, string PerfilRemoto)
        {
            // Reverse lookup, from an application and its remote profile back to local mappings.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEMapeamentoPerfisOutrasAplicacoes>("verbas.SSP_TB_MapeamentoPerfisOutrasAplicacoesPorPerfilRemoto", 
                                                                                                                                 AplicacaoID, PerfilRemoto).ToList<BEMapeamentoPerfisOutrasAplicacoes>();
        }
    }
}
