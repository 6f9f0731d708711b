/*
 * Wraps stored procedures for per-group economic-classifier rows. Lookups return
 * BEGruposEntidades_RCE objects filled from result columns, while insert, update and delete send
 * an entity's fields as positional procedure arguments. The constructor builds one Database handle
 * and every method goes through it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.SqlClient;
using System.Data.Common;

using JalvoVan.DALVOTRO.GV.Base.BE;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for per-group economic-classifier limits, reached only through stored procedures
    /// on the database named by Globals.DALVOTROConnectionStringID.
    /// </summary>
    public class DSGruposEntidades_RCE
    {
        /// <summary>
        /// Set once in the constructor and shared by every method; never reassigned.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSGruposEntidades_RCE()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEGruposEntidades_RCE> getListGruposEntidades_RCE()
        {
            // Rows map onto properties by matching column names, and ToList runs the query at
            // once, so an empty table gives an empty list, not null.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_RCE>("SSP_TB_GruposEntidades_RCE").ToList<BEGruposEntidades_RCE>();

        }

        public BEGruposEntidades_RCE getOneGruposEntidades_RCE(int ID)
        {
            // FirstOrDefault keeps only the first row, and when no row matches ID the caller gets
            // the type's default, so callers must check it.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_RCE>("SSSP_TB_GruposEntidades_RCE",
                                                                                                                      ID).FirstOrDefault();

        }

        public void insertGruposEntidades_RCE(BEGruposEntidades_RCE g)
        {
            // Values bind to the procedure's parameters by position, not by name, so this order
            // must match the procedure's declaration; ID goes last here but first in the update
            // call.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_RCE", g.IDGrupo, 
                                                                          g.ClassificadorEconomico, 
                                                                          g.DescricaoClassificadorEconomico, 
                                                                          g.PlafondCabimentos, 
                                                                          g.PlafondCompromisso, 
                                                                          g.PlafondDespesa, 
                                                                          g.ID
                                                                          );

        }

        public void updateGruposEntidades_RCE(BEGruposEntidades_RCE g)
        {
            // ID leads, then the same fields as the insert in the same order; reordering either
            // list sends values to the wrong parameters whenever the types still convert.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_RCE", g.ID,
                                                                         g.IDGrupo, 
                                                                         g.ClassificadorEconomico, 
                                                                         g.DescricaoClassificadorEconomico, 
                                                                         g.PlafondCabimentos, 
                                                                         g.PlafondCompromisso, 
                                                                         g.PlafondDespesa
                                                                         );

        }

        public void deleteGruposEntidades_RCE(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_RCE", ID);

        }

        public List<BEGruposEntidades_RCE> getListGruposEntidades_RCE(int IdGrupo)
        {
            // Same column mapping as the parameterless overload but limited to one group; a group
            // with no rows gives an empty list.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_RCE>("SSP_TB_GruposEntidades_RCE_ByIDGrupo", IdGrupo)
                                                                                                                  .ToList<BEGruposEntidades_RCE>();
        }

        public BEGruposEntidades_RCE getOneGruposEntidades_RCE(int IDGrupo, string CE)
        {
            // Finds one row by group and classifier code CE; if several match, only the first
            // returned is kept.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_RCE>("SSSP_TB_GruposEntidades_RCE_ByGrupo_CE",
                                                                                                                      IDGrupo,
                                                                                                                      CE).FirstOrDefault();

        }

        

    }
}
