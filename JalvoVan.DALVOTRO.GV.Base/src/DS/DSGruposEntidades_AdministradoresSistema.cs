/*
 * Stores and reads system administrator records through stored procedures and checks whether a
 * login belongs to one. Each instance builds its own database handle in the constructor from the
 * shared connection string ID, and every method runs a fixed procedure through it, mapping rows to
 * entity objects. The membership check loads the whole list and searches it in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using JalvoVan.ZalreVanIntegration;



namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGruposEntidades_AdministradoresSistema
    {
        private Database gestaoVerbasDB;
        public DSGruposEntidades_AdministradoresSistema()
        {
            var factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BE.BEGruposEntidades_AdministradoresSistema> getListGruposEntidades_AdministradoresSistema()
        {
            // The procedure takes no parameters, so every system administrator is returned; with
            // none stored, the list is empty rather than null.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_AdministradoresSistema>("SSP_TB_GruposEntidades_AdministradoresSistema").ToList();
        }

        public BE.BEGruposEntidades_AdministradoresSistema getOneGruposEntidades_AdministradoresSistema(int ID)
        {
            // Returns null when no system administrator has this ID.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_AdministradoresSistema>("SSSP_TB_GruposEntidades_AdministradoresSistema", ID).FirstOrDefault();
        }

        public void insertGruposEntidades_AdministradoresSistema(BE.BEGruposEntidades_AdministradoresSistema g)
        {
            // Procedure parameters are positional, so the order ID, login, name must match the
            // procedure.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_AdministradoresSistema", g.ID, g.Login, g.Nome);
        }

        public void updateGruposEntidades_AdministradoresSistema(BE.BEGruposEntidades_AdministradoresSistema g)
        {
            // Same positional order as the insert; the ID picks the row to change.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_AdministradoresSistema", g.ID, g.Login, g.Nome);
        }

        public void deleteGruposEntidades_AdministradoresSistema(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_AdministradoresSistema", ID);
        }


        /// <summary>
        /// Queries the database on every call, as nothing is cached between checks.
        /// </summary>
        public bool isCurrentUserAdministradorSistema(string login)
        {
            var listAdministradoresSistema = this.getListGruposEntidades_AdministradoresSistema();
            // Login comparison ignores case using the current culture's upper-casing. A null login
            // argument, or a null login in the list, throws.
            return listAdministradoresSistema.Exists(p => (p.Login.ToUpper() == login.ToUpper()));
        }
    }

}
