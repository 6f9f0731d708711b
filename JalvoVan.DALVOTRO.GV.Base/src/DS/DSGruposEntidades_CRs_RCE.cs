/*
 * Reads and writes the per-classifier ceiling rows through stored procedures, using a database
 * handle that each instance builds from the shared connection string id. Every method passes its
 * arguments by position, so their order must follow each procedure's parameters. No method takes a
 * transaction, so each write commits on its own. Single-row reads return null when nothing
 * matches, and list reads return an empty list.
 */
using System;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Spending ceilings per economic classifier within a group's cost centre.
    /// </summary>
    public class DSGruposEntidades_CRs_RCE
    {
        Database gestaoVerbasDB;

        public DSGruposEntidades_CRs_RCE()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEGruposEntidades_CRs_RCE> getListGruposEntidades_CRs_RCE ()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_RCE>
                    ("SSP_TB_GruposEntidades_CRs_RCE").ToList();
        }

        public BEGruposEntidades_CRs_RCE getOneGruposEntidades_CRs_RCE (Int32 ID)
        {
		    // If the procedure returns several rows, only the first is kept.
		    return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_RCE>("SSSP_TB_GruposEntidades_CRs_RCE", 
					ID ).FirstOrDefault();
		}

        public void insertGruposEntidades_CRs_RCE (BEGruposEntidades_CRs_RCE g)
        {
			// ID goes last here but first in the update, each matching its own procedure's
			// parameter order.
			gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_CRs_RCE", 
				g.IDGruposEntidadesCRs, g.ClassificadorEconomico, g.DescricaoClassificadorEconomico, g.PlafondCabimentos, g.PlafondCompromisso, g.PlafondDespesa, g.ID );
		}

        public void updateGruposEntidades_CRs_RCE (BEGruposEntidades_CRs_RCE g)
        {
			gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_CRs_RCE", 
				g.ID, g.IDGruposEntidadesCRs, g.ClassificadorEconomico, g.DescricaoClassificadorEconomico, g.PlafondCabimentos, g.PlafondCompromisso, g.PlafondDespesa  );
		}

        public void deleteGruposEntidades_CRs_RCE (Int32 ID)
        {
			// Runs outside any transaction, so the delete is final once the call returns and
			// cannot be grouped with other writes.
			gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_CRs_RCE", 
				ID  );
		}

        /// <summary>
        /// Unlike the parameterless overload, this passes the id to a separate procedure that
        /// filters on it.
        /// </summary>
        public List<BEGruposEntidades_CRs_RCE>
            getListGruposEntidades_CRs_RCE (Int32 idCentroResponsabilidade)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_RCE>
                    ("SSP_TB_GruposEntidades_CRs_RCE_ByIDGE_CR", idCentroResponsabilidade).ToList();
        }

        /// <summary>
        /// Looks up one classifier within one group cost-centre row, giving null when that
        /// classifier has no ceiling there.
        /// </summary>
        public BEGruposEntidades_CRs_RCE getOneGruposEntidades_CRs_RCE(Int32 IDGrupoEntCR, String CE)
        {
		    return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_RCE>
                        ("SSSP_TB_GruposEntidades_CRs_RCE_ByGrupoEntCR_CE", 
					IDGrupoEntCR, CE ).FirstOrDefault();
		}

        /// <summary>
        /// Rows of the group with the same classifier, leaving out the given id so an edited row is
        /// not compared with itself; pass an id with no row to compare against all.
        /// </summary>
        public List<BEGruposEntidades_CRs_RCE>
            getListGruposEntidades_CRs_RCE_ByGrupo_CE(Int32 IDGrupo, String CE, Int32 IDExluir_GruposEntidades_CRs_RCE)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_RCE>
                    ("SSP_TB_GruposEntidades_CRs_RCE_ByGrupo_CE",IDGrupo, CE, IDExluir_GruposEntidades_CRs_RCE).ToList();
        }
    }
}
