/*
 * Wraps the stored procedures that read and maintain the positions (cargos) authorising each
 * responsibility centre's unit, in two parallel sets: a plain one and a _PFA one of the same
 * shape. Reads return either mapped BE lists or the first table of a DataSet. Inserts and deletes
 * run procedures whose arguments are bound by position. All calls share the Database created in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSCargoAutorizacaoUO
    {
        /// <summary>
        /// Base de Dados Dalvotro
        /// </summary>
        private Database gestaoVerbasDB;

        public DSCargoAutorizacaoUO()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // The connection string name comes from Globals rather than a literal, so changing it
            // there changes where every instance connects.
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BECargoAutorizacaoUO> getListCargosAutorizacaoUO(string CR)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECargoAutorizacaoUO>("verbas.SSP_CentrosResponsabilidadeCargoAutorizacaoUO", CR).ToList<BECargoAutorizacaoUO>();
        }

        public DataTable getResponsaveis_CargosAutorizacaoUO_Listagem()
        {
            return this.gestaoVerbasDB.ExecuteDataSet("verbas.SSP_Responsaveis_CargosAutorizacaoUO_Listagem").Tables[0];
        }

        public void insertCentrosResponsabilidadeCargoAutorizacaoUO(BECargoAutorizacaoUO cauo)
        {
            // Values are bound by position, so the order CodigoCR, CodigoCargo, DescricaoCargo,
            // Login, Nome must match the procedure's parameter list.
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_CentrosResponsabilidadeCargoAutorizacaoUO", cauo.CodigoCR, cauo.CodigoCargo, cauo.DescricaoCargo, cauo.Login, cauo.Nome);
        }

        public void deleteCargoAutorizacaoUO(Int32 ID)
        {
            // Deletes by row ID alone; nothing is checked here before the call.
            this.gestaoVerbasDB.ExecuteNonQuery("DSP_TB_CentrosResponsabilidadeCargoAutorizacaoUO", ID);
        }

        public List<BECargoAutorizacaoUO_PFA> getListCargosAutorizacaoUO_PFA(string CR)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECargoAutorizacaoUO_PFA>("verbas.SSP_CentrosResponsabilidadeCargoAutorizacaoUO_PFA", CR).ToList<BECargoAutorizacaoUO_PFA>();
        }

        public void insertCentrosResponsabilidadeCargoAutorizacaoUO_PFA(BECargoAutorizacaoUO_PFA cauo)
        {
            // Mirrors the plain insert with the same five values in the same order, but against
            // the _PFA procedure.
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA", cauo.CodigoCR, cauo.CodigoCargo, cauo.DescricaoCargo, cauo.Login, cauo.Nome);
        }

        public DataTable getResponsaveis_CargosAutorizacaoUO_Listagem_PFA()
        {
            return this.gestaoVerbasDB.ExecuteDataSet("verbas.SSP_Responsaveis_CargosAutorizacaoUO_Listagem_PFA").Tables[0];
        }

        public void deleteCargoAutorizacaoUO_PFA(Int32 ID)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_CentrosResponsabilidadeCargoAutorizacaoUO_PFA", ID);
        }

        public List<BEResponsaveisAutorizacaoUO_PFA> getLoginsResponsaveisUO_PFA(string _centroResponsabilidade)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEResponsaveisAutorizacaoUO_PFA>("verbas.SSP_TB_ResponsaveisUO_PFA_PorCR", _centroResponsabilidade).ToList<BEResponsaveisAutorizacaoUO_PFA>();
        }

        public DataTable getResponsaveis_CargosAutorizacaoUO(string CentroResponsabilidade, string CodigoCargo)
        {
            // Returns the first table of the result for one centre and position code, both bound
            // by position.
            return this.gestaoVerbasDB.ExecuteDataSet("verbas.SSP_Responsaveis_CargosAutorizacaoUO", CentroResponsabilidade, CodigoCargo).Tables[0];
        }

        public List<BECargos> getCargos()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECargos>("verbas.SSP_CargosAutorizacaoUO").ToList<BECargos>();
        }
    }
}
