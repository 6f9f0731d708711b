/*
 * Keeps the history of plafond changes at three levels, entity group (GR), dimension (DIM) and
 * responsibility centre (CR), together with a PDF attachment for each change. Each level has its
 * own list, single-record, edit, insert and update methods that call level-specific stored
 * procedures, plus save, read and remove methods for attachment files. The edit methods insert
 * when the record's ID is 0 and return the new ID from the procedure's output parameter; otherwise
 * they update and return the existing ID. Either way they then try to log the record as XML.
 * Attachment paths are built from the history ID and the working year, so a record's ID must be
 * known before its file is stored.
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
    public class DSGruposEntidades_HistoricoPlafonds
    {
        Database gestaoVerbasDB = null;

        /// <summary>
        /// Every instance creates its own Database from the connection string ID in Globals, and
        /// every method here uses it.
        /// </summary>
        public DSGruposEntidades_HistoricoPlafonds()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// The profile string is passed unchanged as the procedure's only argument; result rows are
        /// mapped onto BEGruposEntidades_HistoricoPlafonds_Tipos by column name.
        /// </summary>
        public List<BEGruposEntidades_HistoricoPlafonds_Tipos> getListGruposEntidades_HistoricoPlafonds_Tipos(string PerfisUtilizadorConcatenados)
        {
            List<BEGruposEntidades_HistoricoPlafonds_Tipos> cl = new List<BEGruposEntidades_HistoricoPlafonds_Tipos>();
            cl = (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds_Tipos>("verbas.SSP_TB_GruposEntidades_HistoricoPlafonds_Tipos", PerfisUtilizadorConcatenados) select c).ToList();
            return cl;
        }

        /// <summary>
        /// The empty list created first is simply replaced by the query result.
        /// </summary>
        public List<BEGruposEntidades_HistoricoPlafonds> getListGruposEntidades_HistoricoPlafonds_GR(int grupoEntidadeID)
        {
            List<BEGruposEntidades_HistoricoPlafonds> cl = new List<BEGruposEntidades_HistoricoPlafonds>();
            cl = (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds>("SSP_TB_GruposEntidades_HistoricoPlafonds_GR", grupoEntidadeID) select c).ToList();
            return cl;
        }

        /// <summary>
        /// Passes dimensaoID as the procedure's only argument; the CR list below does the same with
        /// centroResponsabilidadeID.
        /// </summary>
        public List<BEGruposEntidades_HistoricoPlafonds> getListGruposEntidades_HistoricoPlafonds_DIM(int dimensaoID)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds>("SSP_TB_GruposEntidades_HistoricoPlafonds_DIM", dimensaoID) select c).ToList();
        }

        public List<BEGruposEntidades_HistoricoPlafonds> getListGruposEntidades_HistoricoPlafonds_CR(int centroResponsabilidadeID)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds>("SSP_TB_GruposEntidades_HistoricoPlafonds_CR", centroResponsabilidadeID) select c).ToList();
        }

        /// <summary>
        /// The single-record getters call SSSP_ procedures with the history ID and return null when
        /// no row comes back.
        /// </summary>
        public BEGruposEntidades_HistoricoPlafonds getOneGruposEntidades_HistoricoPlafonds_GR(int ID)
        {
            BEGruposEntidades_HistoricoPlafonds g = new BEGruposEntidades_HistoricoPlafonds();
            g = (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds>("SSSP_TB_GruposEntidades_HistoricoPlafonds_GR", ID) select c).FirstOrDefault();
            return g;
        }

        public BEGruposEntidades_HistoricoPlafonds getOneGruposEntidades_HistoricoPlafonds_DIM(int ID)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds>("SSSP_TB_GruposEntidades_HistoricoPlafonds_DIM", ID) select c).FirstOrDefault();
        }

        public BEGruposEntidades_HistoricoPlafonds getOneGruposEntidades_HistoricoPlafonds_CR(int ID)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_HistoricoPlafonds>("SSSP_TB_GruposEntidades_HistoricoPlafonds_CR", ID) select c).FirstOrDefault();
        }

        /// <summary>
        /// ID 0 inserts with grupoEntidadeID and natureza and returns the ID produced by the
        /// database. Any other ID only updates Descricao and FicheiroAnexo and returns g.ID
        /// unchanged. Example: a new record with ID 0 saved as row 57 returns 57, while g.ID itself
        /// stays 0.
        /// </summary>
        public int editGruposEntidades_HistoricoPlafonds_GR(BEGruposEntidades_HistoricoPlafonds g, int grupoEntidadeID, string login, string natureza)
        {
            // ret starts as g.ID, so the update branch returns the caller's ID without another
            // query.
            int ret = g.ID;
            switch (g.ID)
            {
                case 0:
                    // inserir um novo registo
                    ret = insertGruposEntidades_HistoricoPlafonds_GR(g, grupoEntidadeID, natureza);
                    break;
                default:
                    // actualizar o registo
                    updateGruposEntidades_HistoricoPlafonds_GR(g);
                    break;
            }

            // Logging runs after the save, and any exception from it is caught and discarded, so
            // the save's result is still returned. The log key uses g.ID, so for an insert it
            // reads "ID = 0" rather than the returned ID. Operacao is "UPDATE" in both cases.
            try
            {
                #region ESCREVER LOG
                BELogging l = new BELogging();
                l.ID = 0;
                l.Tabela = "HistoricoPlafonds_GR";
                l.Operacao = "UPDATE";
                l.Chave = "ID = " + g.ID.ToString();
                l.Campo = "HistoricoPlafonds_GR";
                l.ValorOriginal = Utils.GetObjetXML(g);
                l.Valor = " ";
                l.Data = DateTime.Now;
                l.Utilizador = login;

                DSLogging lds = new DSLogging();
                lds.insertLog(l);
                #endregion
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Same flow as the GR edit, keyed on dimensaoID, with the log row's table and field set to
        /// "HistoricoPlafonds_DIM".
        /// </summary>
        public int editGruposEntidades_HistoricoPlafonds_DIM(BEGruposEntidades_HistoricoPlafonds g, int dimensaoID, string login, string natureza)
        {
            int ret = g.ID;
            switch (g.ID)
            {
                case 0:
                    // inserir um novo registo
                    ret = insertGruposEntidades_HistoricoPlafonds_DIM(g, dimensaoID, natureza);
                    break;
                default:
                    // actualizar o registo
                    updateGruposEntidades_HistoricoPlafonds_DIM(g);
                    break;
            }

            try
            {
                #region ESCREVER LOG
                BELogging l = new BELogging();
                l.ID = 0;
                l.Tabela = "HistoricoPlafonds_DIM";
                l.Operacao = "UPDATE";
                l.Chave = "ID = " + g.ID.ToString();
                l.Campo = "HistoricoPlafonds_DIM";
                l.ValorOriginal = Utils.GetObjetXML(g);
                l.Valor = " ";
                l.Data = DateTime.Now;
                l.Utilizador = login;

                DSLogging lds = new DSLogging();
                lds.insertLog(l);
                #endregion
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Same flow as the GR edit, keyed on centroResponsabilidadeID, with the log row's table
        /// and field set to "HistoricoPlafonds_CR".
        /// </summary>
        public int editGruposEntidades_HistoricoPlafonds_CR(BEGruposEntidades_HistoricoPlafonds g, int centroResponsabilidadeID, string login, string natureza)
        {
            int ret = g.ID;
            switch (g.ID)
            {
                case 0:
                    // inserir um novo registo
                    ret = insertGruposEntidades_HistoricoPlafonds_CR(g, centroResponsabilidadeID, natureza);
                    break;
                default:
                    // actualizar o registo
                    updateGruposEntidades_HistoricoPlafonds_CR(g);
                    break;
            }

            try
            {
                #region ESCREVER LOG
                BELogging l = new BELogging();
                l.ID = 0;
                l.Tabela = "HistoricoPlafonds_CR";
                l.Operacao = "UPDATE";
                l.Chave = "ID = " + g.ID.ToString();
                l.Campo = "HistoricoPlafonds_CR";
                l.ValorOriginal = Utils.GetObjetXML(g);
                l.Valor = " ";
                l.Data = DateTime.Now;
                l.Utilizador = login;

                DSLogging lds = new DSLogging();
                lds.insertLog(l);
                #endregion
            }
            catch { }
            return ret;
        }

        private int insertGruposEntidades_HistoricoPlafonds_GR(BEGruposEntidades_HistoricoPlafonds g, int grupoEntidadeID, string natureza)
        {
            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_GruposEntidades_HistoricoPlafonds_GR");

            gestaoVerbasDB.AddInParameter(dbCommand, "@GrupoEntidadeID", DbType.Int32, grupoEntidadeID);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TipoCodigo", DbType.String, g.Tipo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Natureza", DbType.String, natureza);
            gestaoVerbasDB.AddInParameter(dbCommand, "@DataAlteracao", DbType.DateTime, g.DataAlteracao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@ValorAbsoluto", DbType.Decimal, g.ValorAbsoluto);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Descricao", DbType.String, g.Descricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@FicheiroAnexo", DbType.String, g.FicheiroAnexo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AlteradoPor", DbType.String, g.AlteradoPor);
            // The output @ID receives the key of the new row. ExecuteNonQuery must run before
            // GetParameterValue reads it, and the cast to int throws if the procedure leaves it
            // null.
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ID", DbType.Int32, 0);
            gestaoVerbasDB.ExecuteNonQuery(dbCommand);
            return (int)gestaoVerbasDB.GetParameterValue(dbCommand, "@ID");
        }

        private int insertGruposEntidades_HistoricoPlafonds_DIM(BEGruposEntidades_HistoricoPlafonds g, int dimensaoID, string natureza)
        {
            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_GruposEntidades_HistoricoPlafonds_DIM");

            gestaoVerbasDB.AddInParameter(dbCommand, "@DimensaoID", DbType.Int32, dimensaoID);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TipoCodigo", DbType.String, g.Tipo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Natureza", DbType.String, natureza);
            gestaoVerbasDB.AddInParameter(dbCommand, "@DataAlteracao", DbType.DateTime, g.DataAlteracao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@ValorAbsoluto", DbType.Decimal, g.ValorAbsoluto);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Descricao", DbType.String, g.Descricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@FicheiroAnexo", DbType.String, g.FicheiroAnexo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AlteradoPor", DbType.String, g.AlteradoPor);
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ID", DbType.Int32, 0);
            gestaoVerbasDB.ExecuteNonQuery(dbCommand);
            return (int)gestaoVerbasDB.GetParameterValue(dbCommand, "@ID");
        }

        private int insertGruposEntidades_HistoricoPlafonds_CR(BEGruposEntidades_HistoricoPlafonds g, int centroResponsabilidadeID, string natureza)
        {
            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_GruposEntidades_HistoricoPlafonds_CR");

            gestaoVerbasDB.AddInParameter(dbCommand, "@CentroResponsabilidadeID", DbType.Int32, centroResponsabilidadeID);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TipoCodigo", DbType.String, g.Tipo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Natureza", DbType.String, natureza);
            gestaoVerbasDB.AddInParameter(dbCommand, "@DataAlteracao", DbType.DateTime, g.DataAlteracao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@ValorAbsoluto", DbType.Decimal, g.ValorAbsoluto);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Descricao", DbType.String, g.Descricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@FicheiroAnexo", DbType.String, g.FicheiroAnexo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AlteradoPor", DbType.String, g.AlteradoPor);
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ID", DbType.Int32, 0);
            gestaoVerbasDB.ExecuteNonQuery(dbCommand);
            return (int)gestaoVerbasDB.GetParameterValue(dbCommand, "@ID");
        }

        /// <summary>
        /// Only ID, Descricao and FicheiroAnexo are sent, by position, so an update here leaves the
        /// type, date and value of an existing history row as they were; the DIM and CR updates
        /// below send the same three fields.
        /// </summary>
        private void updateGruposEntidades_HistoricoPlafonds_GR(BEGruposEntidades_HistoricoPlafonds g)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_HistoricoPlafonds_GR", g.ID, g.Descricao, g.FicheiroAnexo);
        }

        private void updateGruposEntidades_HistoricoPlafonds_DIM(BEGruposEntidades_HistoricoPlafonds g)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_HistoricoPlafonds_DIM", g.ID, g.Descricao, g.FicheiroAnexo);
        }

        private void updateGruposEntidades_HistoricoPlafonds_CR(BEGruposEntidades_HistoricoPlafonds g)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_HistoricoPlafonds_CR", g.ID, g.Descricao, g.FicheiroAnexo);
        }

        /// <summary>
        /// The path is the group upload folder, a backslash, the working year, a backslash, then
        /// AnexoAlteracaoPlafondGrupo_&lt;id&gt;.pdf; for id 57 and year Y it ends in
        /// \Y\AnexoAlteracaoPlafondGrupo_57.pdf.
        /// </summary>
        private string DaPathCompletoFicheiroNaStorage_GR(int idGrupoHistorico, short anoTrabalho)
        {
            //AQUI ELE COMBINA O PATH TODO
            string PathCompletoPlafondsGrupos = Globals.UploadFolderPlafondsGrupos + @"\" + anoTrabalho + @"\";
            // Called with the folder on every path build, including builds for reads and removals.
            Utils.VerificaECriaPathCompletoUpload(PathCompletoPlafondsGrupos);
            string fileName = "AnexoAlteracaoPlafondGrupo_" + idGrupoHistorico.ToString() + ".pdf";
            return PathCompletoPlafondsGrupos + fileName;
        }

        /// <summary>
        /// Save, read and remove all build the path through the same helper, so they reach the same
        /// file only when given the same history ID and working year; a different year points at
        /// another folder.
        /// </summary>
        public void GravarAnexoNaStorage_GR(int idGrupoHistorico, byte[] anexo, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_GR(idGrupoHistorico, anoTrabalho);
            // The bytes go to Utils.GravaFicheiro as given; the .pdf extension comes only from the
            // file name built by the helper.
            Utils.GravaFicheiro(anexo, p);
        }

        public void RemoverAnexoDaStorage_GR(int idGrupoHistorico, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_GR(idGrupoHistorico, anoTrabalho);
            Utils.RemoveFicheiro(p);
        }

        public byte[] LerAnexoDaStorage_GR(int idHistorico, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_GR(idHistorico, anoTrabalho);
            return Utils.LeFicheiro(p);
        }

        /// <summary>
        /// Same layout as the GR path, under the CR upload folder with the prefix
        /// AnexoAlteracaoPlafondCR_.
        /// </summary>
        private string DaPathCompletoFicheiroNaStorage_CR(int idHistorico, short anoTrabalho)
        {

            //AQUI ELE COMBINA O PATH TODO
            string PathCompletoPlafondCRHistorico = Globals.UploadFolderPlafondsCRs + @"\" + anoTrabalho + @"\";
            Utils.VerificaECriaPathCompletoUpload(PathCompletoPlafondCRHistorico);
            string fileName = "AnexoAlteracaoPlafondCR_" + idHistorico.ToString() + ".pdf";
            return PathCompletoPlafondCRHistorico + fileName;
        }

        public void GravarAnexoNaStorage_CR(int idHistorico, byte[] anexo, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_CR(idHistorico, anoTrabalho);
            Utils.GravaFicheiro(anexo, p);
        }

        public void RemoverAnexoDaStorage_CR(int idHistorico, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_CR(idHistorico, anoTrabalho);
            Utils.RemoveFicheiro(p);
        }

        public byte[] LerAnexoDaStorage_CR(int idHistorico, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_CR(idHistorico, anoTrabalho);
            return Utils.LeFicheiro(p);
        }

        /// <summary>
        /// Same layout as the GR path, under the dimension upload folder with the prefix
        /// AnexoAlteracaoPlafondDimensoes_.
        /// </summary>
        private string DaPathCompletoFicheiroNaStorage_DIM(int idHistorico, short anoTrabalho)
        {

            //AQUI ELE COMBINA O PATH TODO
            string PathCompletoPlafondDimensoesHistorico = Globals.UploadFolderPlafondsDimensoes + @"\" + anoTrabalho + @"\";
            Utils.VerificaECriaPathCompletoUpload(PathCompletoPlafondDimensoesHistorico);
            string fileName = "AnexoAlteracaoPlafondDimensoes_" + idHistorico.ToString() + ".pdf";
            return PathCompletoPlafondDimensoesHistorico + fileName;
        }

        public void GravarAnexoNaStorage_DIM(int idHistorico, byte[] anexo, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_DIM(idHistorico, anoTrabalho);
            Utils.GravaFicheiro(anexo, p);
        }

        public void RemoverAnexoDaStorage_DIM(int idHistorico, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_DIM(idHistorico, anoTrabalho);
            Utils.RemoveFicheiro(p);
        }

        public byte[] LerAnexoDaStorage_DIM(int idHistorico, short anoTrabalho)
        {
            string p = DaPathCompletoFicheiroNaStorage_DIM(idHistorico, anoTrabalho);
            return Utils.LeFicheiro(p);
        }
    }
}
