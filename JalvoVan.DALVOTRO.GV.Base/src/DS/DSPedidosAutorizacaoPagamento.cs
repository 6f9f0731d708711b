/*
 * Reads and writes payment authorization requests through stored procedures in the verbas schema,
 * mapping result columns onto BEPedidosAutorizacaoPagamento by name.
 * criaPedidosAutorizacaoPagamento opens its own connection and transaction. It inserts the
 * request, takes back the generated ID, and marks each linked expense with that ID through
 * DSDespesas_PedidosAutorizacaoPagamento, so either all rows are written or none.
 * UpdateEstadoTodosPedidosAutorizacaoPagamento wraps its single procedure call in a transaction
 * the same way, while the other writes run without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosAutorizacaoPagamento
    {
        private Database gestaoVerbasDB;
        public DSPedidosAutorizacaoPagamento()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Arguments go to the procedure by position, in the order year, login, state.
        /// </summary>
        public List<BEPedidosAutorizacaoPagamento> getListPedidosAutorizacaoPagamento(short ano,string login, string estadoPedidoAutorizacao)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosAutorizacaoPagamento>(
                "verbas.SSP_TB_PedidosAutorizacaoSuperiorPagamento",
                ano,
                login,
                estadoPedidoAutorizacao).ToList();
        }

        /// <summary>
        /// Returns null when the procedure yields no row; any further rows are ignored.
        /// </summary>
        public BEPedidosAutorizacaoPagamento getOnePedidosAutorizacaoPagamento(int ID)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosAutorizacaoPagamento>("verbas.SSSP_TB_PedidosAutorizacaoSuperiorPagamento", ID).FirstOrDefault();
        }

        /// <summary>
        /// The caller owns trans and its connection; the command only enlists in it, so nothing is
        /// committed here.
        /// </summary>
        public void insertPedidosAutorizacaoPagamento(BEPedidosAutorizacaoPagamento p, DbTransaction trans)
        {
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_PedidosAutorizacaoSuperiorPagamento");

            gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, p.Ano);
            gestaoVerbasDB.AddInParameter(cmd, "@Descricao", DbType.String, p.Descricao);
            gestaoVerbasDB.AddInParameter(cmd, "@Data", DbType.DateTime, p.Data);
            gestaoVerbasDB.AddInParameter(cmd, "@Login", DbType.String, p.Login);
            gestaoVerbasDB.AddInParameter(cmd, "@CodigoUnidade", DbType.String, p.CodigoUnidade);

            // The procedure fills @ID as an output parameter. Copying it into p.ID after execution
            // lets criaPedidosAutorizacaoPagamento link each expense to the new request.
            gestaoVerbasDB.AddOutParameter(cmd, "@ID", DbType.Int32, p.ID);
            gestaoVerbasDB.ExecuteNonQuery(cmd, trans);

            Int32 ID = (Int32)gestaoVerbasDB.GetParameterValue(cmd, "@ID");
            p.ID = ID;
        }

        public void criaPedidosAutorizacaoPagamento(BEPedidosAutorizacaoPagamento p, List<BEDespesas_PedidosAutorizacaoPagamento_ComInfoDESP> lstDespesas)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            // One transaction spans the insert and every expense marking, so a single commit or
            // rollback covers them all.
            DbTransaction trans = conn.BeginTransaction();
            DSDespesas_PedidosAutorizacaoPagamento ds = new DSDespesas_PedidosAutorizacaoPagamento();
            try
            {
                // The insert must come first, because it sets p.ID, which each marking call below
                // uses.
                insertPedidosAutorizacaoPagamento(p, trans);
                foreach (var despesaMarcada in lstDespesas)
                {
                    // Runs on trans, so the rollback below undoes it.
                    ds.marcaDespesas_PedidosAutorizacaoPagamento(despesaMarcada.Ano, despesaMarcada.IDDESP, p.ID, trans);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any failure undoes the whole set. The error is rethrown as a plain Exception
                // whose message carries the original one, so the original exception type does not
                // reach callers.
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                // Runs on success and on failure alike, closing the connection opened above.
                conn.Close();
            }

        }

        public void UpdateEstadoTodosPedidosAutorizacaoPagamento(int idPedidoAutorizacao, Globals.EstadosAutorizacaoSuperiorPagamento estado)
        {
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // Parameters are matched by position, so the argument order must follow the
                // procedure's parameter list. The state goes by name, as it is stored.
                gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosAutorizacaoSuperiorPagamento_AutorizacaoTodos", idPedidoAutorizacao,estado.ToString());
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
        /// Values bind by position, so their order must match the procedure's parameter list. No
        /// transaction is used here.
        /// </summary>
        public void updatePedidosAutorizacaoPagamento(BEPedidosAutorizacaoPagamento p)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosAutorizacaoSuperiorPagamento",
                p.ID,
                p.Ano,
                p.Descricao,
                p.Data,
                p.Login,
                p.EstadoAutorizacaoSuperiorPagamento,
                p.CodigoUnidade);
        }

        public void deletePedidosAutorizacaoPagamento(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_PedidosAutorizacaoSuperiorPagamento", ID);
        }

    }
}
