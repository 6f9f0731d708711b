/*
 * Reads and writes the lines of expense documents through stored procedures, and adds two compound
 * operations on top. DepesaJaLancadaPorLinhaPedidoDespesa totals the amount already booked against
 * a request line by loading each line's parent document through DSDespesaDocumento. The
 * _RetornaIfUpdateDespesa update opens its own connection and transaction. It runs the
 * state-validation procedure, may insert a supplier evaluation with the same transaction, and
 * commits only when every step succeeds. The other writers either run on their own or take a
 * transaction the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for the lines of an expense document, set up the same way as DSDespesaDocumento,
    /// with its own Database per instance.
    /// </summary>
    public class DSDespesaDocumentoLinha
    {
        private Database gestaoVerbasDB;

        public DSDespesaDocumentoLinha()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEDespesaDocumentoLinha> getListDespesaDocumentoLinha(int IdDespDoc)
        {
            // Lines of one document. DSDespesaDocumento calls this once per document when it
            // builds _ComListaLinhas results.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumentoLinha>("SSP_TB_DespesasDocumentosLinhas", IdDespDoc).ToList<BEDespesaDocumentoLinha>();
        }

        public List<BEDespesaDocumentoLinha> getListDespesaDocumentoLinha_ByIDPedidoDespLinha(int IDPedidoDespLinha)
        {
            // All lines tied to one request line, across documents;
            // DepesaJaLancadaPorLinhaPedidoDespesa sums these.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumentoLinha>("SSP_TB_DespesasDocumentosLinhas_ByIDPedidoDespLinha", IDPedidoDespLinha).ToList<BEDespesaDocumentoLinha>();
        }

        public BEDespesaDocumentoLinha getOneDespesaDocumentoLinha(int ID)
        {
            // Single-row SSSP_ read that returns null when no line has this ID.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumentoLinha>("SSSP_TB_DespesasDocumentosLinhas", ID).FirstOrDefault<BEDespesaDocumentoLinha>();
        }

        public void insertDespesaDocumentoLinha(BEDespesaDocumentoLinha d)
        {
            // Positional values with d.ID last, whereas the update sends d.ID first; each list
            // must keep its own procedure's parameter order.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_DespesasDocumentosLinhas",
                                            d.IDDespesaDocumento, d.IDPedidoDespesaLinha, d.Descricao, d.Valor,
                                            d.EstadoValidacaoRececao, d.RecececaoValidadaPor, d.RecececaoValidadaEm,
                                            d.EstadoAutorizacaoPagamento, d.AutorizacaoPagamentoPor, d.AutorizacaoPagamentoEm, d.NotaEstado,
                                            d.ID);
        }

        public void insertDespesaDocumentoLinha(BEDespesaDocumentoLinha d, DbTransaction trans)
        {
            // Same insert on the caller's transaction, which this method does not commit.
            gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_DespesasDocumentosLinhas",
                                            d.IDDespesaDocumento, d.IDPedidoDespesaLinha, d.Descricao, d.Valor,
                                            d.EstadoValidacaoRececao, d.RecececaoValidadaPor, d.RecececaoValidadaEm,
                                            d.EstadoAutorizacaoPagamento, d.AutorizacaoPagamentoPor, d.AutorizacaoPagamentoEm, d.NotaEstado,
                                            d.ID);
        }

        public void updateDespesaDocumentoLinha(BEDespesaDocumentoLinha d)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_DespesasDocumentosLinhas", d.ID,
                                            d.IDDespesaDocumento, d.IDPedidoDespesaLinha, d.Descricao, d.Valor,
                                            d.EstadoValidacaoRececao, d.RecececaoValidadaPor, d.RecececaoValidadaEm,
                                            d.EstadoAutorizacaoPagamento, d.AutorizacaoPagamentoPor, d.AutorizacaoPagamentoEm, d.NotaEstado);
        }

        public void deleteDespesaDocumentoLinha(int ID, string codigoFornecedor, DbTransaction trans)
        {
            // Only a transactional form exists. Besides the ID, it passes codigoFornecedor to the
            // schema-qualified procedure.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_DespesasDocumentosLinhas",
                                            ID, codigoFornecedor);
        }

        /// <summary>
        /// Sums the amounts already booked on one request line, leaving out lines whose document
        /// belongs to idDespesaExcluir. Example: a line of 10 under expense 5 and a line of 7 under
        /// expense 6, both in C documents, with idDespesaExcluir 5, give 7. An empty line list
        /// gives 0.
        /// </summary>
        public decimal DepesaJaLancadaPorLinhaPedidoDespesa(int IDPedidoDespLinha, int idDespesaExcluir)
        {
            // Lines whose document has another Natureza do not add to or subtract from the total.
            // Example: C lines of 10.004 and 5.001 sum to 15.005, which DALVOTRORound to 2 places
            // returns as 15.01 or 15.00 depending on its rounding mode.
            decimal DespesaLancada = 0;

            List<BEDespesaDocumentoLinha> DespDocLinhlist = getListDespesaDocumentoLinha_ByIDPedidoDespLinha(IDPedidoDespLinha);

            BEDespesaDocumento oneDespDoc = null;

            foreach (BEDespesaDocumentoLinha oneDespDocLinha in DespDocLinhlist)
            {
                // One document query and one new Database per line. Each line's document must
                // exist, since a null oneDespDoc throws on the test below.
                oneDespDoc = new DSDespesaDocumento().getOneDespesaDocumento(oneDespDocLinha.IDDespesaDocumento);

                // Both tests must pass. The document must belong to another expense and have
                // Natureza exactly "C"; the string comparison is case-sensitive.
                if (oneDespDoc.IDDespesa != idDespesaExcluir)
                    if (oneDespDoc.Natureza == "C")
                        DespesaLancada = DespesaLancada + oneDespDocLinha.Valor;
            }

            return Utils.DALVOTRORound(DespesaLancada,2);
        }

        public void updateDespesaDocumentoLinha_ValidacaoEstadoDespesa(BEDespesaDocumentoLinha d, Int32 IDDespesa, Int16 Ano, String EstadoControlo, String EstadoDespesa, Int32 Confirmar)
        {
            // Positional form of the state-validation update: the line's fields in update order,
            // then the expense ID, year, states and Confirmar flag, with no result read back.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_DespesasDocumentosLinhas_ValidacaoEstadoDespesa", d.ID,
                                              d.IDDespesaDocumento, d.IDPedidoDespesaLinha, d.Descricao, d.Valor,
                                              d.EstadoValidacaoRececao, d.RecececaoValidadaPor, d.RecececaoValidadaEm,
                                              d.EstadoAutorizacaoPagamento, d.AutorizacaoPagamentoPor, d.AutorizacaoPagamentoEm, d.NotaEstado,
                                              IDDespesa, Ano, EstadoControlo, EstadoDespesa, Confirmar);
        }

        public int updateDespesaDocumentoLinha_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa(BEDespesaDocumentoLinha d, Int32 IDDespesa, Int16 Ano, String EstadoControlo, String EstadoDespesa, Int32 Confirmar, string Local, string Edificio, string Piso, string Sala, string Marca, string Modelo, string Observacoes, string CodigoFornecedor, string NomeFornecedor, int Avaliacao, string AvaliadoPorLogin, string AvaliadoPorNome)
        {
            // Only returned if the procedure reports it, because every failure path rethrows
            // before reaching the return.
            int UpdateDespesa = -1;

            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            // The same transaction is used for the validation update and handed to the supplier
            // evaluation insert.
            DbTransaction trans = conn.BeginTransaction();

            try
            {
                DbCommand command = gestaoVerbasDB.GetStoredProcCommand("USP_TB_DespesasDocumentosLinhas_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa");

                gestaoVerbasDB.AddInParameter(command, "@ID", DbType.Int32, d.ID);
                gestaoVerbasDB.AddInParameter(command, "@IDDespesaDocumento", DbType.Int32, d.IDDespesaDocumento);
                gestaoVerbasDB.AddInParameter(command, "@IDPedidoDespesaLinha", DbType.Int32, d.IDPedidoDespesaLinha);
                gestaoVerbasDB.AddInParameter(command, "@Descricao", DbType.String, d.Descricao);
                gestaoVerbasDB.AddInParameter(command, "@Valor", DbType.Decimal, d.Valor);
                gestaoVerbasDB.AddInParameter(command, "@EstadoValidacaoRececao", DbType.String, d.EstadoValidacaoRececao);
                gestaoVerbasDB.AddInParameter(command, "@RecececaoValidadaPor", DbType.String, d.RecececaoValidadaPor);
                gestaoVerbasDB.AddInParameter(command, "@RecececaoValidadaEm", DbType.DateTime, d.RecececaoValidadaEm);
                gestaoVerbasDB.AddInParameter(command, "@EstadoAutorizacaoPagamento", DbType.String, d.EstadoAutorizacaoPagamento);
                gestaoVerbasDB.AddInParameter(command, "@AutorizacaoPagamentoPor", DbType.String, d.AutorizacaoPagamentoPor);
                gestaoVerbasDB.AddInParameter(command, "@AutorizacaoPagamentoEm", DbType.DateTime, d.AutorizacaoPagamentoEm);
                gestaoVerbasDB.AddInParameter(command, "@NotaEstado", DbType.String, d.NotaEstado);
                gestaoVerbasDB.AddInParameter(command, "@IDDespesa", DbType.Int32, IDDespesa);
                // Ano arrives as Int16 and is sent as Int32.
                gestaoVerbasDB.AddInParameter(command, "@Ano", DbType.Int32, Ano);
                gestaoVerbasDB.AddInParameter(command, "@EstadoControlo", DbType.String, EstadoControlo);
                gestaoVerbasDB.AddInParameter(command, "@EstadoDespesa", DbType.String, EstadoDespesa);
                gestaoVerbasDB.AddInParameter(command, "@Confirmar", DbType.Int32, Confirmar);
                // Local maps to @IMOLocalizacao; the other IMO parameters follow their argument
                // names.
                gestaoVerbasDB.AddInParameter(command, "@IMOLocalizacao", DbType.String, Local);
                gestaoVerbasDB.AddInParameter(command, "@IMOEdificio", DbType.String, Edificio);
                gestaoVerbasDB.AddInParameter(command, "@IMOPiso", DbType.String, Piso);
                gestaoVerbasDB.AddInParameter(command, "@IMOSala", DbType.String, Sala);
                gestaoVerbasDB.AddInParameter(command, "@IMOMarca", DbType.String, Marca);
                gestaoVerbasDB.AddInParameter(command, "@IMOModelo", DbType.String, Modelo);
                gestaoVerbasDB.AddInParameter(command, "@IMOObservacoes", DbType.String, Observacoes);
                // Defaults to -1. If the procedure returns NULL, Convert.ToInt32 below throws and
                // the transaction is rolled back.
                gestaoVerbasDB.AddOutParameter(command, "@UpdateDespesa", DbType.Int32, -1);

                gestaoVerbasDB.ExecuteNonQuery(command, trans);

                UpdateDespesa = Convert.ToInt32(gestaoVerbasDB.GetParameterValue(command, "@UpdateDespesa"));

                // With Avaliacao 0 no evaluation is recorded, and CodigoFornecedor, NomeFornecedor
                // and the evaluator fields go unused.
                if (Avaliacao != 0)
                {
                    DSAvaliacaoFornecedor regAvaliacaoFornecedor = new DSAvaliacaoFornecedor();
                    regAvaliacaoFornecedor.insertAvaliacaoFornecedor(d.ID, CodigoFornecedor, NomeFornecedor, Avaliacao, AvaliadoPorLogin, AvaliadoPorNome, trans);
                }

                // Commit comes only after both steps, so an exception from the evaluation insert
                // also undoes the line update.
                trans.Commit();

            }
            catch (Exception)
            {
                trans.Rollback();
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is closed either
                // way.
                conn.Close();
            }

            return UpdateDespesa;
        }
    }
}
