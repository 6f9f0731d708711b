/*
 * Reads and writes PedidosFactura header rows through stored procedures on the database named by
 * Globals.DALVOTROConnectionStringID, and manages their lines through DSPedidosFacturaLinha.
 * Simple reads and single-row writes make one call each on their own connection, with arguments
 * matched to procedure parameters by position. EmitePFC, UpdatePFC and
 * deletePedidosFacturaComLinhas each open one connection and transaction and pass that transaction
 * to header and line methods alike. They commit only after every step succeeds. The four approval
 * and return methods differ only in the state name, procedure and reason they pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.ZalreVanIntegration;
using JalvoVan.ZalreVanIntegration.Entities;
namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosFactura
    {

        /// <summary>
        /// Built once per instance from configuration and used by every method here; the
        /// transactional methods also hand their DbTransaction to other DS instances, which build
        /// their own Database from the same connection string ID.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSPedidosFactura()
        {

            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        #region [Métodos relacionados com a tabela do DALVOTRO GV "TB_PedidosFacturas"]

        /// <summary>
        /// Results are mapped to BEPedidosFactura by column name; ToList runs the procedure at
        /// once, because the accessor is otherwise lazy.
        /// </summary>
        public List<BEPedidosFactura> getListPedidosFactura(short Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFactura>("SSP_TB_PedidosFacturas", Ano).ToList();
        }

        /// <summary>
        /// Returns null when no row matches ID and Ano, since FirstOrDefault is taken over the
        /// mapped rows.
        /// </summary>
        public BEPedidosFactura getOnePedidosFactura(int ID, short Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFactura>("SSSP_TB_PedidosFacturas", ID, Ano).FirstOrDefault();
        }
        /// <summary>
        /// Arguments go as Ano then ID, the reverse of getOnePedidosFactura; each call follows its
        /// own procedure's parameter order.
        /// </summary>
        public List<BEPedidosFactura_Recibos> getPedidosFactura_Recibos(short Ano, int ID)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFactura_Recibos>("verbas.SSP_GetPedidosFacturas_Recibos", Ano, ID).ToList();
        }
        /// <summary>
        /// Runs without a transaction and passes p.ID first by position; EmitePFC uses the
        /// transactional overload instead, which reads the new ID back.
        /// </summary>
        public void insertPedidosFactura(BEPedidosFactura p)
        {

            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_PedidosFacturas", p.ID, p.Data, p.Utilizador, p.ClienteCodigoGIAF, p.ClienteNIF, p.ClienteNome, p.ClienteMorada, p.ClienteLocalidade, p.ClienteCodigoPostal, p.ClientePais, p.ClienteTelefone, p.ClienteFax, p.ClienteEmail, p.ClienteWeb, p.Valor, p.ValorIVA, p.Observacoes, p.CentroResponsabilidadeOrigem, p.Estado, p.DataPrestacao, p.ServicoPrestado, p.UDATE, p.Receita);
        }

        /// <summary>
        /// Removes only the header row, outside any transaction; deletePedidosFacturaComLinhas
        /// removes the lines as well.
        /// </summary>
        public void deletePedidosFactura(int ID)
        {

            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PedidosFacturas", ID);
        }
        /// <summary>
        /// The eleven filters reach the procedure in exactly this order; null dates and strings are
        /// passed through as given.
        /// </summary>
        public List<BEPedidosFactura_ComDadosGIAF> getListPedidosFactura(int ano, string cr, string nif, int nf, string subCentro, string estado, DateTime? dataInicial,
                                                                         DateTime? dataFinal, string emitidoPor, string nFaturaGIAF, string _login)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFactura_ComDadosGIAF>("verbas.SSP_GetPedidosFacturas", ano, cr, nif, nf, subCentro, estado,
                                                                                    dataInicial, dataFinal, emitidoPor, nFaturaGIAF, _login).ToList();
        }
        /// <summary>
        /// Creates a header and its lines as one unit and returns the header's new ID. The header
        /// insert reports the ID through its out parameter, and each line gets that ID in
        /// IDPedidoFactura before it is inserted. Everything commits together. Any exception rolls
        /// all of it back and is rethrown. An empty line list commits the header alone.
        /// </summary>
        public int EmitePFC(BEPedidosFactura _pedidoFactura, List<BEPedidosFacturaLinha> _linhasPFC)
        {
            DbConnection connection = gestaoVerbasDB.CreateConnection();
            connection.Open();
            DbTransaction trans = connection.BeginTransaction();
            try
            {
                // Checked inside the try so the transaction is rolled back and the connection
                // closed; a request whose Data lies in the previous year is rejected, even just
                // after the year turns.
                if (_pedidoFactura.Data.Year != DateTime.Now.Year)
                {
                    throw new Exception("O ano do pedido de fatura é diferente do ano actual");
                }
                int outIDPF = 0;
                // A separate instance runs the insert, but the command executes on trans, so it
                // shares this connection and transaction.
                new DSPedidosFactura().insertPedidosFactura(out outIDPF, _pedidoFactura, trans);
                DSPedidosFacturaLinha ds1 = new DSPedidosFacturaLinha();
                foreach (BEPedidosFacturaLinha linha in _linhasPFC)
                {
                    //associa o novo ID do PFC
                    linha.IDPedidoFactura = outIDPF;
                    // Changes the caller's line objects: after a rollback they still hold an ID
                    // that was never committed.
                    ds1.insertPedidosFacturaLinha(linha, trans);
                }
                trans.Commit();
                return outIDPF;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs after commit, after rollback, and when the rollback itself throws, so the
                // connection is released in each case.
                connection.Close();
            }
        }
        public void insertPedidosFactura(out int idPF, BEPedidosFactura p, DbTransaction trans)
        {
            idPF = 0;
            DbCommand command = gestaoVerbasDB.GetStoredProcCommand("ISP_TB_PedidosFacturas");
            gestaoVerbasDB.AddInParameter(command, "@Data", DbType.Date, p.Data);
            gestaoVerbasDB.AddInParameter(command, "@Utilizador", DbType.String, p.Utilizador);
            gestaoVerbasDB.AddInParameter(command, "@ClienteCodigoGIAF", DbType.String, p.ClienteCodigoGIAF);
            gestaoVerbasDB.AddInParameter(command, "@ClienteNIF", DbType.String, p.ClienteNIF);
            gestaoVerbasDB.AddInParameter(command, "@ClienteNome", DbType.String, p.ClienteNome);
            gestaoVerbasDB.AddInParameter(command, "@ClienteMorada", DbType.String, p.ClienteMorada);
            gestaoVerbasDB.AddInParameter(command, "@ClienteLocalidade", DbType.String, p.ClienteLocalidade);
            gestaoVerbasDB.AddInParameter(command, "@ClienteCodigoPostal", DbType.String, p.ClienteCodigoPostal);
            gestaoVerbasDB.AddInParameter(command, "@ClientePais", DbType.String, p.ClientePais);
            gestaoVerbasDB.AddInParameter(command, "@ClienteTelefone", DbType.String, p.ClienteTelefone);
            gestaoVerbasDB.AddInParameter(command, "@ClienteFax", DbType.String, p.ClienteFax);
            gestaoVerbasDB.AddInParameter(command, "@ClienteEmail", DbType.String, p.ClienteEmail);
            gestaoVerbasDB.AddInParameter(command, "@ClienteWeb", DbType.String, p.ClienteWeb);
            gestaoVerbasDB.AddInParameter(command, "@Valor", DbType.Decimal, p.Valor);
            gestaoVerbasDB.AddInParameter(command, "@ValorIVA", DbType.Decimal, p.ValorIVA);
            gestaoVerbasDB.AddInParameter(command, "@Observacoes", DbType.String, p.Observacoes);
            gestaoVerbasDB.AddInParameter(command, "@CentroResponsabilidadeOrigem", DbType.String, p.CentroResponsabilidadeOrigem);
            gestaoVerbasDB.AddInParameter(command, "@Estado", DbType.String, p.Estado);
            gestaoVerbasDB.AddInParameter(command, "@DataPrestacao", DbType.Date, p.DataPrestacao);
            gestaoVerbasDB.AddInParameter(command, "@ServicoPrestado", DbType.Boolean, p.ServicoPrestado);
            gestaoVerbasDB.AddInParameter(command, "@UDATE", DbType.DateTime, p.UDATE);
            gestaoVerbasDB.AddInParameter(command, "@Receita", DbType.Int32, p.Receita);
            gestaoVerbasDB.AddOutParameter(command, "@ID", DbType.Int32, p.ID);
            gestaoVerbasDB.ExecuteNonQuery(command, trans);
            // Readable only after ExecuteNonQuery; the cast expects the procedure to set @ID, and
            // an unset value would throw and roll back the caller's transaction.
            idPF = (int)gestaoVerbasDB.GetParameterValue(command, "@ID");
        }
        /// <summary>
        /// Rewrites a header and replaces its whole line set in one transaction. The header is
        /// updated, every existing line of _pedidoFactura.ID is deleted, and each given line is
        /// inserted with that ID. Lines missing from _linhasPFC are therefore gone, and an empty
        /// list leaves the header with no lines. Unlike EmitePFC, there is no year check. Returns
        /// the unchanged ID; on failure every step rolls back and the exception is rethrown.
        /// </summary>
        public int UpdatePFC(BEPedidosFactura _pedidoFactura, List<BEPedidosFacturaLinha> _linhasPFC)
        {
            DbConnection connection = gestaoVerbasDB.CreateConnection();
            connection.Open();
            DbTransaction trans = connection.BeginTransaction();
            try
            {
                new DSPedidosFactura().updatePedidosFactura(_pedidoFactura, trans);
                //depois eliminar e inserir as linhas de PFC
                DSPedidosFacturaLinha ds1 = new DSPedidosFacturaLinha();
                // Must come before the inserts, or the old lines would remain next to the new
                // ones.
                ds1.deletePedidosFacturaLinhasALL(_pedidoFactura.ID, trans);
                foreach (BEPedidosFacturaLinha linha in _linhasPFC)
                {
                    //associa o ID do PFC
                    linha.IDPedidoFactura = _pedidoFactura.ID;
                    ds1.insertPedidosFacturaLinha(linha, trans);
                }
                trans.Commit();
                return _pedidoFactura.ID;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Positional arguments with p.ID first, executed on the transaction's connection.
        /// </summary>
        public void updatePedidosFactura(BEPedidosFactura p, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_PedidosFacturas", p.ID, p.Data, p.Utilizador, p.ClienteCodigoGIAF, p.ClienteNIF, p.ClienteNome, p.ClienteMorada, p.ClienteLocalidade, p.ClienteCodigoPostal, p.ClientePais, p.ClienteTelefone, p.ClienteFax, p.ClienteEmail, p.ClienteWeb, p.Valor, p.ValorIVA, p.Observacoes, p.CentroResponsabilidadeOrigem, p.Estado, p.DataPrestacao, p.ServicoPrestado, p.UDATE, p.Receita);
        }
        /// <summary>
        /// Deletes all lines of IDPF and then the header in one transaction, so either both are
        /// removed or neither is.
        /// </summary>
        public void deletePedidosFacturaComLinhas(int IDPF)
        {
            DbConnection connection = gestaoVerbasDB.CreateConnection();
            connection.Open();
            DbTransaction trans = connection.BeginTransaction();
            try
            {
                DSPedidosFacturaLinha ds1 = new DSPedidosFacturaLinha();
                ds1.deletePedidosFacturaLinhasALL(IDPF, trans);
                gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_PedidosFacturas", IDPF);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Passes the given state text and reason to the procedure as they are.
        /// </summary>
        public void UpdateEstado(int id, string estado, string motivoDevolucao)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosFacturas_Estado", id, estado, motivoDevolucao);
        }

        public void updatePedidosFaturaDadosZalreVan(BEPedidosFactura p)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosFacturas_DadosZalreVan", p.ID, p.ComprovativoZalreVanRegisto, p.ComprovativoZalreVanDocumento);
        }
        /// <summary>
        /// The state argument is the enum member's name, here "SUBMETIDO", sent with login, time
        /// and an empty reason; DevolveUO calls the same procedure with a reason.
        /// </summary>
        public void ValidaUO(int id, string login, DateTime autorizadoEm)
        {
            string estado = Globals.EstadosPedidoFactura.SUBMETIDO.ToString();
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosFacturas_AutorizacaoResponsavelUO", id, estado, login, autorizadoEm, "");
        }
        /// <summary>
        /// Same pattern on the DIM procedure, passing "SUBMETIDO_UO" and an empty reason.
        /// </summary>
        public void AutorizaDIM(int id, string login, DateTime autorizadoEm)
        {
            string estado = Globals.EstadosPedidoFactura.SUBMETIDO_UO.ToString();
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosFacturas_AutorizacaoResponsavelDIM", id, estado, login, autorizadoEm, "");
        }
        /// <summary>
        /// Shares ValidaUO's procedure but passes "DEVOLVIDO_UO" and the caller's reason.
        /// </summary>
        public void DevolveUO(int id, string login, DateTime devolvidoEm, string motivoDevolucao)
        {
            string estado = Globals.EstadosPedidoFactura.DEVOLVIDO_UO.ToString();
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosFacturas_AutorizacaoResponsavelUO", id, estado, login, devolvidoEm, motivoDevolucao);
        }
        /// <summary>
        /// Shares AutorizaDIM's procedure but passes "DEVOLVIDO_DIM" and the caller's reason.
        /// </summary>
        public void DevolveDIM(int id, string login, DateTime devolvidoEm, string motivoDevolucao)
        {
            string estado = Globals.EstadosPedidoFactura.DEVOLVIDO_DIM.ToString();
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosFacturas_AutorizacaoResponsavelDIM", id, estado, login, devolvidoEm, motivoDevolucao);
        }
        #endregion
    }
}
