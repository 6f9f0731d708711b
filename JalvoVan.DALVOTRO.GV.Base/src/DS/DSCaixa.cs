/*
 * Wraps the stored procedures of the cash-desk (caixa) database in typed methods. Most reads map
 * each result row to a BE entity through Enterprise Library accessors, and a few return raw
 * DataTables. Writes run procedures with either positional or named parameters. Every method goes
 * through the single Database created in the constructor, and instances hold no other state. Some
 * logic runs in memory rather than in SQL: dropping cancelled movements, collapsing movements into
 * a distinct client list, and comparing aggregated totals before closing. State changes of a desk
 * all go through one private method that adds the treasury code from Globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSCaixa
    {
        /// <summary>
        /// Base de Dados Dalvotro
        /// </summary>
        private Database gestaoVerbasDB;


        /// <summary>
        /// Resolves the Database from the "SIFUMGVConnectionString" entry in configuration; every
        /// method of this class uses that one object.
        /// </summary>
        public DSCaixa()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }

        public List<BECaixa> getListCaixas(string Login)
        {
            // Arguments are bound to the procedure by position, so Login must line up with its
            // first parameter; result columns map to BECaixa properties by name.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixa>("SSP_Caixas", Login).ToList<BECaixa>();
        }

        public List<BECaixa> getListCaixasGIAF()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixa>("GIAF_SSP_Caixas").ToList<BECaixa>();
        }

        public List<BECaixaMovimento_And_Tipo> getListMovimentos(string CodigoCaixa, DateTime Dt, Boolean DevolveAnulados)
        {
            // Both branches call the same procedure; cancelled rows are never excluded by the
            // procedure but removed afterwards in memory.
            if (DevolveAnulados)
            {
                return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaMovimento_And_Tipo>("GIAF_SSP_Caixas_Movimentos", CodigoCaixa, Dt).ToList<BECaixaMovimento_And_Tipo>();
            }
            else
            {
                // The comparison is ordinal and case sensitive, so only an Estado of exactly
                // "ANULADO" is dropped, and rows with a null Estado are kept.
                return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaMovimento_And_Tipo>("GIAF_SSP_Caixas_Movimentos", CodigoCaixa, Dt).Where(p => p.Estado != "ANULADO").ToList<BECaixaMovimento_And_Tipo>();              
            }
        }

        public List<BECaixaMovimento> getListMovimentosPesquisa(Int16 Ano, string CodigoCaixa, DateTime? DataInicial, DateTime? DataFinal, string Cliente, string NumDocERP)
        {
            // All six values are bound by position in the order shown, so the nullable dates and
            // filter strings must follow the procedure's parameter order.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaMovimento>("GIAF_SSP_Caixas_Movimentos_Pesquisa", Ano, CodigoCaixa, DataInicial, DataFinal, Cliente, NumDocERP).ToList<BECaixaMovimento>();
        }

        /// <summary>
        /// Builds the distinct clients found in a desk's movements for one day, in order of first
        /// appearance, honouring the same DevolveAnulados filter as getListMovimentos.
        /// </summary>
        public List<BECliente_Small> getListClientesMovimentos(string CodigoCaixa, DateTime Dt, Boolean DevolveAnulados)
        {
            List<BECaixaMovimento_And_Tipo> movimentos = this.getListMovimentos(CodigoCaixa, Dt, DevolveAnulados);
            List<BECliente_Small> listClientes = new List<BECliente_Small>();

            // Each movement is checked by a linear search of the list built so far, so cost grows
            // with movements times distinct clients; a client's NIF and name come from its first
            // movement only.
            foreach (BECaixaMovimento_And_Tipo movimento in movimentos)
            {
                Boolean clienteNovo = true;
                foreach (BECliente_Small element in listClientes)
                {
                    // Example: movements for clients 10, 20, 10 yield two entries, 10 then 20,
                    // because the third movement matches entry 10 and is skipped.
                    if (movimento.ClienteCodigoGIAF == element.ClienteCodigoGIAF)
                    {
                        clienteNovo = false;
                        break;
                    }
                }
                if (clienteNovo)
                {
                    BECliente_Small cliente = new BECliente_Small();
                    cliente.ClienteCodigoGIAF = movimento.ClienteCodigoGIAF;
                    cliente.ClienteNIF = movimento.ClienteNIF;
                    // The display name appends the NIF in brackets, so name "X" with NIF 123
                    // becomes "X (123)".
                    cliente.ClienteNome = movimento.ClienteNome + " (" + movimento.ClienteNIF + ")";

                    listClientes.Add(cliente);
                }
            }

            return listClientes;
        }

        public BECaixaMovimento getOneMovimento(string Caixa, DateTime DataCaixa, string DocumentoGIAF)
        {
            // Returns null when the procedure yields no row; if several rows come back only the
            // first is used.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaMovimento>("GIAF_SSSP_Caixas_Movimentos", Caixa, DataCaixa, DocumentoGIAF).FirstOrDefault();
        }        

        /// <summary>
        /// Runs the deposit procedure for a whole desk and day with the action fixed to "INS_UPD";
        /// gravou and erro carry the procedure's output values back to the caller.
        /// </summary>
        public void GIAF_ISP_PROV_CAIXA_DEP(string CodigoCaixa, DateTime Dt, out int gravou, out string erro)
        {
            gravou = 0;

            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_ISP_PROV_CAIXA_DEP");
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_ACAO", DbType.String, "INS_UPD");
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_DATA", DbType.DateTime, Dt);
            // CodigoCaixa is bound as Int32, so it must hold an integer value or the conversion
            // fails when the command runs.
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_CAIXA", DbType.Int32, CodigoCaixa);

            // The integer output takes size -1 and the error text up to 500 characters; both are
            // read only after ExecuteNonQuery returns.
            gestaoVerbasDB.AddOutParameter(dbCommand, "@Gravou", DbType.Int32, -1);
            gestaoVerbasDB.AddOutParameter(dbCommand, "@Erro", DbType.String, 500);

            gestaoVerbasDB.ExecuteNonQuery(dbCommand);

            erro = (string)gestaoVerbasDB.GetParameterValue(dbCommand, "@Erro");
            gravou = (int)gestaoVerbasDB.GetParameterValue(dbCommand, "@Gravou");
        }

        public List<BECaixaMovimento> getListMovimentosPorEmitirDepositos(string CodigoCaixa, DateTime Dt, string ModoPagamento)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaMovimento>("GIAF_SSP_Caixas_DocumentosPorEmitirDepositos", CodigoCaixa, Dt, ModoPagamento).ToList<BECaixaMovimento>();
        }

        public List<BECaixaMovimento_Depositos> getListDepositos(string CodigoCaixa, DateTime Dt)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaMovimento_Depositos>("GIAF_SSP_Caixas_Depositos", CodigoCaixa, Dt).ToList<BECaixaMovimento_Depositos>();
        }

        /// <summary>
        /// Calls the same procedure name as GIAF_ISP_PROV_CAIXA_DEP without the schema prefix, but
        /// every input, including the action, comes from the BECaixaDepositos_GIAF object;
        /// parameters are bound by name, so the order of these calls does not matter.
        /// </summary>
        public void OperacaoDeposito(out int gravou, out string erro, BECaixaDepositos_GIAF p)
        {
            gravou = 0;

            DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("GIAF_ISP_PROV_CAIXA_DEP");
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_ACAO", DbType.String, p.I_ACAO);

            gestaoVerbasDB.AddInParameter(dbCommand, "@I_ANO", DbType.Int32, p.I_ANO);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_ID_DEP", DbType.String, p.I_ID_DEP);

            gestaoVerbasDB.AddInParameter(dbCommand, "@I_DATA", DbType.DateTime, p.I_DATA);

            gestaoVerbasDB.AddInParameter(dbCommand, "@I_TESOURARIA", DbType.Int32, p.I_TESOURARIA);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_CAIXA", DbType.Int32, p.I_CAIXA);

            gestaoVerbasDB.AddInParameter(dbCommand, "@I_BANCO", DbType.String, p.I_BANCO);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_VALOR", DbType.Decimal, p.I_VALOR);

            gestaoVerbasDB.AddInParameter(dbCommand, "@I_NUM_DOC_GIAF", DbType.String, p.I_NUM_DOC_GIAF);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_MOD_PAG", DbType.String, p.I_MOD_PAG);

            gestaoVerbasDB.AddInParameter(dbCommand, "@I_SINAL", DbType.String, p.I_SINAL);
            gestaoVerbasDB.AddInParameter(dbCommand, "@I_UTILIZADOR", DbType.String, p.I_UTILIZADOR);
     
            gestaoVerbasDB.AddOutParameter(dbCommand, "@Gravou", DbType.Int32, -1);
            gestaoVerbasDB.AddOutParameter(dbCommand, "@Erro", DbType.String, 500);

            gestaoVerbasDB.ExecuteNonQuery(dbCommand);

            gravou = (int)gestaoVerbasDB.GetParameterValue(dbCommand, "@Gravou");
            erro = (string)gestaoVerbasDB.GetParameterValue(dbCommand, "@Erro");
        }       

        //------------------ DIVIDAS
        public List<BECaixaDivida> getListDividasPedidosRecibo(Int16 Ano, string CodigoCliente, string Login)
        {
            // The trailing true selects the debts for receipt requests;
            // getListDividasReceitaDireta calls the same procedure with false.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaDivida>("SSP_GetDividasByCod", Ano, CodigoCliente, Login, true).ToList<BECaixaDivida>();
        }
        public List<BECaixaDivida> getListDividasReceitaDireta(Int16 Ano, string CodigoCliente, string Login)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaDivida>("SSP_GetDividasByCod", Ano, CodigoCliente, Login, false).ToList<BECaixaDivida>();
        }
        public Boolean getExistReceita(string CodigoDocumentoGIAF)
        {
            // ExecuteScalar yields the first column of the first row, which is cast straight to
            // bool, so the procedure must return a non-null bit.
            bool a = (bool)gestaoVerbasDB.ExecuteScalar("gr.GV_ESP_CodigoDocumentoGIAF", CodigoDocumentoGIAF);

            return a;
        }

        public BECaixaDivida getOneDivida(int ID, string CodigoCliente, string Login)
        {
            // Returns null when no debt matches the ID for this client and login.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaDivida>("SSSP_GetDividasByID", ID, CodigoCliente, Login).FirstOrDefault();
        }

        //------------------ DIVIDAS

        //------------------ ESTADO DOS CAIXAS

        public List<BECaixaHistorico> getListHistoricoCaixa(Int16 Ano, string CodigoCaixa, string EstadoCaixa, DateTime? Data)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaHistorico>("GIAF_SSP_Caixas_Historico", Ano, CodigoCaixa, EstadoCaixa, Data).ToList<BECaixaHistorico>();
        }

        public BECaixaHistorico getOneHistoricoCaixa(Int16 Ano, string CodigoCaixa, DateTime Data)
        {
            // Same procedure as getListHistoricoCaixa with EstadoCaixa passed as null; returns the
            // first row, or null when none comes back.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaHistorico>("GIAF_SSP_Caixas_Historico", Ano, CodigoCaixa, null, Data).ToList<BECaixaHistorico>().FirstOrDefault();
        }

        public BECaixa getLastHistoricoCaixa(Int16 Ano, string CodigoCaixa)
        {
            // The result row is mapped onto BECaixa, not BECaixaHistorico; null when no row comes
            // back.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixa>("GIAF_SSSP_Caixa_UltimoEstado", Ano, CodigoCaixa).ToList<BECaixa>().FirstOrDefault();
        }

        //------------------ ESTADO DOS CAIXAS

        public List<BECaixaAgregado> getListRecebimentosAgregados(string CodigoCaixa, DateTime Dt)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaAgregado>("GIAF_SSP_Caixas_Agregado", CodigoCaixa, Dt).ToList<BECaixaAgregado>();
        }

        /// <summary>
        /// Checks, per payment mode, that the amount entered for closing equals what was actually
        /// received; it stops at the first mismatch, and an empty list passes.
        /// </summary>
        public Boolean ValidaCaixaParaEncerramento(List<BECaixaAgregado> RecebimentosAgregados, out string mensagemErro)
        {
            mensagemErro = "";
            foreach (BECaixaAgregado CA in RecebimentosAgregados)
            {
                // Example: Total 150.00 against TotalParaValidacaoEncerramento 140.00 fails, and
                // the message shows both amounts formatted as currency in the current culture.
                if (CA.Total != CA.TotalParaValidacaoEncerramento)
                {
                    mensagemErro = "O valor inserido para os recebimentos via " + CA.DescricaoModoPagamento + " (" + CA.TotalParaValidacaoEncerramento.ToString("C") + ") não corresponde ao total realmente recebido (" + CA.Total.ToString("C") + ").";
                    return false;
                }
            }

            return true;
        }

        public List<BEAgregadoCaixaDepositos> getListAgregado_RecebimentoComDepositos(string CodigoCaixa, DateTime Dt)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEAgregadoCaixaDepositos>("GIAF_SSP_Caixas_ValidacaoPagamentos", CodigoCaixa, Dt).ToList<BEAgregadoCaixaDepositos>();
        }

        public List<BECaixaEstado> getListCaixaEstados(string CodigoCaixa, DateTime Dt)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BECaixaEstado>("GIAF_SSP_Caixas_Estados", CodigoCaixa, Dt).ToList<BECaixaEstado>();
        }

        /// <summary>
        /// Lista os modos de pagamento criados no GIAF
        /// </summary>
        public DataTable getListModosPagamento()
        {
            DataSet ds = this.gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_ModosPagamento");
            // Only the first result set is returned; any further tables in the DataSet are
            // dropped.
            return ds.Tables[0];
        }

        public DataTable getListModosPagamentoGR(int idReceita)
        {
            return this.gestaoVerbasDB.ExecuteDataSet("gr.GV_SSP_TB_CFG_Receita_ModoPagamento", idReceita).Tables[0];
        }

        /// <summary>
        /// Lista os modos de pagamento de uma caixa
        /// </summary>
        public DataTable getListModosPagamentoPorCaixa(string Caixa)
        {
            return this.gestaoVerbasDB.ExecuteDataSet("verbas.SSP_ModosPagamentoPorCaixa", Caixa).Tables[0];
        }

        /// <summary>
        /// Lista so os modos de pagamento utilizados no caixa
        /// </summary>
        public DataTable getListModosPagamentoByCaixaData(int Caixa, DateTime DataCaixa)
        {
            return this.gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_ModosPagamentoByCaixaData", Caixa, DataCaixa).Tables[0];
        }

        /// <summary>
        /// Verifica se o utilizador e o responsavel
        /// </summary>
        /// <param name="Caixa">Código da Caixa</param>
        public Boolean IsCaixaResponsavel(int Caixa, string login)
        {
            // Arguments are positional and go in the order login, Caixa, the reverse of this
            // method's parameters; the scalar is cast to bool.
            return (bool)this.gestaoVerbasDB.ExecuteScalar("[verbas].[SSSP_CaixaResponsavel]", login, Caixa);
        }

        /// <summary>
        /// The five public state methods differ only in the state value and observations they hand
        /// to AlterarEstadoCaixa; all but RevalidarCaixa pass a single space as observations.
        /// </summary>
        public void AbrirCaixa(Int16 Ano, int Caixa, DateTime DataCaixa, string login)
        {
            this.AlterarEstadoCaixa(Ano, Caixa, DataCaixa, Globals.EstadosCaixas_GIAF.CAIXA_ABERTO, login, " ");
        }

        public void ReAbrirCaixa(Int16 Ano, int Caixa, DateTime DataCaixa, string login)
        {
            this.AlterarEstadoCaixa(Ano, Caixa, DataCaixa, Globals.EstadosCaixas_GIAF.CAIXA_REABERTO, login, " ");
        }

        public void FecharCaixa(Int16 Ano, int Caixa, DateTime DataCaixa, string login)
        {
            this.AlterarEstadoCaixa(Ano, Caixa, DataCaixa, Globals.EstadosCaixas_GIAF.CAIXA_FECHADO, login, " ");
        }

        public void ValidarCaixa(Int16 Ano, int Caixa, DateTime DataCaixa, string login)
        {
            this.AlterarEstadoCaixa(Ano, Caixa, DataCaixa, Globals.EstadosCaixas_GIAF.CAIXA_VALIDADO, login, " ");
        }

        public void RevalidarCaixa(Int16 Ano, int Caixa, DateTime DataCaixa, string login, string observacoes)
        {
            // Revalidation records the same CAIXA_VALIDADO state as ValidarCaixa; only the
            // caller's observations tell the two apart.
            this.AlterarEstadoCaixa(Ano, Caixa, DataCaixa, Globals.EstadosCaixas_GIAF.CAIXA_VALIDADO, login, observacoes);
        }

        private void AlterarEstadoCaixa(Int16 Ano, int Caixa, DateTime DataCaixa, Globals.EstadosCaixas_GIAF estadoCaixa, string login, string observacoes)
        {
            // Binds by position: year, date, the treasury code from Globals, desk, login, the enum
            // member name of the state, and observations, where null or empty becomes a single
            // space.
            this.gestaoVerbasDB.ExecuteNonQuery("[verbas].[GIAF_ISP_CAIXA_ESTADO]",
                Ano, DataCaixa, Globals.CodigoTesouraria, Caixa, login, estadoCaixa.ToString(), string.IsNullOrEmpty(observacoes) ? " " : observacoes);
        }

        /// <summary>
        /// Retorna todos os documentos de uma determinada caixa
        /// </summary>
        public List<BECaixaDocumento> GetListCaixaDocumentos(Int16 Ano, string CodigoCaixa, DateTime Data)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BECaixaDocumento>("verbas.GIAF_SSP_Caixas_Documentos", Ano, CodigoCaixa, Data).ToList<BECaixaDocumento>();
        }

        /// <summary>
        /// Parameter order must match verbas.GIAF_ISP_CAIXA_ZALREVAN, because the values are bound by
        /// position.
        /// </summary>
        public void InserirCaixaDocumentoGIAF(
            Int16 ANO,
            DateTime DATA,
            Int32 TESOURARIA,
            Int32 CAIXA,
            String ID_REGISTO_ZALREVAN,
            String ID_DOCUMENTO_ZALREVAN,
            String TIPO_DOCUMENTO,
            String DESCRICAO_DOCUMENTO)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.GIAF_ISP_CAIXA_ZALREVAN",
                ANO, DATA, TESOURARIA, CAIXA, ID_REGISTO_ZALREVAN, ID_DOCUMENTO_ZALREVAN, TIPO_DOCUMENTO, DESCRICAO_DOCUMENTO);
        }

        public void RemoveCaixaDocumentoGIAF(Int16 ANO,
            DateTime DATA,
            Int32 TESOURARIA,
            Int32 CAIXA,
            String ID_REGISTO_ZALREVAN,
            String ID_DOCUMENTO_ZALREVAN)
        {
            // Removes a link written by InserirCaixaDocumentoGIAF, identified by its first six
            // values bound in the same order.
            this.gestaoVerbasDB.ExecuteNonQuery("verbas.GIAF_DSP_CAIXA_ZALREVAN",
                ANO, DATA, TESOURARIA, CAIXA, ID_REGISTO_ZALREVAN, ID_DOCUMENTO_ZALREVAN);
        }
    }
}
