/*
 * Manages rows keyed by year and ID through stored procedures, on one Database object per
 * instance. lanca_ builds a row in state AUTORIZACAO_POR_SOLICITAR and inserts it through a
 * private method, while the update, marca and naoAutoriza calls write to rows by the same key. The
 * insert, lanca_ and marca calls come in pairs: one overload joins the caller's DbTransaction, the
 * other runs on its own connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSDespesas_PedidosAutorizacaoPagamento
    {

        #region constructor
        Database gestaoVerbasDB;
        public DSDespesas_PedidosAutorizacaoPagamento()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(JalvoVan.DALVOTRO.GV.Base.Globals.DALVOTROConnectionStringID);
        }
        #endregion

        #region Methods

        public BEDespesas_PedidosAutorizacaoPagamento getOneDespesas_PedidosAutorizacaoPagamento(short Ano, int ID)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesas_PedidosAutorizacaoPagamento>("verbas.SSSP_TB_Despesas_PedidosAutorizacaoPagamento", Ano, ID).FirstOrDefault();
        }
        
         /// <summary>
         /// Filters by a state string; ToList makes the result an empty list, not null, when no row
         /// matches.
         /// </summary>
         public List<BEDespesas_PedidosAutorizacaoPagamento> getListDespesas_PedidosAutorizacaoPagamento(string estado)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesas_PedidosAutorizacaoPagamento>("verbas.SSP_TB_Despesas_PedidosAutorizacaoPagamento", estado).ToList();
         }
        

        /// <summary>
        /// Private, so callers go through lanca_, which sets the starting state.
        /// </summary>
        private void insertDespesas_PedidosAutorizacaoPagamento(BEDespesas_PedidosAutorizacaoPagamento d, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_Despesas_PedidosAutorizacaoPagamento", d.Ano, d.ID, d.EstadoAutorizacaoSuperiorPagamento);
        }

        /// <summary>
        /// Without a transaction this runs on its own connection and commits by itself.
        /// </summary>
        private void insertDespesas_PedidosAutorizacaoPagamento(BEDespesas_PedidosAutorizacaoPagamento d)
        {
            gestaoVerbasDB.ExecuteNonQuery( "verbas.ISP_TB_Despesas_PedidosAutorizacaoPagamento", d.Ano, d.ID, d.EstadoAutorizacaoSuperiorPagamento);
        }

        public void lanca_Despesas_PedidosAutorizacaoPagamento(short ano, int ID, DbTransaction trans)
        {
            BEDespesas_PedidosAutorizacaoPagamento d = new BEDespesas_PedidosAutorizacaoPagamento();
            d.Ano = ano;
            d.ID=ID;
            // ToString on the enum gives the member name, so the stored state is that text, and
            // renaming the member changes what gets written.
            d.EstadoAutorizacaoSuperiorPagamento = Globals.EstadosAutorizacaoSuperiorPagamento.AUTORIZACAO_POR_SOLICITAR.ToString();

            insertDespesas_PedidosAutorizacaoPagamento(d, trans);
        }

        /// <summary>
        /// Outside a transaction, the row stays even if later work by the caller fails.
        /// </summary>
        public void lanca_Despesas_PedidosAutorizacaoPagamento(short ano, int ID)
        {
            BEDespesas_PedidosAutorizacaoPagamento d = new BEDespesas_PedidosAutorizacaoPagamento();
            d.Ano = ano;
            d.ID = ID;
            d.EstadoAutorizacaoSuperiorPagamento = Globals.EstadosAutorizacaoSuperiorPagamento.AUTORIZACAO_POR_SOLICITAR.ToString();

            insertDespesas_PedidosAutorizacaoPagamento(d);
        }

        public void updateDespesas_PedidosAutorizacaoPagamento(BEDespesas_PedidosAutorizacaoPagamento d)
        {
            // Only the state is sent along with the key; other properties of d are ignored.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento", d.Ano, d.ID, d.EstadoAutorizacaoSuperiorPagamento);
        }

        public void marcaDespesas_PedidosAutorizacaoPagamento(short ano, int ID, int IDAutorizacao)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento_Autorizacao", ano, ID, IDAutorizacao);
        }

        public void marcaDespesas_PedidosAutorizacaoPagamento(short ano, int ID, int IDAutorizacao, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento_Autorizacao", ano, ID, IDAutorizacao);
        }

        public void naoAutorizaDespesas_PedidosAutorizacaoPagamento(short ano, int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_Despesas_PedidosAutorizacaoPagamento_NaoAutorizacao", ano, ID);
        }

        public void deleteDespesas_PedidosAutorizacaoPagamento(short Ano, int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery( "verbas.DSP_TB_Despesas_PedidosAutorizacaoPagamento", Ano, ID);
        }

        public List<BEDespesas_PedidosAutorizacaoPagamento_ComInfoDESP> getListDespesasAutorizacaoSuperiorPagamento(short ano, string codigoUnidade, string CR, string SC, string termo, int IDPedidoCG)
        {
            // Six values go by position and must follow the procedure's parameter order; result
            // columns map to properties by name.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesas_PedidosAutorizacaoPagamento_ComInfoDESP>("verbas.SSP_Get_Despesas_AutorizacaoSuperiorPagamento", ano, codigoUnidade, CR, SC, termo, IDPedidoCG).ToList();
        }

        public DataTable getDataTableDespesasAutorizacaoSuperiorPagamento( int IDPedidoCG)
        {
            var d = gestaoVerbasDB.ExecuteDataSet("verbas.SSP_Get_Despesas_AutorizacaoSuperiorPagamento_IDPedido", IDPedidoCG);
            // Only the first result set is returned; any further tables in the DataSet are
            // dropped.
            return d.Tables[0];
        }
     
        #endregion
    }
}
