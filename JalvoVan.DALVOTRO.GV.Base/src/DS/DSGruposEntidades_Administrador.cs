/*
 * Reads and writes the administrators attached to an entity group. It uses one Enterprise Library
 * database handle, created in the constructor from the connection string named in Globals. Reads
 * map result columns onto BEGruposEntidades_Administrador by property name. Inserts, updates and
 * deletes pass values by position, so the argument order must match each stored procedure's
 * parameter order. existeAdministradorNoGrupo is built on the group-filtered list read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using JalvoVan.ZalreVanIntegration;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGruposEntidades_Administrador
    {
        private Database gestaoVerbasDB;
        public DSGruposEntidades_Administrador()
        {
            var factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BE.BEGruposEntidades_Administrador> getListGruposEntidades_Administradores(int idGrupo)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_Administrador>("SSP_TB_GruposEntidades_Administradores", idGrupo).ToList();
        }

        public BE.BEGruposEntidades_Administrador getOneGruposEntidades_Administradores(int ID)
        {
            // Returns null when the procedure yields no row, and only the first row when it yields
            // several.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_Administrador>("SSSP_TB_GruposEntidades_Administradores", ID).FirstOrDefault();
        }

        public void insertGruposEntidades_Administradores(BE.BEGruposEntidades_Administrador g)
        {
            // ID is passed last here but first in the update call; each order follows its own
            // procedure's parameter list, not the entity's property order.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_Administradores", g.IDGrupo, g.Login, g.Nome, g.ID);
        }

        public void updateGruposEntidades_Administradores(BE.BEGruposEntidades_Administrador g)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_Administradores", g.ID, g.IDGrupo, g.Login, g.Nome);
        }

        public void deleteGruposEntidades_Administradores(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_Administradores", ID);
        }


        /// <summary>
        /// Fetches the group's whole list and compares logins after upper-casing both sides, so
        /// "abc" matches "ABC". It returns at the first match, and false when the group has no
        /// administrators.
        /// </summary>
        public bool existeAdministradorNoGrupo(int _idGrupo, string _loginAdministrador)
        {
            foreach (BE.BEGruposEntidades_Administrador ga in this.getListGruposEntidades_Administradores(_idGrupo))
            {
                if (ga.Login.ToUpper() == _loginAdministrador.ToUpper()) { return true; }
            }
            return false;
        }
    }
}
