/*
 * Manages the managers (gestores) linked to a group's responsibility-centre record. It offers CRUD
 * through stored procedures on a database handle created in the constructor. existeGestorNoCR
 * checks whether a login is already a manager of a given record. That check reads the full
 * unfiltered list and filters it in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using JalvoVan.ZalreVanIntegration;



namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGruposEntidades_CentrosResponsabilidade_Gestor
    {
        private Database gestaoVerbasDB;
        public DSGruposEntidades_CentrosResponsabilidade_Gestor()
        {
            var factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BE.BEGruposEntidades_CentrosResponsabilidade_Gestor> getListGruposEntidades_CentrosResponsabilidade_Gestores()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_CentrosResponsabilidade_Gestor>("SSP_TB_GruposEntidades_CRs_Gestores").ToList();
        }

        public BE.BEGruposEntidades_CentrosResponsabilidade_Gestor getOneGruposEntidades_CentrosResponsabilidade_Gestores(int ID)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_CentrosResponsabilidade_Gestor>("SSSP_TB_GruposEntidades_CRs_Gestores", ID).FirstOrDefault();
        }

        public void insertGruposEntidades_CentrosResponsabilidade_Gestores(BE.BEGruposEntidades_CentrosResponsabilidade_Gestor g)
        {
            // IDGruposEntidadesCRs links the manager to the CR record, and ID comes last to match
            // the insert procedure's parameter order.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_CRs_Gestores", g.IDGruposEntidadesCRs, g.Login, g.Nome, g.ID);
        }

        public void updateGruposEntidades_CentrosResponsabilidade_Gestores(BE.BEGruposEntidades_CentrosResponsabilidade_Gestor g)
        {
            // ID leads here, matching the update procedure rather than the insert.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_CRs_Gestores", g.ID, g.IDGruposEntidadesCRs, g.Login, g.Nome);
        }

        public void deleteGruposEntidades_CentrosResponsabilidade_Gestores(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_CRs_Gestores", ID);
        }

        public bool existeGestorNoCR(int _idCR, string _loginGestor)
        {

            // Filtering happens client-side after loading every manager of every CR, so the cost
            // grows with the whole table, not with one CR.
            foreach (BE.BEGruposEntidades_CentrosResponsabilidade_Gestor g in this.getListGruposEntidades_CentrosResponsabilidade_Gestores().Where(p => p.IDGruposEntidadesCRs == _idCR).ToList())
            {
                // The upper-case comparison makes login matching ignore case; the loop stops at
                // the first match.
                if (g.Login.ToUpper() == _loginGestor.ToUpper()) { return true; }
            }
            return false;
        }
    }

}
