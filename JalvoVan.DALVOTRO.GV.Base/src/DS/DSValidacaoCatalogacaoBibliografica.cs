/*
 * Reads, inserts, updates and deletes bibliographic cataloguing validations of expense document
 * lines through an Enterprise Library Database built from the Globals connection string. The
 * insert records the validation and also writes a VALIDADO entry to the expense request history.
 * Both writes share one transaction so they commit or roll back together. The delete takes a
 * caller-owned transaction, so the caller decides when to commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSValidacaoCatalogacaoBibliografica
    {
        private Database gestaoVerbasDB;

        public DSValidacaoCatalogacaoBibliografica()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEValidacaoCatalogacaoBibliografica> getListValidacaoCatalogacaoBibliografica(int Ano, string Estado)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEValidacaoCatalogacaoBibliografica>("SSP_TB_ValidacaoCatalogacaoBibliografica", Ano, Estado).ToList();
        }

        public List<BEValidacaoCatalogacaoBibliografica> getListValidacaoCatalogacaoBibliograficaPesquisa(int Ano, string Estado, string Descricao, string Fatura, string CentroResp, string SubCentro, int Despesa, int Cabimento)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEValidacaoCatalogacaoBibliografica>("SSP_TB_ValidacaoCatalogacaoBibliograficaPesquisa", Ano, Estado, Descricao, Fatura, CentroResp, SubCentro, Despesa, Cabimento).ToList();
        }

        public void insertValidacaoCatalogacaoBibliografica(BEValidacaoCatalogacaoBibliografica vcb)
        {
            // The connection is only created here and opened later; it carries the transaction
            // shared by both inserts.
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            
            // The expense line and its parent document are read before the transaction opens; they
            // supply the history entry's description and document ID.
            BEDespesaDocumentoLinha bedl = new DSDespesaDocumentoLinha().getOneDespesaDocumentoLinha(vcb.IDDespesaDocumentoLinha);
            BEDespesaDocumento bed = new DSDespesaDocumento().getOneDespesaDocumento(bedl.IDDespesaDocumento);

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // Running with trans puts this insert on the transaction's connection, so a later
                // failure undoes it.
                gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_ValidacaoCatalogacaoBibliografica", vcb.IDDespesaDocumentoLinha, vcb.Observacoes, vcb.CatalogadoEm, vcb.CatalogadoPor, vcb.InclusaoAcervoUM, vcb.ClassificacaoCodigo);

                //inserir histórico de pedidos
                BEPedidosDespesaHistorico bephp = new BEPedidosDespesaHistorico();

                bephp.ID = 0;
                // Ano is narrowed to short to fit the history entity's field.
                bephp.Ano = (short)vcb.Ano;
                bephp.IDPedidoDespesa = vcb.IDCabimento;
                // The history entry refers to the parent document's expense ID under document type
                // DESP.
                bephp.TipoDocumento = "DESP";
                bephp.IDDocumento = bed.IDDespesa;
                // The state is stored as the enum member's name text.
                bephp.Estado = Globals.EstadosPedidoDespesaHistorico.VALIDADO.ToString();
                bephp.MotivoEstado = "Catalogação Bibliográfica pelos ZENSALIX: " + bedl.Descricao;
                bephp.Data = DateTime.Now;
                bephp.Login = vcb.CatalogadoPor;
                // Passing trans makes the history insert part of the same transaction as the
                // validation insert.
                new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(bephp, trans);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // After rollback, a new Exception is thrown that carries only the original
                // message; the original exception is not attached as its inner exception.
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, so the connection is always closed.
                conn.Close();
            }
        }

        public void updateValidacaoCatalogacaoBibliografica(BEValidacaoCatalogacaoBibliografica vcb)
        {
            // Runs outside any transaction and changes only observations, classification code and
            // collection inclusion for the given validation ID.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_ValidacaoCatalogacaoBibliografica", vcb.ID, vcb.Observacoes, vcb.ClassificacaoCodigo, vcb.InclusaoAcervoUM);
        }

        public void deleteValidacaoCatalogacaoBibliografica_ByIDDESPLINHA(int IDDESPLINHA, DbTransaction trans)
        {
             // Runs inside the caller's transaction, which the caller must commit or roll back.
             gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_ValidacaoCatalogacaoBibliografica_ByIDDESPLINHA", IDDESPLINHA);
        }
    }
}
