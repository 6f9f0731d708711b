/*
 * Reads, inserts, updates and deletes blocking records for entity groups by responsibility centre
 * and sub-centre. It also answers whether a given pair is blocked by the administrator.
 * editGruposEntidades_BloqueioPlafonds chooses insert or update from the record's ID, then writes
 * a log entry holding the record serialized as XML. All calls go through stored procedures on the
 * Database built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;
using System.IO;
using JalvoVan.DALVOTRO.GV.Base.BE;
namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGruposEntidades_BloqueioPlafonds
    {
        Database gestaoVerbasDB = null;

        public DSGruposEntidades_BloqueioPlafonds()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEGruposEntidades_BloqueioPlafonds> getListGruposEntidades_BloqueioPlafonds()
        {
            List<BEGruposEntidades_BloqueioPlafonds> cl = new List<BEGruposEntidades_BloqueioPlafonds>();
            // Calls the same procedure as getOneGruposEntidades_BloqueioPlafonds, with DBNull in
            // place of an ID.
            cl = (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_BloqueioPlafonds>("SSP_TB_GruposEntidades_BloqueioPlafonds", System.DBNull.Value) select c).ToList();
            return cl;
        }

        public BEGruposEntidades_BloqueioPlafonds getOneGruposEntidades_BloqueioPlafonds(int ID)
        {
            // FirstOrDefault returns null when the procedure yields no row.
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_BloqueioPlafonds>("SSP_TB_GruposEntidades_BloqueioPlafonds", ID) select c).FirstOrDefault();
        }

        public void editGruposEntidades_BloqueioPlafonds(BEGruposEntidades_BloqueioPlafonds g, string _login)
        {
            // ID 0 marks a new record; any other value updates the existing row, and the update
            // sends only ID, Observacoes and BloqueioDimensaoAdministrador.
            switch (g.ID)
            {
                case 0:
                    // inserir um novo registo
                    insertGruposEntidades_BloqueioPlafonds(g);
                    break;
                default:
                    // actualizar o registo
                    updateGruposEntidades_BloqueioPlafonds(g);
                    break;
            }

            #region ESCREVER LOG
            // The log records Operacao "UPDATE" even after an insert. The insert call does not set
            // g.ID, so the key for a new record reads "ID = 0". The log write is not wrapped in a
            // try, so an exception from it reaches the caller after the save has already run.
            BELogging l = new BELogging();
            l.ID = 0;
            l.Tabela = "BloqueioPlafonds";
            l.Operacao = "UPDATE";
            l.Chave = "ID = " + g.ID.ToString();
            l.Campo = "BloqueioPlafonds";
            l.ValorOriginal = Utils.GetObjetXML(g);
            l.Valor = " ";
            l.Data = DateTime.Now;
            l.Utilizador = _login;

            DSLogging lds = new DSLogging();
            lds.insertLog(l);
            #endregion
        }

        private void insertGruposEntidades_BloqueioPlafonds(BEGruposEntidades_BloqueioPlafonds g)
        {
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_BloqueioPlafonds", g.CentroResponsabilidade, g.CentroResponsabilidadeDescricao, g.SubCentro, g.SubCentroDescricao, g.Observacoes, g.BloqueioDimensaoAdministrador);
        }

        private void updateGruposEntidades_BloqueioPlafonds(BEGruposEntidades_BloqueioPlafonds g)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_BloqueioPlafonds", g.ID, g.Observacoes, g.BloqueioDimensaoAdministrador);
        }

        public void deleteGruposEntidades_BloqueioPlafonds(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_BloqueioPlafonds", ID);
        }

        #region

        /// <summary>
        /// Returns false when the procedure gives no row. Otherwise the first row's Existe value is
        /// turned into text and parsed, so it must read "True" or "False" (case-insensitive), as a
        /// SQL bit value does.
        /// </summary>
        public bool IsBloqueioPlafondByAdministrador(string centroResponsabilidade, string subCentro)
        {
            bool resultado = false;

            DataSet ds = (gestaoVerbasDB.ExecuteDataSet("verbas.SSSP_TB_GruposEntidades_BloqueioPlafonds", centroResponsabilidade, subCentro));
            if (ds.Tables[0].Rows.Count > 0)
            {
                resultado = bool.Parse(ds.Tables[0].Rows[0]["Existe"].ToString());
            }

            return resultado;
        }

        #endregion
    }
}
