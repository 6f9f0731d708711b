/*
 * Reads and writes expense request lines through stored procedures in the "verbas" schema, using
 * one Enterprise Library Database resolved from a configured connection name. Simple reads map
 * each result row onto BEPedidosDespesaLinha by property name, and simple writes pass entity
 * values by position. Overloads that take a DbTransaction enlist in a transaction owned by the
 * caller. The composite methods open their own connection and transaction, update lines, and
 * usually insert a history row and touch the parent request through DSPedidosDespesa. Each of them
 * commits only after every step succeeds and otherwise rolls back.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Data;
using System.Data.Common;
namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Holds no per-call state besides the Database handle, so one instance can serve many calls.
    /// Transactions are never stored in a field; they are either passed in or created and closed
    /// inside a single method.
    /// </summary>
    public class DSPedidosDespesaLinha
    {
        /// <summary>
        /// Set only in the constructor and shared by every method. The helper classes this code
        /// creates (DSPedidosDespesa, DSPedidosDespesaHistorico, DSPedidosDespesaFornecedor) build
        /// their own handles.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSPedidosDespesaLinha()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // Only resolves the database by the connection-string name in Globals; no connection
            // is opened here. Each non-transactional call lets the library open and close a
            // connection itself.
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEPedidosDespesaLinha> getListPedidosDespesaLinha()
        {
            // ExecuteSprocAccessor maps columns to same-named properties. ToList reads every row
            // before returning, so the reader is finished and closed when the caller gets the
            // list.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinha>("verbas.SSP_TB_PedidosDespesaLinhas").ToList();
        }

        public BEPedidosDespesaLinha getOnePedidosDespesaLinha(int ID)
        {
            // The single value is matched by position to the procedure's discovered parameters.
            // FirstOrDefault gives null when no line has this ID, so callers must check before
            // use.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinha>("verbas.SSSP_TB_PedidosDespesaLinhas",
                ID).FirstOrDefault();
        }

        public void insertPedidosDespesaLinha(BEPedidosDespesaLinha p)
        {
            // Values are bound by position to the procedure's parameters in declared order, so
            // this argument list must follow the procedure exactly. Here ID comes last, matching
            // the @ID output that the transactional overload declares last. This overload does not
            // read the generated ID back into p.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_PedidosDespesaLinhas",
                p.Ano, p.IDPedidoDespesa, p.CentroResponsabilidade,
                p.CentroResponsabilidadeDescricao, p.Subcentro, p.SubcentroDescricao,
                p.TipoDespesa, p.TipoDespesaDescricao, p.CPV, p.Quantidade, p.PrecoUnitario,
                p.PrecoLiquido, p.TaxaIVA, p.ValorIVA, p.Total, p.Descricao, p.MapaCIBE, p.Classe,
                p.TipoBem, p.Bem, p.DescricaoBem, p.CodigoCIBE, p.IMOLocalizacao,
                p.IMOEdificio, p.IMOPiso, p.IMOSala, p.CodigoClassificadorEconomico,
                p.DescricaoClassificadorEconomico,  p.RubricaEntidadeFinanciadora,
                p.DescricaoRubricaEntidadeFinanciadora, p.ContaProjeto, p.Estado, p.AutorizadaEm, p.AutorizadaPor,
                p.EstadoUO, p.AutorizadaEmUO, p.AutorizadaPorUO, p.ID);
        }

        public void updatePedidosDespesaLinha(BEPedidosDespesaLinha p)
        {
            // Same field list as the insert, but ID comes first, following the update procedure's
            // parameter order rather than the insert's.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesaLinhas",
                p.ID, p.Ano, p.IDPedidoDespesa, p.CentroResponsabilidade,
                p.CentroResponsabilidadeDescricao, p.Subcentro, p.SubcentroDescricao,
                p.TipoDespesa, p.TipoDespesaDescricao, p.CPV, p.Quantidade, p.PrecoUnitario,
                p.PrecoLiquido, p.TaxaIVA, p.ValorIVA, p.Total, p.Descricao, p.MapaCIBE, p.Classe,
                p.TipoBem, p.Bem, p.DescricaoBem, p.CodigoCIBE, p.IMOLocalizacao,
                p.IMOEdificio, p.IMOPiso, p.IMOSala, p.CodigoClassificadorEconomico,
                p.DescricaoClassificadorEconomico, p.RubricaEntidadeFinanciadora,
                p.DescricaoRubricaEntidadeFinanciadora, p.ContaProjeto, p.Estado, p.AutorizadaEm, p.AutorizadaPor,
                p.EstadoUO, p.AutorizadaEmUO, p.AutorizadaPorUO);
        }


        public void deletePedidosDespesaLinha(int ID)
        {
            // Runs on its own connection and commits by itself. Use the overload with a
            // DbTransaction to delete as part of a larger change.
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_PedidosDespesaLinhas",
                ID);
        }

        public List<BEPedidosDespesaLinha> getListPedidoDespesaLinha(int idPedidoDespesa, short ano)
        {
            // Ano is passed before the request ID because binding is positional and the procedure
            // declares @Ano first, as the transactional overload's named parameters show.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinha>
                ("verbas.SSP_TB_PedidosDespesaLinhasPorIDPedidoDespesa", ano, idPedidoDespesa).ToList();
        }

        /// <summary>
        /// Builds the command by hand because ExecuteSprocAccessor has no transaction parameter.
        /// Reading on the transaction's connection lets the caller see rows it has already changed
        /// but not yet committed.
        /// </summary>
        public List<BEPedidosDespesaLinha> getListPedidoDespesaLinha(int idPedidoDespesa, short ano, DbTransaction trans)
        {
            List<BEPedidosDespesaLinha> results = new List<BEPedidosDespesaLinha>();

            using (DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.SSP_TB_PedidosDespesaLinhasPorIDPedidoDespesa"))
            {
                // The short year is widened to Int32 for the parameter; any short value fits.
                gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", System.Data.DbType.Int32, ano);
                gestaoVerbasDB.AddInParameter(dbCommand, "@IDPedidoDespesa", System.Data.DbType.Int32, idPedidoDespesa);
                // Builds a mapper covering every public property of BEPedidosDespesaLinha. This
                // matches the way the accessor-based reads populate the same type.
                var mapper = MapBuilder<BEPedidosDespesaLinha>.BuildAllProperties();
                // ExecuteReader with a transaction runs on that transaction's connection. The
                // using blocks dispose the reader before the command.
                using (IDataReader reader = gestaoVerbasDB.ExecuteReader(dbCommand, trans))
                {
                    while (reader.Read())
                    {
                        results.Add(mapper.MapRow(reader));
                    }
                }
            }
            // Returns an empty list, not null, when the request has no lines.
            return results;
        }

        public List<BEPedidosDespesaLinha> getListPedidoDespesaLinhaPorIDNotaEncomenda(int idNE, short ano)
        {
            // Same shape as the per-request read, but keyed by order note ID; the year again goes
            // first.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinha>
                ("verbas.SSP_TB_PedidosDespesaLinhasPorIDNotaEncomenda", ano, idNE).ToList();
        }

        public int insertPedidosDespesaLinha(BEPedidosDespesaLinha p, DbTransaction trans)
        {
            int ID = 0;
            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_PedidosDespesaLinhas");

            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.Int32, p.Ano);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IDPedidoDespesa", DbType.Int32, p.IDPedidoDespesa);
            gestaoVerbasDB.AddInParameter(dbCommand, "@CentroResponsabilidade", DbType.String, p.CentroResponsabilidade);
            gestaoVerbasDB.AddInParameter(dbCommand, "@CentroResponsabilidadeDescricao", DbType.String, p.CentroResponsabilidadeDescricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Subcentro", DbType.String, p.Subcentro);
            gestaoVerbasDB.AddInParameter(dbCommand, "@SubcentroDescricao", DbType.String, p.SubcentroDescricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TipoDespesa", DbType.String, p.TipoDespesa);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TipoDespesaDescricao", DbType.String, p.TipoDespesaDescricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@CPV", DbType.String, p.CPV);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Quantidade", DbType.Decimal, p.Quantidade);
            gestaoVerbasDB.AddInParameter(dbCommand, "@PrecoUnitario", DbType.Decimal, p.PrecoUnitario);
            gestaoVerbasDB.AddInParameter(dbCommand, "@PrecoLiquido", DbType.Decimal, p.PrecoLiquido);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TaxaIVA", DbType.Decimal, p.TaxaIVA);
            gestaoVerbasDB.AddInParameter(dbCommand, "@ValorIVA", DbType.Decimal, p.ValorIVA);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Total", DbType.Decimal, p.Total);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Descricao", DbType.String, p.Descricao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@MapaCIBE", DbType.Boolean, p.MapaCIBE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Classe", DbType.String, p.Classe);
            gestaoVerbasDB.AddInParameter(dbCommand, "@TipoBem", DbType.String, p.TipoBem);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Bem", DbType.String, p.Bem);
            gestaoVerbasDB.AddInParameter(dbCommand, "@DescricaoBem", DbType.String, p.DescricaoBem);
            gestaoVerbasDB.AddInParameter(dbCommand, "@CodigoCIBE", DbType.String, p.CodigoCIBE);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IMOLocalizacao", DbType.String, p.IMOLocalizacao);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IMOEdificio", DbType.String, p.IMOEdificio);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IMOPiso", DbType.String, p.IMOPiso);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IMOSala", DbType.String, p.IMOSala);
            gestaoVerbasDB.AddInParameter(dbCommand, "@CodigoClassificadorEconomico", DbType.String, p.CodigoClassificadorEconomico);
            gestaoVerbasDB.AddInParameter(dbCommand, "@DescricaoClassificadorEconomico", DbType.String, p.DescricaoClassificadorEconomico);
            gestaoVerbasDB.AddInParameter(dbCommand, "@RubricaEntidadeFinanciadora", DbType.String, p.RubricaEntidadeFinanciadora);
            gestaoVerbasDB.AddInParameter(dbCommand, "@DescricaoRubricaEntidadeFinanciadora", DbType.String, p.DescricaoRubricaEntidadeFinanciadora);
            gestaoVerbasDB.AddInParameter(dbCommand, "@ContaProjeto", DbType.String, p.ContaProjeto);
            gestaoVerbasDB.AddInParameter(dbCommand, "@Estado", DbType.String, p.Estado);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AutorizadaEm", DbType.Date, p.AutorizadaEm);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AutorizadaPor", DbType.String, p.AutorizadaPor);
            gestaoVerbasDB.AddInParameter(dbCommand, "@EstadoUO", DbType.String, p.EstadoUO);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AutorizadaEmUO", DbType.Date, p.AutorizadaEmUO);
            gestaoVerbasDB.AddInParameter(dbCommand, "@AutorizadaPorUO", DbType.String, p.AutorizadaPorUO);
            // Size 0 is enough for an Int32 output parameter.
            gestaoVerbasDB.AddOutParameter(dbCommand, "@ID", System.Data.DbType.Int32, 0);
            
            // Runs on the caller's transaction. Nothing is committed here; the caller decides.
            gestaoVerbasDB.ExecuteNonQuery(dbCommand, trans);

            // The output value exists only after execution. If the procedure leaves @ID unset, the
            // value is DBNull and this cast throws, and the exception reaches the caller, who owns
            // the rollback.
            ID = (int)gestaoVerbasDB.GetParameterValue(dbCommand, "@ID");
            p.ID = ID;

            return ID;
        }

        public void deletePedidosDespesaLinha(int ID, DbTransaction trans)
        {
            // Transactional delete by line ID; the caller commits or rolls back.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesaLinhas",
                ID);
        }

        /// <summary>
        /// Updates one line, logs a header history entry with the caller's reason, and marks the
        /// parent request's commitment status NAO_AUTORIZADO. All three writes share one
        /// transaction, so either all of them stay or none does.
        /// </summary>
        public void updatePedidosDespesaLinhaComHistorico(BEPedidosDespesaLinha p, string Login, string motivo)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            // The connection must be open before BeginTransaction. Every later write receives
            // trans so that it joins the transaction.
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                updatePedidosDespesaLinha(p, trans);
                // History rows are filed against the header: type "CAB", with the request ID used
                // as the document ID. The row's ID is set to 0 before the insert.
                BEPedidosDespesaHistorico h = new BEPedidosDespesaHistorico();
                h.ID = 0;
                h.Ano = p.Ano;
                h.IDPedidoDespesa = p.IDPedidoDespesa;
                h.TipoDocumento = "CAB";
                h.IDDocumento = p.IDPedidoDespesa;
                h.Estado = p.Estado;
                h.MotivoEstado = motivo;
                // Uses local server time, as all history rows in this class do.
                h.Data = DateTime.Now;
                h.Login = Login;
                DSPedidosDespesaHistorico DSH = new DSPedidosDespesaHistorico();
                DSH.insertPedidosDespesaHistorico(h, trans);

                //Alterar estado de compromisso do pedido de despesa para não autorizado
                DSPedidosDespesa DSPD = new DSPedidosDespesa();
                // The header is read with a method that takes no transaction argument, then
                // written back through trans. If no header is found, pd is null and the next line
                // throws; the catch then rolls back the line update and the history insert.
                BEPedidosDespesa pd = DSPD.getOnePedidosDespesa(p.IDPedidoDespesa, p.Ano);
                pd.EstadoPedidoCompromisso = Globals.EstadosPedidoCompromisso.NAO_AUTORIZADO.ToString();
                DSPD.updatePedidosDespesa(pd, trans);


                // Commit happens only after the line, the history row and the header have all been
                // written.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // The caller gets a plain Exception. Its message appends the original message, but
                // the original exception is not attached as an inner exception, so its type and
                // stack trace are lost.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                // Runs after both commit and rollback, so the connection is released on every
                // path.
                conn.Close();
            }

        }

        /// <summary>
        /// Same positional order as the non-transactional update, with ID first, run on the
        /// caller's transaction.
        /// </summary>
        public void updatePedidosDespesaLinha(BEPedidosDespesaLinha p, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaLinhas",
                p.ID, p.Ano, p.IDPedidoDespesa, p.CentroResponsabilidade,
                p.CentroResponsabilidadeDescricao, p.Subcentro, p.SubcentroDescricao,
                p.TipoDespesa, p.TipoDespesaDescricao, p.CPV, p.Quantidade, p.PrecoUnitario,
                p.PrecoLiquido, p.TaxaIVA, p.ValorIVA, p.Total, p.Descricao, p.MapaCIBE, p.Classe,
                p.TipoBem, p.Bem, p.DescricaoBem, p.CodigoCIBE, p.IMOLocalizacao,
                p.IMOEdificio, p.IMOPiso, p.IMOSala, p.CodigoClassificadorEconomico,
                p.DescricaoClassificadorEconomico, p.RubricaEntidadeFinanciadora,
                p.DescricaoRubricaEntidadeFinanciadora, p.ContaProjeto, p.Estado, p.AutorizadaEm, p.AutorizadaPor,
                p.EstadoUO, p.AutorizadaEmUO, p.AutorizadaPorUO);
        }

        /// <summary>
        /// Writes the line's commitment status and authorisation stamp through a dedicated
        /// procedure, then logs a header history row. The caller owns the transaction and its
        /// commit.
        /// </summary>
        public void updatePedidosDespesaLinha_AlterarEstadoCompromisso(BEPedidosDespesaLinha p, string login, DbTransaction trans)
        {
            // Stays an empty string and is passed unchanged as the procedure's acronym argument.
            string acronimo = "";
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaLinhas_EstadoPedidoCompromisso",
                p.ID, p.Ano, p.IDPedidoDespesa, p.Estado, p.AutorizadaEm, p.AutorizadaPor, acronimo, Globals.EstadosPedidoDespesaLinha.AUTORIZADA.ToString());

            // The history state is derived from the line's state, as the comments below show. The
            // only possible results are AUTORIZADO and NAO_AUTORIZADO.
            BEPedidosDespesaHistorico h = new BEPedidosDespesaHistorico();
            h.ID = 0;
            h.Ano = p.Ano;
            h.IDPedidoDespesa = p.IDPedidoDespesa;
            h.TipoDocumento = "CAB";
            h.IDDocumento = p.IDPedidoDespesa;
            // A line not authorised is recorded as such; any other state as authorised.
            bool naoAutorizada = p.Estado == Globals.EstadosPedidoDespesaLinha.NAO_AUTORIZADA.ToString();
            h.Estado = (naoAutorizada ? Globals.EstadosPedidoDespesaHistorico.NAO_AUTORIZADO : Globals.EstadosPedidoDespesaHistorico.AUTORIZADO).ToString();
            // Example: an authorised line of CentroResponsabilidade "10" and Subcentro "02" gives
            // "Autorização de Dimensão (10.02)".
            h.MotivoEstado = (naoAutorizada ? "Não Autorização" : "Autorização") + " de Dimensão (" + p.CentroResponsabilidade + "." + p.Subcentro + ")";
            h.Data = DateTime.Now;
            // Records the login passed in, not the line's AutorizadaPor.
            h.Login = login;
            DSPedidosDespesaHistorico DSH = new DSPedidosDespesaHistorico();
            DSH.insertPedidosDespesaHistorico(h, trans);
        }

        /// <summary>
        /// Writes only the unit (UO) status and its stamp, together with the caller-given
        /// commitment status. Unlike the commitment path, it inserts no history row.
        /// </summary>
        public void updatePedidosDespesaLinha_AlterarEstadoUO(BEPedidosDespesaLinha p, DbTransaction trans, string estadoCompromisso)
        {

            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaLinhas_EstadoUO",
                p.ID, p.Ano, p.IDPedidoDespesa, p.EstadoUO, p.AutorizadaEmUO, p.AutorizadaPorUO, estadoCompromisso, Globals.EstadosPedidoDespesaLinha.AUTORIZADA.ToString());
        }

        /// <summary>
        /// Applies a batch of line status changes in one transaction. AlteraUO picks the unit path
        /// or the commitment path for every line. For each request, the header's commitment data is
        /// reset at most once, on the first line in that request's group that is not authorised.
        /// </summary>
        public void updateListaPedidosDespesaLinha(List<BEPedidosDespesaLinha> lst, short ano, bool AlteraUO, string login)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                string estado = "";
                string estadoUO = "";
                int IdPD = 0;
                bool mandar = false;
                // Sorting by request ID places all lines of one request next to each other, which
                // the group-change check below relies on. OrderBy is stable, so lines of the same
                // request keep their input order.
                foreach (var item in lst.OrderBy(p => p.IDPedidoDespesa))
                {
                    if (IdPD != item.IDPedidoDespesa)
                    {
                        // A new group re-arms the header reset, so each request can have its
                        // header reset once.
                        mandar = true;
                        IdPD = item.IDPedidoDespesa;
                    }

                    estado = item.Estado;
                    estadoUO = item.EstadoUO;
                    if (!AlteraUO)
                    {
                        // The commitment path also writes a history row per line, using login.
                        updatePedidosDespesaLinha_AlterarEstadoCompromisso(item, login, trans);
                    }
                    else
                    {
                        // The unit path passes AUTORIZADO as the commitment status for every line.
                        updatePedidosDespesaLinha_AlterarEstadoUO(item, trans, Globals.EstadosPedidoCompromisso.AUTORIZADO.ToString());
                    }

                    // Example: request 5 has lines with Estado AUTORIZADA, NAO_AUTORIZADA,
                    // NAO_AUTORIZADA. The first line leaves mandar true, the second triggers the
                    // header reset and clears mandar, and the third does nothing more.
                    if (mandar && (estadoUO == Globals.EstadosPedidoDespesaLinha.NAO_AUTORIZADA.ToString() || estado == Globals.EstadosPedidoDespesaLinha.NAO_AUTORIZADA.ToString()))
                    {
                        mandar = false;
                        // The header is built from scratch, with only its key and commitment
                        // fields set. The commitment date, author and value are cleared to null
                        // alongside the NAO_AUTORIZADO status.
                        BEPedidosDespesa pd = new BEPedidosDespesa();
                        pd.Ano = item.Ano;
                        pd.ID = item.IDPedidoDespesa;
                        pd.EstadoPedidoCompromisso = Globals.EstadosPedidoCompromisso.NAO_AUTORIZADO.ToString();
                        pd.DataPedidoCompromisso = null;
                        pd.PedidoCompromissoPor = null;
                        pd.PedidoCompromissoValor = null;
                        new DSPedidosDespesa().updatePedidosDespesaDadosCompromisso(pd, trans);
                    }
                }

                // A failure on any line rolls back the whole batch, including header resets
                // already done for earlier requests.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Takes a single line and runs the commitment path, including its history row, in a
        /// transaction of its own.
        /// </summary>
        public void updateListaPedidosDespesaLinhaComVerificacaoEstadoCompromisso(BEPedidosDespesaLinha p, string login)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                updatePedidosDespesaLinha_AlterarEstadoCompromisso(p, login, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Runs the unit path for one line in its own transaction, with AUTORIZADO as the
        /// commitment status.
        /// </summary>
        public void updateListaPedidosDespesaLinhaComVerificacaoEstadoUO(BEPedidosDespesaLinha p)
        {
            DSPedidosDespesa DSPD = new DSPedidosDespesa();
            BEPedidosDespesa PD = DSPD.getOnePedidosDespesa_ByIdLinha(p.ID, p.Ano);

            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                updatePedidosDespesaLinha_AlterarEstadoUO(p, trans, Globals.EstadosPedidoCompromisso.AUTORIZADO.ToString());
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Resends a request: rejected lines go back to PENDENTE, and the header becomes PENDENTE
        /// with a new request stamp and value. It then updates the supplier and note data and logs
        /// a PNE_EMITIDO history row, all in one transaction.
        /// </summary>
        public void updateListaPedidosDespesaLinha_Reenviar(int idPDSP, short ano, string Login, string NotaPNE, string codigoFornecedor, string emailAUsar, decimal valorPC)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                //Linhas de Despesa com erro
                List<BEPedidosDespesaLinha> lst = getListPedidoDespesaLinha(idPDSP, ano)
                    .Where(p => p.Estado == Globals.EstadosPedidoDespesaLinha.NAO_AUTORIZADA.ToString()
                        || p.EstadoUO == Globals.EstadosPedidoDespesaLinha.NAO_AUTORIZADA.ToString()).ToList();

                // The list holds lines where either status is NAO_AUTORIZADA. For example, a line
                // with Estado AUTORIZADA and EstadoUO NAO_AUTORIZADA is included. It is read with
                // the overload that takes no transaction.
                foreach (BEPedidosDespesaLinha item in lst.OrderBy(p => p.IDPedidoDespesa))
                {
                    // Both statuses are reset to PENDENTE, even when only one of them was
                    // rejected.
                    item.Estado = Globals.EstadosPedidoDespesaLinha.PENDENTE.ToString();
                    item.EstadoUO = Globals.EstadosPedidoDespesaLinha.PENDENTE.ToString();
                    updatePedidosDespesaLinha(item, trans);
                }

                // If no header exists, bepd is null and the next line throws, which rolls back the
                // line resets.
                BEPedidosDespesa bepd = new DSPedidosDespesa().getOnePedidosDespesa(idPDSP, ano);
                bepd.EstadoPedidoCompromisso = Globals.EstadosPedidoCompromisso.PENDENTE.ToString();

                DSPedidosDespesaFornecedor DSPDF = new DSPedidosDespesaFornecedor();
                // Looks up the request's record for the given supplier code. The result is passed
                // on below without a null check.
                BEPedidosDespesaFornecedor bepdf = DSPDF.getOnePedidosDespesaFornecedor(ano, idPDSP, codigoFornecedor);

                //Pedido de Despesa - Actualizar Valor PC
                DSPedidosDespesa DSPD = new DSPedidosDespesa();
                // The header is stamped with the current time, the login and valorPC before it is
                // written.
                bepd.DataPedidoCompromisso = DateTime.Now;
                bepd.PedidoCompromissoPor = Login;
                bepd.PedidoCompromissoValor = valorPC;
                // The header is written first; the supplier and note update then uses its Ano and
                // ID.
                DSPD.updatePedidosDespesa(bepd, trans);


                DSPD.updatePedidosDespesa_FornecedorENotasPNE(bepd.Ano, bepd.ID, bepdf, emailAUsar, NotaPNE, trans);


                BEPedidosDespesaHistorico h = new BEPedidosDespesaHistorico();
                h.ID = 0;
                h.Ano = ano;
                h.IDPedidoDespesa = idPDSP;
                h.TipoDocumento = "CAB";
                h.IDDocumento = idPDSP;
                // Logged under the header as PNE_EMITIDO, with a fixed reason text.
                h.Estado = Globals.EstadosPedidoDespesaHistorico.PNE_EMITIDO.ToString();
                h.MotivoEstado = "Reenviado o Pedido de Nota de Encomenda";
                h.Data = DateTime.Now;
                h.Login = Login;
                DSPedidosDespesaHistorico DSH = new DSPedidosDespesaHistorico();
                DSH.insertPedidosDespesaHistorico(h, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Removes every line of one request inside the caller's transaction; the year is passed
        /// before the request ID.
        /// </summary>
        public void deletePedidosDespesaLinhaByIDPedidoDespesa(short ano, int IDPedidoDespesa, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesaLinhas_ByIDPedidoDespesa",
                ano, IDPedidoDespesa);
        }

        /// <summary>
        /// Runs on its own connection and writes no history, unlike the CPV and CE changes.
        /// </summary>
        public void updatePedidosDespesaLinha_AlterarREF(int IdLinha, string REF, string REF_Desc)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesaLinhas_AlterarREF",
                IdLinha, REF, REF_Desc);
        }

        /// <summary>
        /// Changes a line's CPV and logs the old and new codes on the header in one transaction.
        /// For example, CPVold "A" and CPV "B" give "Alteração do CPV de A para B".
        /// </summary>
        public void updatePedidosDespesaLinha_AlterarCPV(int IdLinha, string CPV, short AnoCAB, int IDCAB,
            string CPVold, string Estado, string Login)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaLinhas_AlterarCPV",
                    IdLinha, CPV, AnoCAB, IDCAB);

                BEPedidosDespesaHistorico h = new BEPedidosDespesaHistorico();
                h.ID = 0;
                h.Ano = AnoCAB;
                h.IDPedidoDespesa = IDCAB;
                h.TipoDocumento = "CAB";
                h.IDDocumento = IDCAB;
                // The caller supplies the header status, and it is recorded unchanged.
                h.Estado = Estado;
                h.MotivoEstado = "Alteração do CPV de " + CPVold + " para " + CPV;
                h.Data = DateTime.Now;
                h.Login = Login;
                DSPedidosDespesaHistorico DSH = new DSPedidosDespesaHistorico();
                DSH.insertPedidosDespesaHistorico(h, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Changes a line's economic classifier, REF and project account, and logs the change on
        /// the header in one transaction.
        /// </summary>
        public void updatePedidosDespesaLinha_AlterarCE(int IdLinha, string CE, string CE_Desc, string REF, string REF_Desc, 
            short AnoCAB, int IDCAB, string CEold, string REFold, string Estado, string Login, string ContaProjeto)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaLinhas_AlterarCE",
                    IdLinha, CE, CE_Desc, REF, REF_Desc, AnoCAB, IDCAB, ContaProjeto);

                BEPedidosDespesaHistorico h = new BEPedidosDespesaHistorico();
                h.ID = 0;
                h.Ano = AnoCAB;
                h.IDPedidoDespesa = IDCAB;
                h.TipoDocumento = "CAB";
                h.IDDocumento = IDCAB;
                h.Estado = Estado;
                string motivo = "Alteração do Class. Económico de " + CEold + " para " + CE;
                // The REF part is added only when a new REF is given; an empty old REF is shown as
                // "NULL". For example, CEold "1", CE "2", REFold empty and REF "R" give "Alteração
                // do Class. Económico de 1 para 2.<br/>Alteração do REF de NULL para R". The text
                // contains an HTML line break.
                if (!string.IsNullOrEmpty(REF))
                {
                    motivo += ".<br/>Alteração do REF de " + (!string.IsNullOrEmpty(REFold) ? REFold : "NULL")
                        + " para " + REF;
                }
                h.MotivoEstado = motivo;
                h.Data = DateTime.Now;
                h.Login = Login;
                DSPedidosDespesaHistorico DSH = new DSPedidosDespesaHistorico();
                DSH.insertPedidosDespesaHistorico(h, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Returns the line's IMO data, or null when no row matches the ID.
        /// </summary>
        public BEPedidosDespesaLinha_DadosIMO getOnePedidosDespesaLinha_DadosIMO(int ID)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaLinha_DadosIMO>("verbas.SSSP_TB_PedidosDespesaLinhas_DadosIMO",
                ID).FirstOrDefault();
        }

    }
}
