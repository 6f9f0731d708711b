/*
 * Reads and writes PedidosRecibo rows through stored procedures, and keeps a proof document for
 * each row in an archive reached through ZalreVanProxy. Insert and delete change the database
 * first and the archive second. Archive failures are caught, logged through DSLogging and returned
 * as text in erroZalreVan rather than thrown, so callers must check that string. The register and
 * document identifiers the archive returns are saved on the row by
 * updatePedidosReciboDadosZalreVan and passed back into deletePedidosRecibo.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.ZalreVanIntegration;
using JalvoVan.ZalreVanIntegration.Entities;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosRecibo
    {

        private Database gestaoVerbasDB;

        public DSPedidosRecibo()
        {

            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        #region [Métodos relacionados com a tabela do DALVOTRO GV "TB_PedidosRecibos"]

        /// <summary>
        /// Unfiltered list, mapped by column name and read in full by ToList.
        /// </summary>
        public List<BEPedidosRecibo> getListPedidosRecibo()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosRecibo>("SSP_TB_PedidosRecibos").ToList();
        }

        /// <summary>
        /// Filters reach SSP_Get_PedidosRecibos by position in this order; null dates and a null
        /// NumeroPedido are passed through as given.
        /// </summary>
        public List<BEPedidosRecibo> getListPedidosRecibo(short Ano, string Login, string Cliente, string CentroResp, string Subcentro, string EmitidoPor, string Estado, DateTime? DataInicial, DateTime? DataFinal, string ReciboGIAF, int? NumeroPedido)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosRecibo>("SSP_Get_PedidosRecibos", Ano, Login, Cliente, CentroResp, Subcentro, EmitidoPor, Estado, DataInicial, DataFinal, ReciboGIAF, NumeroPedido).ToList();
        }

        /// <summary>
        /// Returns null when no row matches Ano and Id.
        /// </summary>
        public BEPedidosRecibo getOnePedidosRecibo(short Ano, int Id)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosRecibo>("SSSP_TB_PedidosRecibos", Ano, Id).FirstOrDefault();
        }

        /// <summary>
        /// Get the associated cost center from a charge
        /// </summary>
        /// <param name="Divida"></param>
        /// <returns>Cost center and sub-center separated by a '.' character</returns>
        public string getDimensaoDivida(Int32 Divida)
        {
            string ret = "";

            // The charge ID is written into the query text as the argument of the table function;
            // only the first returned row is used.
            DistribuicaoDocumentos ds = gestaoVerbasDB.ExecuteSqlStringAccessor<DistribuicaoDocumentos>("SELECT * FROM [gr].[FN_GetDistribuicaoDocumentosByPrestacao] (" + Divida + ")").FirstOrDefault();
            if (ds != null)
            {
                String cr = ds.CentroResponsabilidadeOrigem;
                String sc = ds.SubCentroOrigem;

                // Stays "" unless both parts are non-empty; for example, center "A1" and
                // sub-center "02" give "A1.02".
                if (cr != "" && sc != "")
                    ret = cr + "." + sc;
            }

            return ret;
        }

        /// <summary>
        /// The database insert is not rolled back if the archive step fails; the record stays and
        /// erroZalreVan tells the user to try again.
        /// </summary>
        public void insertPedidosRecibo(BEPedidosRecibo p, out string erroZalreVan, byte[] attachment, string DIM)
        {
            erroZalreVan = "";

            // The creator's login is passed to the archive proxy and recorded as the log entry's
            // user.
            string criador = p.CriadoPor;
            int ID = 0;

            // Uses named, typed parameters so that @ID can be an output. This insert sits outside
            // the try, so its failure reaches the caller as an exception.
            DbCommand command = gestaoVerbasDB.GetStoredProcCommand("ISP_TB_PedidosRecibos");
            gestaoVerbasDB.AddInParameter(command, "@Ano", DbType.Int32, p.Ano);
            gestaoVerbasDB.AddInParameter(command, "@IDDivida", DbType.Int32, p.IDDivida);
            gestaoVerbasDB.AddInParameter(command, "@Estado", DbType.String, p.Estado);
            gestaoVerbasDB.AddInParameter(command, "@CodCliente", DbType.String, p.CodCliente);
            gestaoVerbasDB.AddInParameter(command, "@NIFCliente", DbType.String, p.NIFCliente);
            gestaoVerbasDB.AddInParameter(command, "@NomeCliente", DbType.String, p.NomeCliente);
            gestaoVerbasDB.AddInParameter(command, "@CodigoBanco", DbType.String, p.CodigoBanco);
            gestaoVerbasDB.AddInParameter(command, "@Valor", DbType.Decimal, p.Valor);
            gestaoVerbasDB.AddInParameter(command, "@DataEstado", DbType.DateTime, p.DataEstado);
            gestaoVerbasDB.AddInParameter(command, "@CriadoPor", DbType.String, p.CriadoPor);
            gestaoVerbasDB.AddInParameter(command, "@CriadoEm", DbType.DateTime, p.CriadoEm);
            gestaoVerbasDB.AddInParameter(command, "@ComprovativoZalreVanRegisto", DbType.String, p.ComprovativoZalreVanRegisto);
            gestaoVerbasDB.AddInParameter(command, "@ComprovativoZalreVanDocumento", DbType.String, p.ComprovativoZalreVanDocumento);
            gestaoVerbasDB.AddOutParameter(command, "@ID", DbType.Int32, p.ID);
            gestaoVerbasDB.ExecuteNonQuery(command);

            // The new row ID, used in the document name, the register title and the log key.
            ID = (int)gestaoVerbasDB.GetParameterValue(command, "@ID");

            try
            {
                //###### Insert no ZalreVan ########
                string regID = "";
                string docID = "";

                // With no attachment, only the database row is written and erroZalreVan stays
                // empty.
                if (attachment != null)
                {
                    ZalreVanProxy zalreVan = new ZalreVanProxy(criador);

                    Documento d = new Documento();
                    d.TipoDocumento = ZalreVanProxy.TiposDocumento.COMPROV.ToString();
                    d.Conteudo = attachment;
                    // Joins the year, the new ID and the current time into a .pdf file name.
                    d.NomeDocumento = "PedidoRecibo_" + p.Ano + "." + ID + "_" + System.DateTime.Now.ToString("yyyyMMddHHss") + ".pdf";

                    // The register title is "PR ", the year, "/" and the ID, so ID 15 gives a
                    // title ending in "/15"; the document identifier comes back through docID.
                    regID = zalreVan.PedidoRecibo_CriaRegisto(DIM, "PR " + p.Ano + "/" + ID, p, d, out docID);

                    //actualiza a tabela de recibos do DALVOTRO com os dados do Dossier e do Documento relativos ao registo no ZalreVan
                    p.ID = ID;
                    p.ComprovativoZalreVanRegisto = regID;
                    p.ComprovativoZalreVanDocumento = docID;
                    // This update is inside the try, so its failure is handled like an archive
                    // failure: it is logged and reported in erroZalreVan. p.ID is set only on this
                    // path.
                    updatePedidosReciboDadosZalreVan(p);
                }
            }
            catch (Exception ex)
            {
                erroZalreVan = "Registo criado, mas não foi possível adicionar o documento no zalreVan.<br/>Tente novamente por favor!";
                //LOG
                BELogging log = new BELogging();
                log.ID = 0;
                log.Tabela = "zalreVan";
                log.Operacao = "INSERT";
                // The key is "PR.", the year, "." and the ID, so ID 15 gives "PR.<Ano>.15";
                // ValorOriginal holds p serialized to XML followed by the stack trace.
                log.Chave = "PR." + p.Ano.ToString() +"."+ ID.ToString();
                log.Campo = "PR";
                log.ValorOriginal = Utils.GetObjetXML(p) + ex.StackTrace.ToString();
                log.Valor = " ";
                log.Data = DateTime.Now;
                log.Utilizador = criador;
                // The log insert is not inside a try, so if it throws, that exception leaves this
                // method.
                new DSLogging().insertLog(log);
            }


        }

        /// <summary>
        /// Overwrites every column by position, keyed by Ano and ID, including both archive
        /// identifiers.
        /// </summary>
        public void updatePedidosRecibo(BEPedidosRecibo p)
        {

            gestaoVerbasDB.ExecuteNonQuery("USP_TB_PedidosRecibos", p.Ano, p.ID, p.IDDivida, p.Estado, p.CodCliente, p.NIFCliente, p.NomeCliente, p.CodigoBanco, p.Valor, p.DataEstado, p.CriadoPor, p.CriadoEm, p.ComprovativoZalreVanRegisto, p.ComprovativoZalreVanDocumento);
        }

        /// <summary>
        /// Writes only the two archive identifiers of the row keyed by Ano and ID.
        /// </summary>
        public void updatePedidosReciboDadosZalreVan(BEPedidosRecibo p)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosRecibosDadosZalreVan", p.Ano, p.ID, p.ComprovativoZalreVanRegisto, p.ComprovativoZalreVanDocumento);
        }

        /// <summary>
        /// Devolve o pedido de recibo, gravando o estado e a observação
        /// </summary>
        /// <param name="p"></param>
        public void updatePedidosReciboDevolver(BEPedidosRecibo p)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_PedidosRecibosDevolver", p.Ano, p.ID, p.Estado, p.Observacao);
        }

        /// <summary>
        /// The database row is deleted first; an archive removal failure does not restore it, and
        /// it is only logged and returned in erroZalreVan.
        /// </summary>
        public void deletePedidosRecibo(short Ano, int Id, string Login, string ComprovativoZalreVanRegisto, string ComprovativoZalreVanDocumento, out string erroZalreVan)
        {
            erroZalreVan = "";
            // Runs outside the try: if the delete throws, the archive is not touched and the
            // exception propagates.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PedidosRecibos", Ano, Id);
            try
            {
                ZalreVanProxy zalreVan = new ZalreVanProxy(Login);
                // Rows never linked to the archive have no register ID and skip removal; the
                // document ID is passed as stored, even when empty.
                if (!string.IsNullOrEmpty(ComprovativoZalreVanRegisto))
                {
                    zalreVan.PedidoRecibo_RemoveDocumento(ComprovativoZalreVanRegisto, ComprovativoZalreVanDocumento);
                }
            }
            catch (Exception ex)
            {
                erroZalreVan = "Registo removido, mas não foi possível adicionar a informação de remoção no zalreVan.<br/>Verifique por favor!";
                //LOG
                BELogging log = new BELogging();
                log.ID = 0;
                log.Tabela = "zalreVan";
                log.Operacao = "DELETE";
                // Uses the same key form as the insert log; only the stack trace is recorded,
                // because no entity is available here.
                log.Chave = "PR." + Ano.ToString() + "." + Id.ToString();
                log.Campo = "Comprov.PR";
                log.ValorOriginal = ex.StackTrace.ToString();
                log.Valor = " ";
                log.Data = DateTime.Now;
                log.Utilizador = Login;
                new DSLogging().insertLog(log);
            }

        }

        #endregion
    }
}
