using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Esta classe contém todos os métodos de acesso à Base de Dados relativos à tabela Pedidos
    /// de Despesa (TB_PedidosDespesa).
    /// </summary>
    public class DSPedidosDespesa
    {
        /// <summary>
        /// Every query in this class runs through this handle, and the connections behind the
        /// transactions opened here are created from it. Several methods build a new
        /// DSPedidosDespesa or another DS object and hand it the current transaction rather than
        /// sharing this field.
        /// </summary>
        private Database gestaoVerbasDB;

        /// <summary>
        /// Cria uma nova instância de Pedidos de Despesa.
        /// </summary>
        public DSPedidosDespesa()
        {
            //criação da instância da BD com a connection string parametrizada no Web Config
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // Each instance resolves its own Database from the configured connection id, so the
            // repeated "new DSPedidosDespesa()" calls further down each build another handle
            // against the same connection settings.
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Executa uma query para inserir um registo novo na tabela Pedidos de Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        /// <param name="p">BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</param>
        public void insertPedidosDespesa(BEPedidosDespesa p)
        {
            // This overload binds values by position: Enterprise Library discovers the procedure's
            // parameters and fills them in order, so adding, removing or reordering a property
            // here must follow the procedure's parameter list. It runs outside any transaction and
            // does not hand back the generated id; insertPedidosDespesa(out idPD, p, trans) is the
            // variant that does both.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_PedidosDespesa"
                , p.Ano
                , p.ID
                , p.NumeroRequisicao
                , p.Data
                , p.Estado
                , p.DataEstado
                , p.ValorTotal
                , p.ProcedimentoCodigo
                , p.ProcedimentoDescricao
                , p.TipoContractoCodigo
                , p.TipoContractoDescricao
                , p.Fundamento
                , p.Entidade
                , p.ProcedimentoLegislacao
                , p.OrigemPDSP
                , p.EncerradoManualmente
                , p.Centralizado
                , p.EstadoPedidoCompromisso
                , p.DataPedidoCompromisso
                , p.PedidoCompromissoPor
                , p.PedidoCompromissoValor
                , p.LocalEntrega
                , p.ContatoBensServicos);
        }

        /// <summary>
        /// Executa uma query para atualizar um registo na tabela Pedidos de Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        /// <param name="p">BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</param>
        public void updatePedidosDespesa(BEPedidosDespesa p)
        {
            // Same positional binding as the insert, with the same property order. The
            // transactional twin updatePedidosDespesa(p, trans) sends the identical list, so a
            // change to one must be mirrored in the other.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesa"
                , p.Ano
                , p.ID
                , p.NumeroRequisicao
                , p.Data
                , p.Estado
                , p.DataEstado
                , p.ValorTotal
                , p.ProcedimentoCodigo
                , p.ProcedimentoDescricao
                , p.TipoContractoCodigo
                , p.TipoContractoDescricao
                , p.Fundamento
                , p.Entidade
                , p.ProcedimentoLegislacao
                , p.OrigemPDSP
                , p.EncerradoManualmente
                , p.Centralizado
                , p.EstadoPedidoCompromisso
                , p.DataPedidoCompromisso
                , p.PedidoCompromissoPor
                , p.PedidoCompromissoValor
                , p.LocalEntrega
                , p.ContatoBensServicos);
        }

        /// <summary>
        /// Executa uma query para obter um registo na tabela Pedidos de Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        /// <param name="id">Int - id do Pedidos de Despesa a retornar.</param>
        /// <returns>BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</returns>
        public BEPedidosDespesa getOnePedidosDespesa(int id, short ano)
        {
            //método da Enterprise Library para executar um SP que coloca o resultado da query no objeto de retorno
            BEPedidosDespesa pedidosDespesa = gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSSP_TB_PedidosDespesa", id, ano).FirstOrDefault();
            // ExecuteSprocAccessor maps result columns onto BEPedidosDespesa properties by name.
            // FirstOrDefault makes the result null when no row matches the pair. Note the argument
            // order is id then ano, the opposite of most methods here.
            return pedidosDespesa;
        }

        /// <summary>
        /// Executa uma query para obter um registo na tabela Pedidos de Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        /// <param name="IDPedidoDespesaLinha">Int - id da linha do Pedidos de Despesa a retornar.</param>
        /// <returns>BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</returns>
        public BEPedidosDespesa getOnePedidosDespesa_ByIdLinha(int IDPedidoDespesaLinha, short ano)
        {
            //método da Enterprise Library para executar um SP que coloca o resultado da query no objeto de retorno
            BEPedidosDespesa pedidosDespesa = gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSSP_TB_PedidosDespesa_ByIdLinha", IDPedidoDespesaLinha, ano).FirstOrDefault();
            // The header is located through one of its lines instead of its own id. The result is
            // null when the line id matches nothing for that year.
            return pedidosDespesa;
        }

        /// <summary>
        /// Modificar o estado do Pedido de Despesa e registar no Histórico a alteração.
        /// </summary>
        public void SetEstadoPDSP(short ano, int idPedidoDespesa, string estado, bool encerradoManualmente, string descricao, string Login)
        {

            // Criar connection para ser usada pela transação
            DbConnection con = gestaoVerbasDB.CreateConnection();
            // The connection has to be open before BeginTransaction is called. It is closed in
            // finally whether the commit or the rollback path was taken.
            con.Open();

            // Começar transação
            DbTransaction trans = con.BeginTransaction();

            // NE is passed as -1 so that updatePedidoDespesaEstado also writes the history row.
            // The state change and its history entry then commit or roll back together.
            try
            {
                //atualizar o PDSP
                updatePedidoDespesaEstado(ano, idPedidoDespesa, estado, encerradoManualmente, descricao, Login, trans, -1);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Every failure, including a GestaoVerbasException, reaches the caller as a plain
                // Exception whose text is a generic prefix followed by the original message.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Sets the state through USP_TB_PedidosDespesa_Estado on the caller's transaction. Only
        /// when NE is -1 does it append a CAB history row, whose motive comes from
        /// GetMotivoEstadoPDSP; any other NE value changes the state without history. The caller
        /// owns the transaction and must commit it. Every call in this class passes -1.
        /// </summary>
        public void updatePedidoDespesaEstado(short ano, int idPedidoDespesa, string estado, bool encerradoManualmente, string descricao, string Login, DbTransaction trans, int NE)
        {
            // Obter o motivo do estado consoante a descrição/estado
            string estadoMotivo = GetMotivoEstadoPDSP(estado, encerradoManualmente, descricao);

            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa_Estado", ano, idPedidoDespesa, estado, encerradoManualmente);

            if (NE == -1)
            {
                //inserir registo no TB_PedidosDespesaHistorico
                BEPedidosDespesaHistorico p = new BEPedidosDespesaHistorico();
                p.ID = 0; //autoincremento
                p.Ano = ano;
                p.IDPedidoDespesa = idPedidoDespesa;
                // "CAB" with IDDocumento equal to the request id marks the history entry as
                // concerning the request header itself. Every history insert in this class writes
                // that same pair.
                p.TipoDocumento = "CAB";
                p.IDDocumento = idPedidoDespesa;
                p.Estado = estado;
                p.MotivoEstado = estadoMotivo;
                // DateTime.Now is the application server's local clock, not the database's, so
                // history timestamps follow the server's time zone.
                p.Data = DateTime.Now;
                p.Login = Login;
                DSPedidosDespesaHistorico psh = new DSPedidosDespesaHistorico();
                psh.insertPedidosDespesaHistorico(p, trans);
            }
        }

        /// <summary>
        /// Turns a state name into the motive text stored in history. estado must exactly match an
        /// EstadosPedidosDespesa member name, because Enum.IsDefined on a string checks names only
        /// and is case-sensitive; anything else yields "". For CORRIGIDO, AUTORIZADO_UOEISERV,
        /// SUBMETIDO_DFP and NOTA_ENCOMENDA_EMITIDA, a non-empty descricao replaces the default
        /// text. ENCERRADO ignores descricao and picks its text from encerradoManualmente. Example:
        /// ("ENCERRADO", false, "x") gives the automatic-closure text.
        /// </summary>
        private static string GetMotivoEstadoPDSP(string estado, bool encerradoManualmente, string descricao)
        {
            string estadoMotivo = "";
            if (Enum.IsDefined(typeof(Globals.EstadosPedidosDespesa), estado))
            {
                switch ((Globals.EstadosPedidosDespesa)Enum.Parse(typeof(Globals.EstadosPedidosDespesa), estado))
                {
                    case Globals.EstadosPedidosDespesa.CORRIGIDO:
                        {
                            // The test compares against "" only, so a null descricao counts as
                            // non-empty and null becomes the motive.
                            if (descricao != "") estadoMotivo = descricao;  else estadoMotivo = "Edição do Pedido de Despesa";
                            break;
                        }
                    case Globals.EstadosPedidosDespesa.AUTORIZADO_UOEISERV:
                        {
                            if (descricao != "") estadoMotivo = descricao; else estadoMotivo = "Autorizado UOEI/SERV";
                            break;
                        }
                    case Globals.EstadosPedidosDespesa.SUBMETIDO_DFP:
                        {
                            if (descricao != "") estadoMotivo = descricao; else estadoMotivo = "Submissão do Pedido de Despesa à DFP";
                            break;
                        }
                    case Globals.EstadosPedidosDespesa.ENCERRADO:
                        {
                            if (encerradoManualmente) estadoMotivo = "Encerramento Manual do Pedido de Despesa";
                            else estadoMotivo = "Encerramento Automático do Pedido de Despesa";
                            break;
                        }
                    case Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_EMITIDA:
                        {
                            if (descricao != "") estadoMotivo = descricao; else estadoMotivo = "Emissão da Nota de Encomenda";
                            break;
                        }
                    // Any other defined state, such as EMITIDO or DEVOLVIDO_DFP, gets the generic
                    // state-change text. saveUpdatePedidoDespesa passes an empty descricao, so it
                    // always gets either this text or a state-specific default.
                    default:
                        {
                            estadoMotivo = "Alteração de Estado do Pedido de Despesa";
                            break;
                        }
                }

            }
            return estadoMotivo;
        }

        /// <summary>
        /// True when the login may spend on every dimension of the request's lines (of the current
        /// year); otherwise the message names the dimensions it may not.
        /// </summary>
        public bool ValidaAcessoDimensoesPedidoDespesa(int idPedidoDespesa, string login, out string mensagem)
        {
            // mensagem starts empty and grows by one "<br/> - CR.SC" entry per dimension the login
            // may not spend on. The return value is just whether it is still empty at the end.
            mensagem = "";
            // Permissions are per login and keyed by the CentroResponsabilidade.Subcentro pair.
            // Only entries with Despesa set grant access to a dimension.
            List<BEPermissaoDimensao> permissoes = new DSPermissaoDimensao().getListPermissaoDimensao(login);
            // Lines are fetched with the current calendar year as the year argument, whatever the
            // request's own year. Each dimension becomes the "CR.Subcentro" string, de-duplicated:
            // lines on 10.2, 10.2 and 11.1 give two permission checks. With no lines the loop does
            // nothing and the method returns true.
            foreach (string dim in new DSPedidosDespesaLinha().getListPedidoDespesaLinha(idPedidoDespesa, (short)DateTime.Now.Year).Select(p => p.CentroResponsabilidade + "." + p.Subcentro).Distinct())
                if (!permissoes.Exists(p => p.Despesa && p.CentroResponsabilidade + "." + p.Subcentro == dim)) mensagem += "<br/> - " + dim;
            // The heading is only added when at least one dimension failed, so success leaves
            // mensagem as "".
            if (mensagem != "") mensagem = "Sem acesso de despesa às dimensões do Pedido de Despesa:" + mensagem;
            return mensagem == "";
        }

        /// <summary>
        /// Grava um novo pedido de cabimento
        /// </summary>
        public bool saveNewPedidoDespesa(ref BEPedidosDespesa pd, List<BEFornecedor> lstFornecedores,
                 ref List<BEPedidosDespesaLinha> lstLinhasPD, string Login, bool LoginIsAdmin)
        {
            // retVal is only ever set to true. Any failure rethrows, so callers get either true or
            // an exception, never false.
            bool retVal = false;

            // Criar connection para ser usada pela transação
            DbConnection con = gestaoVerbasDB.CreateConnection();
            con.Open();

            // Começar transação
            DbTransaction trans = con.BeginTransaction();

            try
            {
                //criar pedido de despesa com transação
                saveNewPedidoDespesa(ref pd, lstFornecedores, ref lstLinhasPD, Login, LoginIsAdmin, trans);

                // Se chegou a este ponto significa que o PD e todas as linhas foram inseridas
                // por isso já se pode fazer commit da transação
                trans.Commit();
                retVal = true;
            }
            catch (Exception e)
            {
                trans.Rollback();
                // The exception type is matched by its name string. A GestaoVerbasException keeps
                // its type and gets a friendly prefix. Every other exception, including the plain
                // Exceptions thrown by the per-line checks, becomes a generic critical error.
                if (e.GetType().Name == "GestaoVerbasException")
                {
                    throw new GestaoVerbasException("Não foi possível realizar a operação pretendida!<br/>" + e.Message);
                }
                else
                {
                    throw new Exception("Erro crítico na actualização da base de dados!\n" + e.Message);
                }
            }
            finally
            {
                con.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Grava um novo pedido de cabimento com transação
        /// </summary>
        public void saveNewPedidoDespesa(ref BEPedidosDespesa pd, List<BEFornecedor> lstFornecedores,
                ref List<BEPedidosDespesaLinha> lstLinhasPD, string Login, bool LoginIsAdmin, DbTransaction trans)
        {
            // The request's year must be flagged Atual for anyone. Admins may then skip only the
            // closed-expense check that follows.
            BEAno ano = new DSAno().getOneAno(pd.Ano);
            if (ano.Atual == false)
            {
                throw new GestaoVerbasException("O ano indicado para o cabimento (" + pd.Ano.ToString() + ") não está definido como atual na Gestão de Verbas!");
            }
            // For non-admins, a year whose DespesaAtiva is false blocks creation even when it is
            // the current year.
            if (LoginIsAdmin == false)
                if (ano.DespesaAtiva == false)
                {
                    throw new GestaoVerbasException("A despesa está encerrada na Gestão de Verbas para o ano do cabimento (" + pd.Ano.ToString() + ")");
                }

            // Centralizado is derived from the lines before any other validation runs. The header
            // insert below stores it.
            pd.Centralizado = isPDSPCentralizada(pd, lstLinhasPD);

            //Validar se é possível inserir a PDSP
            if (lstFornecedores.Count == 0) throw new GestaoVerbasException("PDSP sem fornecedores definidos");
            if (lstLinhasPD.Count == 0) throw new GestaoVerbasException("PDSP sem linhas definidas");
            // ValorTotal is taken from the header as supplied by the caller and is not recomputed
            // from the lines here.
            if (pd.ValorTotal <= 0) throw new GestaoVerbasException("Valor Total deve ser superior a 0");

            //Validar os saldos das dimensões
            DSDimensao dsDim = new DSDimensao();
            string msgDim = "";
            // Line totals are summed per CR, Subcentro, ContaProjeto and SubcentroDescricao, so
            // each dimension is checked once against its combined amount. Lines of 100 and 50 on
            // the same key give a single check for 150.
            var valorPorDimensoes = from p in lstLinhasPD
                                    group p.Total by new { p.CentroResponsabilidade, p.Subcentro, p.ContaProjeto, p.SubcentroDescricao } into g
                                    select new { DIM = g.Key, Valor = g.Sum() };
            string msgDims = "";
            foreach (var linhaNaPDSP in valorPorDimensoes)
            {
                decimal valorCabimento = linhaNaPDSP.Valor;
                // The check runs on the open transaction. Failures are collected rather than
                // thrown, so the user sees every failing dimension in one message.
                bool lancamentoValidoParaDimensao = dsDim.LancamentoValidoParaDimensao(pd.Ano, linhaNaPDSP.DIM.CentroResponsabilidade, linhaNaPDSP.DIM.Subcentro, linhaNaPDSP.DIM.ContaProjeto, valorCabimento, linhaNaPDSP.DIM.SubcentroDescricao, out msgDim, trans);
                if (!lancamentoValidoParaDimensao)
                {
                    msgDims += msgDim; 
                }
            }
            if (msgDims != "") msgDims = "O lançamento não é válido para as dimensões indicadas." + msgDims;

            //Verificar os saldos das Rubricas de Entidade Financiadora
            var valorPorRubricaEntidadeFinanciadora = from p in lstLinhasPD
                                                      where !String.IsNullOrEmpty(p.RubricaEntidadeFinanciadora)
                                                      group p.Total by new { p.CentroResponsabilidade, p.Subcentro, p.ContaProjeto, p.RubricaEntidadeFinanciadora, p.DescricaoRubricaEntidadeFinanciadora } into g
                                                      select new { DIM_AND_REF = g.Key, Valor = g.Sum() };
            string msgRefProjAcompanhadoPorEntidadeFinanciadora = "";
            foreach (var linhaNaPDSPRubEntFin in valorPorRubricaEntidadeFinanciadora)
            {
                // Groups whose rubric text is exactly "-999999" are skipped. Every other rubric
                // must parse as an Int32; otherwise Int32.Parse throws, and the wrapper reports it
                // as a critical error.
                if (linhaNaPDSPRubEntFin.DIM_AND_REF.RubricaEntidadeFinanciadora != "-999999")
                {
                    decimal valorCabimento = linhaNaPDSPRubEntFin.Valor;
                    DSRubricaEntidadeFinanciadora dsRubFinOrc = new DSRubricaEntidadeFinanciadora();
                    BEValidacaoSaldosRubricaEntidadeFinanciadora bevRubFin = dsRubFinOrc.getValoresSaldoOrcamentalRubricaEntidadeFinanciadora(linhaNaPDSPRubEntFin.DIM_AND_REF.CentroResponsabilidade, linhaNaPDSPRubEntFin.DIM_AND_REF.Subcentro, linhaNaPDSPRubEntFin.DIM_AND_REF.ContaProjeto, Int32.Parse(linhaNaPDSPRubEntFin.DIM_AND_REF.RubricaEntidadeFinanciadora), trans);
                    // The available balance is the budgeted value minus both spent figures.
                    // Example: budget 10 000, ValorGastoVerbas2011 2 000 and ValorGasto 5 000
                    // leave 3 000, so a group totalling 3 500 is listed as lacking balance. A
                    // group exactly equal to the balance passes.
                    decimal bevSaldoOrcamental = bevRubFin.ValorOrcamentado - bevRubFin.ValorGastoVerbas2011 - bevRubFin.ValorGasto;
                    if (bevSaldoOrcamental < valorCabimento)
                    {
                        msgRefProjAcompanhadoPorEntidadeFinanciadora += "<br/> - " + linhaNaPDSPRubEntFin.DIM_AND_REF.CentroResponsabilidade + "." + linhaNaPDSPRubEntFin.DIM_AND_REF.Subcentro + "." + linhaNaPDSPRubEntFin.DIM_AND_REF.ContaProjeto
                                                                + " (" + linhaNaPDSPRubEntFin.DIM_AND_REF.DescricaoRubricaEntidadeFinanciadora + ")";
                    }
                }
            }
            if (msgRefProjAcompanhadoPorEntidadeFinanciadora != "") msgRefProjAcompanhadoPorEntidadeFinanciadora = "Não existe saldo orçamental disponível para as Rubricas de Entidade Financiadora dos seguintes projetos: " + msgRefProjAcompanhadoPorEntidadeFinanciadora;

            // When both checks failed, their messages are joined with a blank line between them.
            // Otherwise whichever message is non-empty is thrown alone, and nothing is thrown when
            // both are empty.
            if (msgDims != "" && msgRefProjAcompanhadoPorEntidadeFinanciadora != "")
            {
                throw new GestaoVerbasException(msgDims+"<br/><br/>"+msgRefProjAcompanhadoPorEntidadeFinanciadora);
            }
            else
            {
                if (msgDims != "")
                {
                    throw new GestaoVerbasException(msgDims);
                }
                else
                {
                    if (msgRefProjAcompanhadoPorEntidadeFinanciadora != "")
                    {
                        throw new GestaoVerbasException(msgRefProjAcompanhadoPorEntidadeFinanciadora);
                    }
                }
            }

            //Validar Plafond de Adjudicação
            var valorPorCPV = from p in lstLinhasPD
                              group p.PrecoLiquido by new { p.CPV } into g
                              select new { CPV = g.Key.CPV, Valor = g.Sum() };
            string plafondAdjudicacaoMsg = "";
            bool plafondValido = false;
            foreach (var valorCabimentoPorCPV in valorPorCPV)
            {
                // Every CPV is checked against every supplier: two CPVs and three suppliers make
                // six calls. The first failure throws with that pair's message.
                foreach (BEFornecedor forn in lstFornecedores)
                {
                    // pd.ID is passed as the request whose own amounts are left out of the
                    // already-adjudicated totals.
                    plafondValido = ValidaValorACabimentarParaFornecedorCPV(pd.Ano, forn.NIF, forn.NOME, valorCabimentoPorCPV.CPV.ToString(), valorCabimentoPorCPV.Valor, pd.ID, out plafondAdjudicacaoMsg, trans);
                    if (!plafondValido) throw new GestaoVerbasException(plafondAdjudicacaoMsg);
                }
            }

            //validar se é necessário usar fornecedor virtual
            bool precisasFornecedorVirtual = lstFornecedores.Exists(p => p.CODIGO == Globals.CodigoFornecedorVirtual);
            if (precisasFornecedorVirtual)
            {
                DSProcedimentoCompraFornecedorVirtual dsPCFv = new DSProcedimentoCompraFornecedorVirtual();
                if (!dsPCFv.existeProcedimentoCompraFornecedorVirtual(pd.ProcedimentoCodigo))
                {
                    throw new GestaoVerbasException("O procedimento de compra " + pd.ProcedimentoDescricao + " não está configurado para uso com o «Fornecedor Virtual»!");
                }
            }

            if (isOrigemACD(pd.OrigemPDSP))
            {
                //Para as PDSP de ACD colocamos sempre a data atual como data do cabimento
                pd.Data = DateTime.Now;
            }

            //criar pedido de despesa
            int idPD = 0;
            // This insert binds parameters by name and returns the generated id through the @ID
            // output parameter. From here on, pd.ID holds that id for the caller.
            insertPedidosDespesa(out idPD, pd, trans);
            pd.ID = idPD;

            //criar fornecedores
            int n = 0;
            // n numbers the suppliers 1, 2, 3… in lstFornecedores order, and that number is stored
            // as Ordem.
            foreach (BEFornecedor f in lstFornecedores)
            {
                n++;
                BEPedidosDespesaFornecedor pdf = new BEPedidosDespesaFornecedor();
                pdf.Ano = pd.Ano;
                pdf.IDPedidoDespesa = idPD;
                pdf.FornecedorCodigoFornecedor = f.CODIGO;
                pdf.NIFFornecedor = f.NIF;
                pdf.FornecedorMorada = f.MORADA;
                pdf.FornecedorNome = f.NOME;
                pdf.FornecedorLocalidade = f.LOCALIDADE;
                pdf.FornecedorCodigoPostal = f.CODIGOPOSTAL;
                pdf.FornecedorPais = f.PAISMORADADESCRICAO;
                pdf.FornecedorTelefone = f.TELEFONE;
                pdf.FornecedorFax = f.FAX;
                pdf.FornecedorEMail = f.EMAIL;
                pdf.FornecedorHttp = f.URL;
                pdf.FornecedorAreaGeografica = f.REGIAOIVA;
                pdf.Ordem = n;
                // Each supplier row goes in on the caller's transaction, so a failure further down
                // removes these rows too.
                new DSPedidosDespesaFornecedor().insertPedidosDespesaFornecedor(pdf, trans);
            }

            //criar linhas
            foreach (BEPedidosDespesaLinha pdl in lstLinhasPD)
            {
                pdl.IDPedidoDespesa = idPD;

                // These checks run only after the header and suppliers are inserted, and they
                // throw plain Exception. A bad line therefore rolls back everything and reaches
                // the user as a critical error rather than a GestaoVerbasException.
                if (pdl.Quantidade <= 0) throw new Exception("Quantidade deve ser superior a 0 (" + pdl.Descricao + ")");
                if (pdl.PrecoUnitario <= 0) throw new Exception("Preço Unitário deve ser superior a 0 (" + pdl.Descricao + ")");
                if (pdl.PrecoLiquido <= 0) throw new Exception("Preço Líquido deve ser superior a 0 (" + pdl.Descricao + ")");

                // Lines arriving without a state start as PENDENTE from EstadosPedidoCompromisso.
                if (string.IsNullOrEmpty(pdl.Estado)) pdl.Estado = Globals.EstadosPedidoCompromisso.PENDENTE.ToString();

                pdl.ID = 0;//autoincrement
                // The generated line id returned by the insert is written back into the caller's
                // line object.
                pdl.ID = new DSPedidosDespesaLinha().insertPedidosDespesaLinha(pdl, trans);
            }

            //criar registo no TB_PedidosDespesaHistorico
            BEPedidosDespesaHistorico psh = new BEPedidosDespesaHistorico();
            psh.ID = 0; //autoincremento
            psh.Ano = pd.Ano;
            psh.IDPedidoDespesa = idPD;
            psh.TipoDocumento = "CAB";
            psh.IDDocumento = idPD;
            // The creation history row records whatever state the caller set on pd, with a fixed
            // creation motive.
            psh.Estado = pd.Estado;
            psh.MotivoEstado = "Criação de Pedido de Despesa";
            psh.Data = DateTime.Now;
            psh.Login = Login;
            new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(psh, trans);

            // ACD-origin requests go straight into plafond validation and a state change inside
            // the same transaction. If that validation fails, its GestaoVerbasException rolls back
            // the whole creation.
            if (isOrigemACD(pd.OrigemPDSP))
            {
                SubmeteParaValidacaoPlafondUOEI(pd.Ano, idPD, Login, trans);
            }
        }

        /// <summary>
        /// Runs ValidaPlafondCabimentoParaPDSP in full mode (apenasValidacaoPlafonds false) on the
        /// caller's transaction and throws its message if it fails. Otherwise it moves the request
        /// to the state that validation chose and writes a history row with the default motive for
        /// that state.
        /// </summary>
        public void SubmeteParaValidacaoPlafondUOEI(short ano, int idCAB, string login, DbTransaction trans)
        {
            Globals.EstadosPedidosDespesa novoEstado;
            string msg = "";
            // The transaction is passed along so that the line reads inside the validation see
            // lines inserted earlier in the same transaction.
            bool plafondsValidos = new DSPedidosDespesa().ValidaPlafondCabimentoParaPDSP(ano, idCAB, out novoEstado, out msg, false, trans);
            if(!plafondsValidos)
            {
                throw new GestaoVerbasException(msg);
            }
            // An empty descricao makes GetMotivoEstadoPDSP fall back to its default text for the
            // chosen state.
            updatePedidoDespesaEstado(ano, idCAB, novoEstado.ToString(), false, "", login, trans, -1);
        }

        /// <summary>
        /// True only when the year allows centralised expense and at least one line's
        /// responsibility centre is itself marked centralised. The scan stops at the first such
        /// line. Each line triggers its own centre lookup, even when centres repeat. If the year
        /// flag is off, no centre is read at all.
        /// </summary>
        private static bool isPDSPCentralizada(BEPedidosDespesa pd, List<BEPedidosDespesaLinha> lstLinhasPD)
        {
            bool ret = false;
            DSAno dsAno = new DSAno();
            DSCentroResponsabilidade dsCR = new DSCentroResponsabilidade();
            BEAno ano = dsAno.getOneAno(pd.Ano);
            if (ano.DespesaCentralizada)
            {
                foreach (BEPedidosDespesaLinha linhaPD in lstLinhasPD)
                {
                    BECentroResponsabilidade cr = dsCR.getOneCentroResponsabilidade(linhaPD.CentroResponsabilidade);
                    if (cr.DespesaCentralizada)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Atualiza o agregado de plafonds em causa.
        /// </summary>
        /// <param name="AgregadoPrincipal">Lista atual dos plafonds agregados</param>
        /// <param name="listaDetalheCR_Dimensoes">Lista onde foi fazer agregado</param>
        private void CR_Dimensoes_ComCP_AtualizaAgregadoPrincipal(List<DetalheCR_Dimensoes_ComCP> AgregadoPrincipal, List<DetalheCR_Dimensoes_ComCP> listaDetalheCR_Dimensoes)
        {
            // Merges listaDetalheCR_Dimensoes into AgregadoPrincipal keyed by CR, Subcentro and
            // CP. A matching entry has the incoming Total added, and an unseen key is appended as
            // the same object rather than a copy, so later additions change that object too.
            // Example: existing (10, 2, P1, 100) plus incoming (10, 2, P1, 40) and (11, 1, P2, 60)
            // leaves 140 and a new entry of 60.
            DetalheCR_Dimensoes_ComCP cr_subcentro_CP;
            foreach (DetalheCR_Dimensoes_ComCP detCR_Dimensoes in listaDetalheCR_Dimensoes)
            {
                cr_subcentro_CP = AgregadoPrincipal.Find(p => p.CR == detCR_Dimensoes.CR && p.Subcentro == detCR_Dimensoes.Subcentro && p.CP == detCR_Dimensoes.CP);
                if (cr_subcentro_CP != null)
                {
                    cr_subcentro_CP.Total += detCR_Dimensoes.Total;
                }
                else
                {
                    AgregadoPrincipal.Add(detCR_Dimensoes);
                }
            }
        }

        /// <summary>
        /// Verificar se para todos os pareamentos CR : Subcentro : CP é respeitado o plafond de cabimentos respetivo.
        /// A validação é feita independentemente do agrupamento dos pareamentos.
        /// Se está ok, devolve true e activa o estadoDestinoPDSP como devendo seguir para a UOEI;
        /// Se existe um problema, devolve false e activa o estadoDestinoPDSP como devendo ficar no estado corrente (devolução);
        /// Se a validação de plafonds não está ativa no ano, devolve sempre true e o novo estado é submetido à DFP.
        /// </summary>
        public bool ValidaPlafondCabimentoParaPDSP(short ano, int idPedidoDespesa, out Globals.EstadosPedidosDespesa estadoDestinoPDSP, out string mensagemErro, bool apenasValidacaoPlafonds, DbTransaction trans)
        {
            mensagemErro = "";
            // When the year does not enable plafond validation, the request is sent straight to
            // SUBMETIDO_DFP and no lines are read.
            BEAno ano_BE = new DSAno().getOneAno(ano);
            //Validação de Plafonds nos acessos não-GV, quando ativa no ano
            if (!ano_BE.ValidacaoPlafondsAtiva)
            {
                estadoDestinoPDSP = Globals.EstadosPedidosDespesa.SUBMETIDO_DFP;
                return true;
            }
            else
            {
                List<BEPedidosDespesaLinha> LinhasPDSP;
                // With no transaction the lines are read on a separate connection. With one, they
                // are read on the caller's, which lets freshly inserted lines be seen.
                if (trans == null) LinhasPDSP = new DSPedidosDespesaLinha().getListPedidoDespesaLinha(idPedidoDespesa, ano); else LinhasPDSP = new DSPedidosDespesaLinha().getListPedidoDespesaLinha(idPedidoDespesa, ano, trans);

                // One entry per responsibility centre found in the lines, each carrying its Total.
                // The loop below fills in each entry's group and plafond settings.
                List<DetalheCR> _CRs = new DSGruposEntidade().getCRsAgregadosPDSP(LinhasPDSP);//Centros de Responsabilidade envolvidos
                List<DetalheCR_Dimensoes_ComCP> _CRs_Dimensoes_ComCP_AGREGADO = new List<DetalheCR_Dimensoes_ComCP>();//Guarda o agregado de todos os pareamentos CR : Subcentro : CP
                // This first pass both enriches each centre and builds
                // _CRs_Dimensoes_ComCP_AGREGADO across all of them. The dimension-balance step
                // later reads that aggregate in full.
                for (int index = 0; index < _CRs.Count; index++)
                {
                    BEGruposEntidades_CentrosResponsabilidade cr = new DSGruposEntidades_CentrosResponsabilidade().getOneGruposEntidades_CentrosResponsabilidade_ByCR(_CRs[index].CR, ano);
                    // A centre missing from every validation group stops validation at once and
                    // sends the request back as CORRIGIDO.
                    if (cr == null)
                    {
                        mensagemErro = "O Centro de Responsabilidade " + _CRs[index].CR + " não existe em nenhum grupo de validação de plafonds.";
                        estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                        return false;
                    }
                    else
                    {
                        _CRs[index].ID = cr.ID;
                        _CRs[index].idGrupo = cr.IDGrupo;
                        _CRs[index].ValidaPlafondCabimento = cr.PlafondCabimentosAtivo;
                        _CRs[index].ValidaPlafondCabimento_Automatico = cr.Cabimentos_ValidacaoAutomatica;
                        _CRs[index].ValidaPlafondCabimento_Valor = cr.PlafondCabimentos;
                        // A centre whose plafond is active but not automatic needs manual review,
                        // so the target becomes SUBMETIDO_UOEISERV. In full mode the method
                        // returns true immediately and skips every amount check. In plafond-only
                        // mode the loop continues, so the amounts are still checked.
                        if (_CRs[index].ValidaPlafondCabimento == true && _CRs[index].ValidaPlafondCabimento_Automatico == false)
                        {
                            estadoDestinoPDSP = Globals.EstadosPedidosDespesa.SUBMETIDO_UOEISERV;
                            if (!apenasValidacaoPlafonds)
                            {
                                return true;
                            }
                        }

                        //obter os pares CR : Subcentro : CP - para guardar o agregado
                        List<DetalheCR_Dimensoes_ComCP> _CRs_Dimensoes_ComCP_Atual = new DSGruposEntidade().getCRs_Dimensoes_ComCP_AgregadosPDSP(LinhasPDSP, cr.CentroResponsabilidade);

                        //fazer atualizar o agregado principal
                        CR_Dimensoes_ComCP_AtualizaAgregadoPrincipal(_CRs_Dimensoes_ComCP_AGREGADO, _CRs_Dimensoes_ComCP_Atual);
                    }
                }
                //Validar plafond para os CR
                foreach (DetalheCR crInfo in _CRs)
                {
                    // A centre is checked only if its plafond is active and either automatic or
                    // the call is in plafond-only mode. Centres with an inactive plafond are
                    // skipped entirely.
                    if (!(crInfo.ValidaPlafondCabimento == true && crInfo.ValidaPlafondCabimento_Automatico == true) && !(crInfo.ValidaPlafondCabimento == true && apenasValidacaoPlafonds == true))
                        continue;

                    DSGruposEntidades_CentrosResponsabilidade dsGruposEntidades_CentrosResponsabilidade = new DSGruposEntidades_CentrosResponsabilidade();
                    decimal TotalJaCabimentadoPorCR = 0;
                    if (trans == null) TotalJaCabimentadoPorCR = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorCR(ano, crInfo.CR); else TotalJaCabimentadoPorCR = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorCR(ano, crInfo.CR, trans);
                    // Centre plafond check. Example: plafond 10 000, 8 000 already committed and 2
                    // 500 in this request gives 10 000 < 10 500, which fails. Reaching the plafond
                    // exactly passes, because the comparison is strict.
                    if (crInfo.ValidaPlafondCabimento_Valor < TotalJaCabimentadoPorCR + crInfo.Total)
                    {
                        mensagemErro = "Plafond cabimentos para o C.Resp. " + crInfo.CR + ": " + string.Format("{0:C2}", crInfo.ValidaPlafondCabimento_Valor) + "; Total já cabimentado: " + string.Format("{0:C2}", TotalJaCabimentadoPorCR) + "; Valor do cabimento corrente: " + string.Format("{0:C2}", crInfo.Total) + "; ";
                        estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                        return false;
                    }

                    //plafonds económicos por CR
                    DSGruposEntidades_CRs_RCE dsGruposEntidades_CRs_RCE = new DSGruposEntidades_CRs_RCE();
                    // Totals per economic classifier within this centre. Classifiers without a
                    // configured plafond row for the centre are not checked.
                    List<DetalheCR_RCE> _CR_CE = new DSGruposEntidade().getCRs_RCEs_AgregadosPDSP(LinhasPDSP, crInfo.CR); //Dados para verificação do plafond económico
                    foreach (DetalheCR_RCE cr_CE in _CR_CE)
                    {
                        BEGruposEntidades_CRs_RCE cr_ce_plafond = dsGruposEntidades_CRs_RCE.getOneGruposEntidades_CRs_RCE(crInfo.ID, cr_CE.RCE);
                        if (cr_ce_plafond != null)
                        {
                            decimal totalJaCabimentado_CR_RCE = 0;
                            if (trans == null) totalJaCabimentado_CR_RCE = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorCR_RCE(ano, cr_CE.CR, cr_CE.RCE); else totalJaCabimentado_CR_RCE = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorCR_RCE(ano, cr_CE.CR, cr_CE.RCE, trans);
                            if (cr_ce_plafond.PlafondCabimentos < totalJaCabimentado_CR_RCE + cr_CE.Total)
                            {
                                mensagemErro = "Plafond de cabimentos para o Classificador Económico " + cr_CE.RCE + " do C.Resp. " + cr_CE.CR + ": " + string.Format("{0:C2}", cr_ce_plafond.PlafondCabimentos) + "; Total já cabimentado: " + string.Format("{0:C2}", totalJaCabimentado_CR_RCE) + "; Valor do cabimento corrente: " + string.Format("{0:C2}", cr_CE.Total) + "; ";
                                estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                                return false;
                            }
                        }
                    }
                    //Dimensões - comparar todas as dimensões do PD e somar dos que tenham o mesmo CR
                    DSGruposEntidades_CRs_Dimensoes dsGruposEntidades_CRs_Dimensoes = new DSGruposEntidades_CRs_Dimensoes();
                    List<DetalheCR_Dimensoes> _CR_Subcentro = new DSGruposEntidade().getCRs_Dimensoes_AgregadosPDSP(LinhasPDSP, crInfo.CR); //Dados para verificação do plafond para os CR_Dimensoes contidos no processo do CR para validar plafond para todos os SC sem CR definido
                    foreach (DetalheCR_Dimensoes cr_SC in _CR_Subcentro)
                    {
                        // Subcentres with their own plafond row are checked against it. Those
                        // without one share whatever is left of the centre's plafond.
                        BEGruposEntidades_CRs_Dimensoes cr_SC_plafond = dsGruposEntidades_CRs_Dimensoes.getOneGruposEntidades_CRs_Dimensoes(crInfo.ID, cr_SC.Subcentro);
                        decimal valorEmFalta = 0;
                        if (cr_SC_plafond == null)
                        {
                            decimal totalJaCabimentado_CR_SC = 0;
                            if (trans == null) totalJaCabimentado_CR_SC = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorDimensoesSemPlafondDefinido(ano, cr_SC.CR, cr_SC.Subcentro); else totalJaCabimentado_CR_SC = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorDimensoesSemPlafondDefinido(ano, cr_SC.CR, cr_SC.Subcentro, trans);
                            decimal totalCabimentaveisFichaCR = dsGruposEntidades_CRs_Dimensoes.getListGruposEntidades_CRs_Dimensoes(crInfo.ID).Sum(p => p.PlafondCabimentos);
                            // The shared remainder is the centre plafond minus all subcentre
                            // plafonds defined for it. Example: centre 50 000 with defined
                            // subcentre plafonds of 30 000 leaves 20 000. With 15 000 already
                            // committed on subcentres lacking a plafond and 6 000 now, 20 000 < 21
                            // 000 fails, and valorEmFalta is 1 000.
                            decimal valorRestanteCabimentavel = crInfo.ValidaPlafondCabimento_Valor - totalCabimentaveisFichaCR;

                            if (valorRestanteCabimentavel < totalJaCabimentado_CR_SC + cr_SC.Total)
                            {
                                valorEmFalta = totalJaCabimentado_CR_SC + cr_SC.Total - valorRestanteCabimentavel;
                                mensagemErro = "Plafond de cabimentos para todos os Subcentros sem plafond atribuído do C.Resp. " + cr_SC.CR + ": " + string.Format("{0:C2}", valorRestanteCabimentavel) + "; Total já cabimentado: " + string.Format("{0:C2}", totalJaCabimentado_CR_SC) + "; Valor do cabimento corrente (Subcentro " + cr_SC.Subcentro + "): " + string.Format("{0:C2}", cr_SC.Total) + "; Valor em falta: " + valorEmFalta.ToString("C2") + "; ";
                                estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                                return false;
                            }
                        }
                        else
                        {
                            decimal totalJaCabimentado_CR_SC = 0;
                            if (trans == null) totalJaCabimentado_CR_SC = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorDimensoes(ano, cr_SC.CR, cr_SC.Subcentro); else totalJaCabimentado_CR_SC = dsGruposEntidades_CentrosResponsabilidade.GetTotalCabimentadoPorDimensoes(ano, cr_SC.CR, cr_SC.Subcentro, trans);
                            // Example for a subcentre with its own plafond: plafond 5 000, 4 500
                            // already committed and 800 now gives 5 000 < 5 300, so valorEmFalta
                            // is 300.
                            if (cr_SC_plafond.PlafondCabimentos < totalJaCabimentado_CR_SC + cr_SC.Total)
                            {
                                valorEmFalta = totalJaCabimentado_CR_SC + cr_SC.Total - cr_SC_plafond.PlafondCabimentos;
                                mensagemErro = "Plafond de cabimentos para o Subcentro " + cr_SC.Subcentro + " do C.Resp. " + cr_SC.CR + ": " + string.Format("{0:C2}", cr_SC_plafond.PlafondCabimentos) + "; Total já cabimentado: " + string.Format("{0:C2}", totalJaCabimentado_CR_SC) + "; Valor do cabimento corrente: " + string.Format("{0:C2}", cr_SC.Total) + "; Valor em falta: " + valorEmFalta.ToString("C2") + "; ";
                                estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                                return false;
                            }
                        }
                    }

                    //validar cabimentos numa dimensão
                    string mensagemProjeto = "";
                    decimal valorCab;//valor a cabimentar
                    // This pass runs over the whole cross-centre aggregate, so it is repeated for
                    // every centre that reaches this point.
                    foreach (DetalheCR_Dimensoes_ComCP crAgregado in _CRs_Dimensoes_ComCP_AGREGADO)
                    {
                        DSDimensao dsDim = new DSDimensao();
                        valorCab = 0;
                        bool lancamentoValido = dsDim.LancamentoValidoParaDimensao(ano, crAgregado.CR, crAgregado.Subcentro, crAgregado.CP, valorCab, out mensagemProjeto);
                        // A failed dimension check sends the request back as CORRIGIDO with the
                        // check's own message after a fixed prefix.
                        if (!lancamentoValido)
                        {
                            mensagemErro = "Saldo insuficiente nas Dimensões: " + mensagemProjeto;
                            estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                            return false;
                        }
                    }
                }

                //Plafond para os Agregados de Visualização
                List<DetalheGrupo> Grupos = new DSGruposEntidade().getGruposAgregados(_CRs);
                for (int index = 0; index < Grupos.Count; index++)
                {
                    BEGruposEntidade gr = new DSGruposEntidade().getOneGruposEntidades(Grupos[index].idGrupo);
                    Grupos[index].NomeGrupo = gr.NomeGrupo;
                    Grupos[index].ValidaPlafondCabimento = gr.PlafondCabimentosAtivo;
                    Grupos[index].ValidaPlafondCabimento_Automatico = gr.Cabimentos_ValidacaoAutomatica;
                    Grupos[index].ValidaPlafondCabimento_Valor = gr.PlafondCabimentos;
                    // Same manual-review rule at group level: active but not automatic sets
                    // SUBMETIDO_UOEISERV and, in full mode, returns true without the group amount
                    // checks.
                    if (Grupos[index].ValidaPlafondCabimento == true && Grupos[index].ValidaPlafondCabimento_Automatico == false)
                    {
                        estadoDestinoPDSP = Globals.EstadosPedidosDespesa.SUBMETIDO_UOEISERV;
                        if (!apenasValidacaoPlafonds)
                        {
                            return true;
                        }
                    }
                }
                //Validar plafond para os agregados de Visualização
                foreach (DetalheGrupo grp in Grupos)
                {
                    if (!(grp.ValidaPlafondCabimento == true && grp.ValidaPlafondCabimento_Automatico == true) && !(grp.ValidaPlafondCabimento == true && apenasValidacaoPlafonds == true))
                        continue;

                    DSGruposEntidade dsGruposEntidade = new DSGruposEntidade();
                    decimal TotalJaCabimentadoPorGrupo = 0;
                    if (trans == null) TotalJaCabimentadoPorGrupo = dsGruposEntidade.GetTotalCabimentadoPorGrupo(ano, grp.idGrupo); else TotalJaCabimentadoPorGrupo = dsGruposEntidade.GetTotalCabimentadoPorGrupo(ano, grp.idGrupo, trans);
                    // Group totals are compared the same strict way. This message formats with N2
                    // rather than C2, so it shows no currency symbol.
                    if (grp.ValidaPlafondCabimento_Valor < TotalJaCabimentadoPorGrupo + grp.Total)
                    {
                        mensagemErro = "Plafond cabimentos para o Grupo " + grp.NomeGrupo + ": " + string.Format("{0:N2}", grp.ValidaPlafondCabimento_Valor) + "; Total já cabimentado: " + string.Format("{0:N2}", TotalJaCabimentadoPorGrupo) + "; Valor do cabimento corrente: " + string.Format("{0:N2}", grp.Total) + "; ";
                        estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                        return false;
                    }
                    //plafonds económicos por Grupo
                    DSGruposEntidades_RCE dsGruposEntidades_RCE = new DSGruposEntidades_RCE();
                    // Totals per economic classifier are aggregated across the lines of all
                    // centres in this group.
                    List<DetalheGrupo_RCE> _Grupo_CE = new DSGruposEntidade().getGruposAgregadosRCE(LinhasPDSP, _CRs, grp.idGrupo); //Dados para verificação do plafond económico
                    foreach (DetalheGrupo_RCE cr_CE in _Grupo_CE)
                    {
                        BEGruposEntidades_RCE g_ce_plafond = dsGruposEntidades_RCE.getOneGruposEntidades_RCE(grp.idGrupo, cr_CE.RCE);
                        if (g_ce_plafond == null)
                        {
                            continue;//não existe plafond para o Classificador Económico, por isso não valida
                        }
                        else
                        {
                            decimal totalJaCabimentado_Grupo_RCE = 0;
                            if (trans == null) totalJaCabimentado_Grupo_RCE = dsGruposEntidade.GetTotalCabimentadoPorGrupoRCE(ano, grp.idGrupo, cr_CE.RCE); else totalJaCabimentado_Grupo_RCE = dsGruposEntidade.GetTotalCabimentadoPorGrupoRCE(ano, grp.idGrupo, cr_CE.RCE, trans);
                            if (g_ce_plafond.PlafondCabimentos < totalJaCabimentado_Grupo_RCE + cr_CE.Total)
                            {
                                mensagemErro = "Plafond de cabimentos para o Classificador Económico " + cr_CE.RCE + " do Grupo " + grp.NomeGrupo + ": " + string.Format("{0:C2}", g_ce_plafond.PlafondCabimentos) + "; Total já cabimentado: " + string.Format("{0:C2}", totalJaCabimentado_Grupo_RCE) + "; Valor do cabimento corrente: " + string.Format("{0:C2}", cr_CE.Total) + "; ";
                                estadoDestinoPDSP = Globals.EstadosPedidosDespesa.CORRIGIDO;
                                return false;
                            }
                        }
                    }
                }
                // Reached only when every applicable check passed, or, in plafond-only mode, after
                // all of them ran without failure.
                estadoDestinoPDSP = Globals.EstadosPedidosDespesa.SUBMETIDO_DFP;
                return true;
            }
        }

        /// <summary>
        /// Verifica se a aquisição do valor para o CPV, pelo Fornecedor indicado, está dentro do plafond legal adjudicado
        /// </summary>
        /// <param name="idPedidoDespesaANaoConsiderar">Se for superior a zero significa que está a proceder a uma edição de um PDSP e valor a não considerar (ou seja, o OLD)</param>
        public bool ValidaValorACabimentarParaFornecedorCPV(short ano, string NIFFornecedor, string NomeFornecedor, string CPV, decimal valor, int idPedidoDespesaANaoConsiderar, out string mensagemErro, DbTransaction trans)
        {
            mensagemErro = "";
            decimal valorLimite = 0;
            decimal totalProcessadoGIAF = 0;
            decimal totalPorProcessarGV = 0;

            // The procedure returns the legal limit and the amounts already adjudicated for this
            // supplier NIF and CPV in the year, leaving out idPedidoDespesaANaoConsiderar. The
            // using block disposes the reader on every return path.
            using (IDataReader myReader = gestaoVerbasDB.ExecuteReader(trans, "verbas.SSSP_GetValoresAdjudicados_FornecedorCPV", ano, NIFFornecedor, CPV, idPedidoDespesaANaoConsiderar))
            {
                // No row means no limit is recorded, so the amount is accepted.
                if (myReader.Read())
                {
                    valorLimite = myReader.GetDecimal(myReader.GetOrdinal("ValorLimite"));
                    totalProcessadoGIAF = myReader.GetDecimal(myReader.GetOrdinal("TotalProcessadoGIAF"));
                    totalPorProcessarGV = myReader.GetDecimal(myReader.GetOrdinal("TotalPorProcessarGV"));
                    // Example: limit 20 000, 12 000 processed in GIAF, 5 000 pending here and 4
                    // 000 now gives 20 000 < 21 000, which fails. A sum equal to the limit passes.
                    if (valorLimite < totalPorProcessarGV + totalProcessadoGIAF + valor)
                    {
                        mensagemErro = "O valor adjudicado no CPV " + CPV
                                     + " já ultrapassou o limite legal para o Fornecedor " + NomeFornecedor
                                     + " (Limite: " + valorLimite.ToString("C2")
                                     + "; Valor já adjudicado: " + (totalProcessadoGIAF + totalPorProcessarGV).ToString("C2")
                                     + "; Valor em lançamento: " + valor.ToString("C2") + ").";
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Executa a SP para inserir um registo novo na tabela Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        /// <param name="idPD">Int - id do Pedidos de Despesa criado.</param>
        /// <param name="p">BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</param>
        /// <param name="trans">DbTransaction - transação.</param>
        public void insertPedidosDespesa(out int idPD, BEPedidosDespesa p, DbTransaction trans)
        {
            idPD = 0;
            // Unlike insertPedidosDespesa(p), this builds the command with named parameters, adds
            // AnoCABOriginal and IDCABOriginal, and runs on the caller's transaction.
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_PedidosDespesa");
            gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, p.Ano);
            gestaoVerbasDB.AddInParameter(cmd, "@NumeroRequisicao", DbType.String, p.NumeroRequisicao);
            gestaoVerbasDB.AddInParameter(cmd, "@Data", DbType.Date, p.Data);
            gestaoVerbasDB.AddInParameter(cmd, "@Estado", DbType.String, p.Estado);
            gestaoVerbasDB.AddInParameter(cmd, "@DataEstado", DbType.DateTime, p.DataEstado);
            gestaoVerbasDB.AddInParameter(cmd, "@ValorTotal", DbType.Decimal, p.ValorTotal);
            gestaoVerbasDB.AddInParameter(cmd, "@ProcedimentoCodigo", DbType.String, p.ProcedimentoCodigo);
            gestaoVerbasDB.AddInParameter(cmd, "@ProcedimentoDescricao", DbType.String, p.ProcedimentoDescricao);
            gestaoVerbasDB.AddInParameter(cmd, "@TipoContractoCodigo", DbType.String, p.TipoContractoCodigo);
            gestaoVerbasDB.AddInParameter(cmd, "@TipoContractoDescricao", DbType.String, p.TipoContractoDescricao);
            gestaoVerbasDB.AddInParameter(cmd, "@Fundamento", DbType.String, p.Fundamento);
            gestaoVerbasDB.AddInParameter(cmd, "@Entidade", DbType.String, p.Entidade);
            gestaoVerbasDB.AddInParameter(cmd, "@ProcedimentoLegislacao", DbType.String, p.ProcedimentoLegislacao);
            gestaoVerbasDB.AddInParameter(cmd, "@OrigemPDSP", DbType.String, p.OrigemPDSP);
            gestaoVerbasDB.AddInParameter(cmd, "@EncerradoManualmente", DbType.Boolean, p.EncerradoManualmente);
            gestaoVerbasDB.AddInParameter(cmd, "@Centralizado", DbType.Boolean, p.Centralizado);
            gestaoVerbasDB.AddInParameter(cmd, "@EstadoPedidoCompromisso", DbType.String, p.EstadoPedidoCompromisso);
            gestaoVerbasDB.AddInParameter(cmd, "@DataPedidoCompromisso", DbType.DateTime, p.DataPedidoCompromisso);
            gestaoVerbasDB.AddInParameter(cmd, "@PedidoCompromissoPor", DbType.String, p.PedidoCompromissoPor);
            gestaoVerbasDB.AddInParameter(cmd, "@PedidoCompromissoValor", DbType.Decimal, p.PedidoCompromissoValor);
            gestaoVerbasDB.AddInParameter(cmd, "@LocalEntrega", DbType.String, p.LocalEntrega);
            gestaoVerbasDB.AddInParameter(cmd, "@ContatoBensServicos", DbType.String, p.ContatoBensServicos);
            gestaoVerbasDB.AddInParameter(cmd, "@AnoCABOriginal", DbType.Int32, p.AnoCABOriginal);
            gestaoVerbasDB.AddInParameter(cmd, "@IDCABOriginal", DbType.Int32, p.IDCABOriginal);
            // @ID is declared as an output parameter only, so no id is sent as input; the
            // procedure fills it.
            gestaoVerbasDB.AddOutParameter(cmd, "@ID", DbType.Int32, p.ID); //outparameter
            gestaoVerbasDB.ExecuteNonQuery(cmd, trans);
            // Reading the parameter after execution yields the generated id. A DBNull value here
            // would make the int cast throw.
            idPD = (int)gestaoVerbasDB.GetParameterValue(cmd, "@ID");
        }

        /// <summary>
        /// Execução todas as queries nedessárias para atualizar um pedido de despesa com base na apagagem do que existia
        /// e inserção de tudo recebido no objeto de entrada.
        /// </summary>
        public bool saveUpdatePedidoDespesa(BEPedidosDespesa pd, List<BEFornecedor> lstFornecedores, List<BEPedidosDespesaLinha> lstLinhasPD, string Login)
        {
            // Replaces an existing request in one transaction: update the header, delete and
            // reinsert suppliers, delete the old lines, validate balances and adjudication, insert
            // the new lines, then write a history row. Validation runs after the old rows are
            // deleted, so any failure also rolls back those deletions.
            bool retVal = false;

            // Criar connection para ser usada pela transação
            DbConnection con = gestaoVerbasDB.CreateConnection();
            con.Open();

            // Começar transação
            DbTransaction trans = con.BeginTransaction();

            try
            {
                //update do pedido de despesa
                updatePedidosDespesa(pd, trans);

                //delete dos fornecedores

                foreach (BEPedidosDespesaFornecedor pdf in new DSPedidosDespesaFornecedor().getListPedidosDespesaFornecedor(pd.Ano, pd.ID))
                {
                    // Each existing supplier is deleted individually, keyed by year, request,
                    // supplier code and NIF.
                    new DSPedidosDespesaFornecedor().deletePedidosDespesaFornecedor(pdf.Ano, pdf.IDPedidoDespesa, pdf.FornecedorCodigoFornecedor, pdf.NIFFornecedor, trans);
                }

                //insert dos fornecedores
                int n = 0;
                foreach (BEFornecedor f in lstFornecedores)
                {
                    // Ordem restarts at 1 and follows lstFornecedores order, exactly as on
                    // creation.
                    n = n + 1;
                    BEPedidosDespesaFornecedor pdf = new BEPedidosDespesaFornecedor();
                    pdf.Ano = pd.Ano;
                    pdf.IDPedidoDespesa = pd.ID;
                    pdf.FornecedorCodigoFornecedor = f.CODIGO;
                    pdf.NIFFornecedor = f.NIF;
                    pdf.FornecedorMorada = f.MORADA;
                    pdf.FornecedorNome = f.NOME;
                    pdf.FornecedorLocalidade = f.LOCALIDADE;
                    pdf.FornecedorCodigoPostal = f.CODIGOPOSTAL;
                    pdf.FornecedorPais = f.PAISMORADADESCRICAO;
                    pdf.FornecedorTelefone = f.TELEFONE;
                    pdf.FornecedorFax = f.FAX;
                    pdf.FornecedorEMail = f.EMAIL;
                    pdf.FornecedorHttp = f.URL;
                    pdf.FornecedorAreaGeografica = f.REGIAOIVA;
                    pdf.Ordem = n;
                    new DSPedidosDespesaFornecedor().insertPedidosDespesaFornecedor(pdf, trans);
                }

                //apagar as linhas do pedido de despesa
                foreach (BEPedidosDespesaLinha pdl in new DSPedidosDespesaLinha().getListPedidoDespesaLinha(pd.ID, pd.Ano))
                {
                    // Old lines are deleted by their own id. The new lines get fresh ids when
                    // inserted, so line ids change on every update.
                    new DSPedidosDespesaLinha().deletePedidosDespesaLinha(pdl.ID, trans);
                }

                //validar ISOLADAMENTE TODAS AS DIMENSÕES: o cabimento no CR ;SC ;CP pode estar certo, mas pode não haver saldo de verbas para efetuar o cabimento
                DSDimensao dsDim = new DSDimensao();
                string msgDim = "";
                string msgDims = "";
                foreach (var linhaNaPDSP in from p in lstLinhasPD
                                            group p.Total by new { p.CentroResponsabilidade, p.Subcentro, p.ContaProjeto, p.SubcentroDescricao } into g
                                            select new { DIM = g.Key, Valor = g.Sum() })
                {
                    decimal valorCabimento = linhaNaPDSP.Valor;
                    // Same grouping and per-dimension balance check as on creation, run on the
                    // open transaction.
                    bool lancamentoValidoParaDimensao = dsDim.LancamentoValidoParaDimensao(pd.Ano, linhaNaPDSP.DIM.CentroResponsabilidade, linhaNaPDSP.DIM.Subcentro, linhaNaPDSP.DIM.ContaProjeto, valorCabimento, linhaNaPDSP.DIM.SubcentroDescricao, out msgDim, trans);
                    if (!lancamentoValidoParaDimensao)
                    {
                        msgDims += msgDim;
                    }
                }
                if (msgDims != "") msgDims = "O lançamento não é válido para as dimensões indicadas." + msgDims;

                //Verificar os saldos das Rubricas de Entidade Financiadora
                string msgRefProjAcompanhadoPorEntidadeFinanciadora = "";
                foreach (var linhaNaPDSPRubEntFin in from p in lstLinhasPD
                                                     where !String.IsNullOrEmpty(p.RubricaEntidadeFinanciadora)
                                                     group p.Total by new { p.CentroResponsabilidade, p.Subcentro, p.ContaProjeto, p.RubricaEntidadeFinanciadora, p.DescricaoRubricaEntidadeFinanciadora } into g
                                                     select new { DIM_AND_REF = g.Key, Valor = g.Sum() })
                {
                    // Same rubric rule as on creation: "-999999" is skipped, and any other rubric
                    // must parse as an Int32.
                    if (linhaNaPDSPRubEntFin.DIM_AND_REF.RubricaEntidadeFinanciadora != "-999999")
                    {
                        decimal valorCabimento = linhaNaPDSPRubEntFin.Valor;
                        DSRubricaEntidadeFinanciadora dsRubFinOrc = new DSRubricaEntidadeFinanciadora();
                        BEValidacaoSaldosRubricaEntidadeFinanciadora bevRubFin = dsRubFinOrc.getValoresSaldoOrcamentalRubricaEntidadeFinanciadora(linhaNaPDSPRubEntFin.DIM_AND_REF.CentroResponsabilidade, linhaNaPDSPRubEntFin.DIM_AND_REF.Subcentro, linhaNaPDSPRubEntFin.DIM_AND_REF.ContaProjeto, Int32.Parse(linhaNaPDSPRubEntFin.DIM_AND_REF.RubricaEntidadeFinanciadora), trans);
                        decimal bevSaldoOrcamental = bevRubFin.ValorOrcamentado - bevRubFin.ValorGastoVerbas2011 - bevRubFin.ValorGasto;
                        if (bevSaldoOrcamental < valorCabimento)
                        {
                            msgRefProjAcompanhadoPorEntidadeFinanciadora += "<br/> - " + linhaNaPDSPRubEntFin.DIM_AND_REF.CentroResponsabilidade + "." + linhaNaPDSPRubEntFin.DIM_AND_REF.Subcentro + "." + linhaNaPDSPRubEntFin.DIM_AND_REF.ContaProjeto
                                                                            + " (" + linhaNaPDSPRubEntFin.DIM_AND_REF.DescricaoRubricaEntidadeFinanciadora + ")";
                        }
                    }
                }
                if (msgRefProjAcompanhadoPorEntidadeFinanciadora != "") msgRefProjAcompanhadoPorEntidadeFinanciadora = "Não existe saldo orçamental disponível para as Rubricas de Entidade Financiadora dos seguintes projetos: " + msgRefProjAcompanhadoPorEntidadeFinanciadora;

                // Same message combination as on creation: both failures are joined, otherwise
                // whichever one failed is thrown alone.
                if (msgDims != "" && msgRefProjAcompanhadoPorEntidadeFinanciadora != "")
                {
                    throw new GestaoVerbasException(msgDims+"<br/><br/>"+msgRefProjAcompanhadoPorEntidadeFinanciadora);
                }
                else
                {
                    if (msgDims != "")
                    {
                        throw new GestaoVerbasException(msgDims);
                    }
                    else
                    {
                        if (msgRefProjAcompanhadoPorEntidadeFinanciadora != "")
                        {
                            throw new GestaoVerbasException(msgRefProjAcompanhadoPorEntidadeFinanciadora);
                        }
                    }
                }


                //Validar Plafond de Adjudicação
                var valorPorCPV = from p in lstLinhasPD
                                  group p.PrecoLiquido by new { p.CPV } into g
                                  select new { CPV = g.Key.CPV, Valor = g.Sum() };

                string plafondAdjudicacaoMsg = "";
                bool plafondValido = false;
                foreach (var valorCabimentoPorCPV in valorPorCPV)
                {
                    foreach (BEFornecedor forn in lstFornecedores)
                    {
                        // pd.ID leaves this request's own previously adjudicated amounts out of
                        // the totals, so the new amounts are not added on top of the old ones.
                        plafondValido = ValidaValorACabimentarParaFornecedorCPV(pd.Ano, forn.NIF, forn.NOME, valorCabimentoPorCPV.CPV, valorCabimentoPorCPV.Valor, pd.ID, out plafondAdjudicacaoMsg, trans);
                        if (!plafondValido) throw new GestaoVerbasException(plafondAdjudicacaoMsg);
                    }
                }


                //criar as linhas do pedido de despesa
                foreach (BEPedidosDespesaLinha pdl in lstLinhasPD)
                {
                    pdl.IDPedidoDespesa = pd.ID;
                    // The generated line id is written back into the caller's line object.
                    pdl.ID = new DSPedidosDespesaLinha().insertPedidosDespesaLinha(pdl, trans);
                }

                //criar registo no TB_PedidosDespesaHistorico
                string estadoMotivo = GetMotivoEstadoPDSP(pd.Estado, false, "");
                BEPedidosDespesaHistorico psh = new BEPedidosDespesaHistorico();
                psh.ID = 0; //autoincremento
                psh.Ano = pd.Ano;
                psh.IDPedidoDespesa = pd.ID;
                psh.TipoDocumento = "CAB";
                psh.IDDocumento = pd.ID;
                psh.Estado = pd.Estado;
                psh.MotivoEstado = estadoMotivo;
                psh.Data = DateTime.Now;
                psh.Login = Login;
                new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(psh, trans);

                // Se chegou a este ponto significa que o PD e todas as linhas foram atualizadas
                //por isso já se pode fazer commit da transação
                trans.Commit();
                retVal = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // A GestaoVerbasException, matched by type name, is rethrown unchanged. Anything
                // else is wrapped with an update-specific prefix.
                if (ex.GetType().Name == "GestaoVerbasException")
                {
                    throw ex;
                }
                else
                {
                    throw new Exception("Erro ao atualizar o Pedido de Cabimento.\n" + ex.Message);
                }
            }
            finally
            {
                con.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Atualiza os dados do cabeçalho de um Pedido de Despesa
        /// </summary>
        /// <param name="p">BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</param>
        /// <param name="trans">DbTransaction - transação.</param>
        public void updatePedidosDespesa(BEPedidosDespesa p, DbTransaction trans)
        {
            // Transactional twin of updatePedidosDespesa(p). Both must keep the same positional
            // order of values.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa"
                , p.Ano
                , p.ID
                , p.NumeroRequisicao
                , p.Data
                , p.Estado
                , p.DataEstado
                , p.ValorTotal
                , p.ProcedimentoCodigo
                , p.ProcedimentoDescricao
                , p.TipoContractoCodigo
                , p.TipoContractoDescricao
                , p.Fundamento
                , p.Entidade
                , p.ProcedimentoLegislacao
                , p.OrigemPDSP
                , p.EncerradoManualmente
                , p.Centralizado
                , p.EstadoPedidoCompromisso
                , p.DataPedidoCompromisso
                , p.PedidoCompromissoPor
                , p.PedidoCompromissoValor
                , p.LocalEntrega
                , p.ContatoBensServicos);
        }

        /// <summary>
        /// Executa uma query para atualizar os dados relativos ao compromisso na tabela Pedidos de Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        /// <param name="p">BEPedidosDespesa - representa um registo de Pedidos de Despesa (TB_PedidosDespesa).</param>
        public void updatePedidosDespesaDadosCompromisso(BEPedidosDespesa p, DbTransaction trans)
        {
            // Writes only the four compromise fields of the row identified by Ano and ID; every
            // other header field stays as it was.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesaDadosCompromisso"
                , p.Ano
                , p.ID
                , p.EstadoPedidoCompromisso
                , p.DataPedidoCompromisso
                , p.PedidoCompromissoPor
                , p.PedidoCompromissoValor);
        }

        public void insertPedidoNotaEncomenda(short ano, int idPDSP, string login, string notaPNE, bool isTerceiro, DbTransaction trans)
        {
            // cpText is the "CAB.<ano>.<id>" label used in every message of this method.
            string cpText = "CAB." + ano.ToString() + "." + idPDSP.ToString();
            // Third-party requests are rejected before anything is read from the database.
            if (isTerceiro) throw new GestaoVerbasException("Não foi lançado o Pedido de Notas de Encomenda para o " + cpText + " pois trata-se de um cabimento a terceiros. Por favor crie o PNE na Gestão de Verbas indicando o email para envio da Nota de Encomenda.");

            DSPedidosDespesaLinha dsLins = new DSPedidosDespesaLinha();
            List<BEPedidosDespesaLinha> linhasPDSP = dsLins.getListPedidoDespesaLinha(idPDSP, ano);
            // Requests on project dimensions are rejected as well. isPDSPProjeto checks each
            // distinct CR.Subcentro of the lines.
            bool isProjeto = isPDSPProjeto(linhasPDSP);
            if (isProjeto) throw new GestaoVerbasException("Não foi lançado o Pedido de Notas de Encomenda para o " + cpText + " pois trata-se de um cabimento relativo a projetos. Por favor crie o PNE na Gestão de Verbas indicando a informação a usar nos carimbos.");

            BEPedidosDespesa pdsp = new BEPedidosDespesa();
            pdsp = getOnePedidosDespesa(idPDSP, ano);
            // Only AUTORIZADO_DFP allows the order-note request. Any other state is turned into
            // its description for the message, which requires pdsp.Estado to be a valid enum name.
            if (pdsp.Estado != Globals.EstadosPedidosDespesa.AUTORIZADO_DFP.ToString())
            {
                Globals.EstadosPedidosDespesa estadoPDSP = (Globals.EstadosPedidosDespesa)Enum.Parse(typeof(Globals.EstadosPedidosDespesa), pdsp.Estado);
                string estadoDescr = estadoPDSP.GetStringDescriptionValue();
                throw new GestaoVerbasException("O estado do Cabimento " + cpText + " (" + estadoDescr + ") não permite a criação do Pedido de Nota de Encomenda.");
            }

            //se já foi tratado noutro momento, deve ser ignorado. Por isso:
            if (pdsp.EstadoPedidoCompromisso != null && pdsp.EstadoPedidoCompromisso != Globals.EstadosPedidoCompromisso.NAO_LANCADO.ToString())
            {
                //para para não fazer nada
                return;
            }

            // Reached only when the compromise state is null or NAO_LANCADO; any other value made
            // the method return above without changes. The compromise is set to PENDENTE for the
            // request's full ValorTotal.
            pdsp.EstadoPedidoCompromisso = Globals.EstadosPedidoCompromisso.PENDENTE.ToString();
            pdsp.DataPedidoCompromisso = DateTime.Now;
            pdsp.PedidoCompromissoPor = login;
            pdsp.PedidoCompromissoValor = pdsp.ValorTotal;
            updatePedidosDespesaDadosCompromisso(pdsp, trans);

            // The note is stored through its own procedure on the same transaction.
            updatePedidosDespesa_NotaPNE(pdsp.Ano, pdsp.ID, notaPNE, trans);

            //criar registo no TB_PedidosDespesaHistorico
            BEPedidosDespesaHistorico psh = new BEPedidosDespesaHistorico();
            psh.ID = 0; //autoincremento
            psh.Ano = pdsp.Ano;
            psh.IDPedidoDespesa = pdsp.ID;
            psh.TipoDocumento = "CAB";
            psh.IDDocumento = pdsp.ID;
            // The history state comes from EstadosPedidoDespesaHistorico, not from the request
            // states.
            psh.Estado = Globals.EstadosPedidoDespesaHistorico.PNE_EMITIDO.ToString();
            psh.MotivoEstado = "Emitido o Pedido de Nota de Encomenda";
            psh.Data = DateTime.Now;
            psh.Login = login;
            new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(psh, trans);
        }

        public bool pedidoNotaEncomendaNaoLancadoACD(short ano, int idPDSP, bool isTerceiro, out string motivo)
        {
            string cpText = "CAB." + ano.ToString() + "." + idPDSP.ToString();
            motivo = "";
            BEPedidosDespesa pdsp = getOnePedidosDespesa(idPDSP, ano);
            // Returns true with a reason when the order-note request has not been launched
            // (compromise state empty or NAO_LANCADO). The reason is chosen in this order: third
            // party, project, generic. It returns false with an empty motivo once the request is
            // launched. Unlike insertPedidoNotaEncomenda, an empty string also counts as not
            // launched here.
            if (String.IsNullOrEmpty(pdsp.EstadoPedidoCompromisso) || pdsp.EstadoPedidoCompromisso == Globals.EstadosPedidoCompromisso.NAO_LANCADO.ToString())
            {
                if (isTerceiro)
                {
                    motivo = "O " + cpText + " trata-se de um cabimento a terceiros. Por favor crie o PNE na Gestão de Verbas indicando o email para envio da Nota de Encomenda.";
                    return true;
                }
                else
                {
                    DSPedidosDespesaLinha dsLins = new DSPedidosDespesaLinha();
                    List<BEPedidosDespesaLinha> linhasPDSP = dsLins.getListPedidoDespesaLinha(idPDSP, ano);
                    // Lines are read only for non-third-party requests, and only to decide between
                    // the project text and the generic text.
                    bool isProjeto = isPDSPProjeto(linhasPDSP);
                    if (isProjeto)
                    {
                        motivo = "O " + cpText + " trata-se de um cabimento relativo a projetos. Por favor crie o PNE na Gestão de Verbas indicando a informação a usar nos carimbos.";
                        return true;
                    }
                    else
                    {
                        motivo = "O PNE não se encontra lançado na Gestão de Verbas.";
                        return true;
                    }
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Executa uma query para atualizar os dados relativos ao compromisso na tabela Pedidos de Pedidos de Despesa (TB_PedidosDespesa) e inserir um registo no histórico.
        /// </summary>
        public bool updatePedidosDespesa_EmitirPNE(BEPedidosDespesa pd, string Login, string NotaPNE)
        {
            // The caller must fill pd's compromise fields beforehand. This method writes them,
            // stores the note and adds a PNE_EMITIDO history row in one transaction, returning
            // true or throwing.
            bool retVal = false;

            // Criar connection para ser usada pela transação
            DbConnection con = gestaoVerbasDB.CreateConnection();
            con.Open();

            // Começar transação
            DbTransaction trans = con.BeginTransaction();

            try
            {
                // atualiza os dados do compromisso no registo do pedido
                updatePedidosDespesaDadosCompromisso(pd, trans);

                // armazena os dados da nota PNE
                updatePedidosDespesa_NotaPNE(pd.Ano, pd.ID, NotaPNE, trans);

                //criar registo no TB_PedidosDespesaHistorico
                BEPedidosDespesaHistorico psh = new BEPedidosDespesaHistorico();
                psh.ID = 0; //autoincremento
                psh.Ano = pd.Ano;
                psh.IDPedidoDespesa = pd.ID;
                psh.TipoDocumento = "CAB";
                psh.IDDocumento = pd.ID;
                psh.Estado = Globals.EstadosPedidoDespesaHistorico.PNE_EMITIDO.ToString();
                psh.MotivoEstado = "Emitido o Pedido de Nota de Encomenda";
                psh.Data = DateTime.Now;
                psh.Login = Login;
                new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(psh, trans);
                trans.Commit();
                retVal = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                con.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Apagar um PDSP e todas as suas dependências
        /// </summary>
        public bool deletePedidoDespesaComDependencias(short ano, int id)
        {
            bool retVal = false;

            // Criar connection para ser usada pela transação
            DbConnection con = gestaoVerbasDB.CreateConnection();
            con.Open();

            // Começar transação
            DbTransaction trans = con.BeginTransaction();

            try
            {
                // All four deletions share this transaction, so either the whole request
                // disappears or nothing does.
                deletePedidoDespesaComDependencias(ano, id, trans);
                trans.Commit();
                retVal = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                con.Close();
            }

            return retVal;
        }

        private void deletePedidoDespesaComDependencias(short ano, int id, DbTransaction trans)
        {
            // Dependent rows go first (suppliers, lines, history) and the header row last, all on
            // the caller's transaction. EncerraManualmentePDSPAplicacoesExternas calls this
            // overload with its own transaction.
            new DSPedidosDespesaFornecedor().deletePedidosDespesaFornecedorByIDPedidoDespesa(ano, id, trans);
            new DSPedidosDespesaLinha().deletePedidosDespesaLinhaByIDPedidoDespesa(ano, id, trans);
            new DSPedidosDespesaHistorico().deletePedidosDespesaHistoricoByIDPedidoDespesa(ano, id, trans);
            deletePedidosDespesa(id, ano, trans);
        }


        /// <summary>
        /// Executa uma query para apagar um registo na tabela Pedidos de Despesa (TB_PedidosDespesa).
        /// </summary>
        public void deletePedidosDespesa(int Id, short Ano, DbTransaction trans)
        {
            // The procedure receives Ano before Id, although this method takes Id first.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesa", Ano, Id);
        }

        public List<BEPedidosDespesa> getListPedidosDespesa_ByEstadoPedidoCompromisso_Fornecedor(short ano, string EstadoPedidoCompromisso, string CodFornecedor)
        {
            // ExecuteSprocAccessor maps each returned row to a BEPedidosDespesa by column name; an
            // empty result gives an empty list.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSP_TB_PedidosDespesa_ByEstadoPedidoCompromisso_Fornecedor", ano, EstadoPedidoCompromisso, CodFornecedor).ToList();
        }


        /// <summary>
        /// Função executada a partir do Cabimento para determinar os valores da Linha a partir do Tipo de Despesa 
        /// e da Área Geográfica do Fornecedor.
        /// </summary>
        public bool getValoresLinhaPDSP(decimal valorTotal, string tipoDespesa, string regiaoIVA, out decimal taxaIVA, out decimal valorIVA, out decimal valorLiquido, out string mensagemErro)
        {
            taxaIVA = 0;
            valorIVA = 0;
            valorLiquido = 0;
            // The IVA type is derived from the expense type. The rate is then looked up for that
            // type, the supplier's IVA region and today's date.
            string tipoIVA = new DSTipoDespesa().DaTipoIVADeTipoDespesa(tipoDespesa);
            mensagemErro = "";
            string _taxaIVA = new DSIVA().getIVAPorTipo(tipoIVA, regiaoIVA, DateTime.Now, ref mensagemErro);
            // The lookup signals failure by returning "0" together with a message. "0" with an
            // empty message is a genuine zero rate and falls through to the branch below.
            if (_taxaIVA == "0" && mensagemErro != "")
            {
                return false;
            }
            else
            {
                taxaIVA = decimal.Parse(_taxaIVA);
                if (taxaIVA == 0)
                {
                    valorIVA = 0;
                    valorLiquido = Utils.DALVOTRORound(valorTotal, 2);
                }
                else
                {
                    // Example: total 123 at a 23 rate gives net 123 / 1.23 = 100.00 and IVA 100 ×
                    // 0.23 = 23.00, each passed through Utils.DALVOTRORound with 2. The IVA is
                    // computed from the already-rounded net value.
                    valorLiquido = Utils.DALVOTRORound(valorTotal / (1 + taxaIVA / 100), 2);
                    valorIVA = Utils.DALVOTRORound(valorLiquido * (taxaIVA / 100), 2);
                }
                return true;
            }
        }

        public List<BEPedidosDespesa> getListPedidosDespesa_LinhasNE(short ano, int idNE)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSP_TB_PedidosDespesa_LinhasNE", ano, idNE).ToList();
        }

        /// <summary>
        /// Verifica se um PDSP permite a edição do seu conteúdo: linhas, centros de responsabilidade, etc.
        /// </summary>
        public static bool PDSPPermiteEdicao(BEPedidosDespesa be)
        {
            // A request is editable in EMITIDO, CORRIGIDO, DEVOLVIDO_DFP or DEVOLVIDO_UOEISERV.
            // The comparison is against exact enum name strings, and no database access is
            // involved.
            return (be.Estado == Globals.EstadosPedidosDespesa.EMITIDO.ToString()
                || be.Estado == Globals.EstadosPedidosDespesa.CORRIGIDO.ToString()
                || be.Estado == Globals.EstadosPedidosDespesa.DEVOLVIDO_DFP.ToString()
                || be.Estado == Globals.EstadosPedidosDespesa.DEVOLVIDO_UOEISERV.ToString());
        }


        /// <summary>
        /// Verifica se um PDSP deixa de poder alterar o Classificador no caso de já ter sido processado na DFP. Mensagem a utilizar para informar o utilizador bem como redefinir as permissões de edição do PDSP consoante o que está processado.
        /// </summary>
        public bool PDSPPermiteAlteracaoClassificadorEconomico(short ano, int id, out string mensagemErro)
        {
            mensagemErro = "";
            DSDespesa dsDesp = new DSDespesa();
            List<BEDespesa> listaDespPedido = dsDesp.getListDespesaByIDPedidoDespesa(ano, id);
            // A list whose first entry has Ano 0 is treated as having no expenses. Otherwise the
            // first expense in PROCESSADO, EM_PAGAMENTO, PAGO or RELACIONADO blocks the change,
            // and its DESP.ano.id is named in the message.
            if (listaDespPedido.Count > 0 && listaDespPedido[0].Ano != 0)
            {
                foreach (BEDespesa desp in listaDespPedido)
                {
                    if (desp.Estado == Globals.EstadosDespesa.PROCESSADO.ToString()
                        || desp.Estado == Globals.EstadosDespesa.EM_PAGAMENTO.ToString()
                        || desp.Estado == Globals.EstadosDespesa.PAGO.ToString()
                        || desp.Estado == Globals.EstadosDespesa.RELACIONADO.ToString())
                    {
                        mensagemErro = "O Pedido de Cabimento já tem despesas processadas (DESP." + desp.Ano.ToString() + "." + desp.ID.ToString() + ").";
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Verifica se um PDSP pode ser encerrado para aferir se o botão pode constar no ecrã da UOEI/SERV ou não
        /// </summary>
        public bool PDSPPermiteEncerramento(short ano, int id, Globals.EstadosPedidosDespesa estadoPDSP, out string mensagemErro, out string mensagemAviso)
        {
            mensagemErro = "";
            mensagemAviso = "";
            // The header is loaded only for its origin and requisition number. The state being
            // judged comes from the estadoPDSP argument, not from this header.
            BEPedidosDespesa pdsp = getOnePedidosDespesa(id, ano);
            if (estadoPDSP == Globals.EstadosPedidosDespesa.ENCERRADO)
            {
                mensagemErro = "O Pedido de Despesa já se encontra encerrado.";
                return false;
            }
            else
            {
                //Permite o encerramento com notas de encomenda emitidas, pois será responsabilidade do gestor assegurar que a despesa foi realizada através das notas
                //Permite o encerramento em estados diferentes de AUTORIZADO_UOEISERV se for de ACD, pois só são autorizados automaticamente pela DFP no momento da criação.
                if (isOrigemACD(pdsp.OrigemPDSP))
                {
                    // ACD-origin requests may also be closed from DEVOLVIDO_DFP,
                    // DEVOLVIDO_UOEISERV, EMITIDO and CORRIGIDO, on top of the three states
                    // allowed for other origins.
                    if (estadoPDSP !=  Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_ANULADA &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_EMITIDA &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.AUTORIZADO_DFP &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.DEVOLVIDO_DFP &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.DEVOLVIDO_UOEISERV &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.EMITIDO &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.CORRIGIDO) 
                    {
                        mensagemErro = "O Pedido de Despesa não se encontra ainda processado na DFP.";
                        return false;
                    }
                    // The warning is set before the expense checks, so it is still filled when a
                    // later check returns false.
                    mensagemAviso = "Acabou de ser encerrado um cabimento referente a Ajudas de Custo (" + pdsp.NumeroRequisicao + "). Pode o processo de ajudas ser tratado de acordo com o pretendido.";
                }
                else // origens diferentes de ACD
                {
                    // Other origins may be closed only from NOTA_ENCOMENDA_ANULADA,
                    // NOTA_ENCOMENDA_EMITIDA or AUTORIZADO_DFP.
                    if (estadoPDSP !=  Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_ANULADA &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_EMITIDA &&
                        estadoPDSP !=  Globals.EstadosPedidosDespesa.AUTORIZADO_DFP)
                    {
                        mensagemErro = "O Pedido de Despesa não se encontra ainda processado na DFP.";
                        return false;
                    }
                }
                DSDespesa dsDesp = new DSDespesa();
                List<BEDespesa> listaDespPedido = dsDesp.getListDespesaByIDPedidoDespesa(ano, id);
                // Same rule as above: a first entry with Ano 0 means no expenses. Every expense
                // must then be in one of the four processed states, or closure is refused naming
                // the first one that is not.
                if (listaDespPedido.Count > 0 && listaDespPedido[0].Ano != 0)
                {
                    foreach (BEDespesa desp in listaDespPedido)
                    {
                        if (desp.Estado != Globals.EstadosDespesa.PROCESSADO.ToString()
                        && desp.Estado != Globals.EstadosDespesa.EM_PAGAMENTO.ToString()
                        && desp.Estado != Globals.EstadosDespesa.PAGO.ToString()
                        && desp.Estado != Globals.EstadosDespesa.RELACIONADO.ToString())
                        {
                            mensagemErro = "O Pedido de Despesa ainda tem despesas por processar (DESP." + desp.Ano.ToString() + "." + desp.ID.ToString() + ").";
                            return false;
                        }
                        //verificar se o fornecedor das despesas em causa é de aquisições intracomunitárias
                        //se for, é preciso verificar a data de autorização e de pagamento da despesa, pois é 
                        //a Gestão de Verbas que autoriza os pagamentos de IVA nestes casos
                        BEFornecedor forn = new DSFornecedor().getListFornecedoresBE(desp.FornecedorNIF, 1).FirstOrDefault();
                        if (forn == null)
                        {
                            mensagemErro = "Não foi possível encontrar a informação do fornecedor " + desp.FornecedorNome + " (DESP." + desp.Ano.ToString() + "." + desp.ID.ToString() + ").";
                            return false;
                        }
                        // Suppliers in IVA region "E" additionally need every expense paid and a
                        // waiting period after payment.
                        if (forn.REGIAOIVA == "E")
                        {
                            if (desp.Estado == Globals.EstadosDespesa.PAGO.ToString())
                            {
                                //verificar se já passou o decêndio
                                DateTime dtPagamento = dsDesp.getDataPagamento(desp.Ano, desp.ID);
                                //é preciso deixar passar um mês para cobrir o dia 15 do mês seguinte ao pagamento
                                DateTime dtProxAcerto = dtPagamento.AddMonths(1);
                                // Closure is allowed from the 15th of the month after payment.
                                // Example: paid 20 March, so AddMonths gives 20 April and closure
                                // is allowed from 15 April 00:00. Paid 31 January, AddMonths
                                // clamps to the end of February, giving 15 February.
                                DateTime dtPermitido = new DateTime(dtProxAcerto.Year, dtProxAcerto.Month, 15);
                                if (DateTime.Now < dtPermitido) //não permitir
                                {
                                    mensagemErro = "O Pedido de Despesa é respeitante a compras intracomunitárias. Deve aguardar pelo pagamento, por parte da DFP, do IVA correspondente à DESP." + desp.Ano.ToString() + "." + desp.ID.ToString() + ").";
                                    return false;
                                }
                            }
                            else //despesa não paga implica não permitir o encerramento de PD (para efetivar movimento de entrada mensal)
                            {
                                mensagemErro = "O Pedido de Despesa é respeitante a compras intracomunitárias e ainda tem despesas por pagar (DESP." + desp.Ano.ToString() + "." + desp.ID.ToString() + ").";
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
        }

        public bool EncerraManualmentePDSPAplicacoesExternas(Globals.OrigemPDSP origemAppTipo, short ano, int idPedidoDespesa, string descricao, string Login, DbTransaction trans, out string mensagemErro)
        {
            mensagemErro = "";
            // A null header is reported through mensagemErro instead of throwing. Note the header
            // is read without the caller's transaction.
            BEPedidosDespesa pdsp = new DSPedidosDespesa().getOnePedidosDespesa(idPedidoDespesa, ano);
            if (pdsp == null)
            {
                mensagemErro = "Não foi possível encontrar a PDSP indicada.";
                return false;
            }
            else
            {
                // The stored state is parsed before the origin check, so a state that is not a
                // member name makes Enum.Parse throw even when the origin differs.
                Globals.EstadosPedidosDespesa estadoPDSP = (Globals.EstadosPedidosDespesa)Enum.Parse(typeof(Globals.EstadosPedidosDespesa), pdsp.Estado);
                // Only the application that created the request, matched by exact origin enum
                // name, may close it this way.
                if (pdsp.OrigemPDSP != origemAppTipo.ToString())
                {
                    Globals.OrigemPDSP origemPDSP = (Globals.OrigemPDSP)Enum.Parse(typeof(Globals.OrigemPDSP), pdsp.OrigemPDSP);
                    mensagemErro = "Não é possível alterar o estado do Cabimento. O CAB." + ano.ToString() + "." + idPedidoDespesa.ToString() + " tem uma origem (" + origemPDSP.GetStringDescriptionValue() + ") diferente da origem indicada na solicitação de alteração de estado (" + origemAppTipo.GetStringDescriptionValue() + ").";
                    return false;
                }
                else if (PDSPPermiteEdicao(pdsp) == true)
                {
                    // A request still in an editable state is deleted outright rather than closed.
                    // The deletion is logged with the header, serialised by Utils.GetObjetXML, as
                    // the original value.
                    deletePedidoDespesaComDependencias(ano, idPedidoDespesa, trans);
                    BELogging blog = new BELogging();
                    blog.ID = 0; //autoincremento
                    blog.Tabela = "TB_PedidosDespesa";
                    blog.Operacao = "DELETE";
                    blog.Chave = "IDPDSP = " + idPedidoDespesa;
                    blog.Campo = "deletePedidoDespesaComDependencias";
                    blog.ValorOriginal = Utils.GetObjetXML(pdsp);
                    blog.Valor = " ";
                    blog.Data = DateTime.Now;
                    blog.Utilizador = Login;
                    new DSLogging().insertLog(blog, trans);
                    return true;
                }
                else
                {
                    string mensagemAviso;
                    // Otherwise the closure rules apply; mensagemErro from that check is returned
                    // as-is, and its warning text is discarded.
                    bool isValPDSP = new DSPedidosDespesa().PDSPPermiteEncerramento(pdsp.Ano, pdsp.ID, estadoPDSP, out mensagemErro, out mensagemAviso);
                    if (!isValPDSP)
                        return false;
                    else
                    {
                        // The previous state is captured before the update so that the log row can
                        // record the transition.
                        string estadoAnterior = pdsp.Estado;
                        //a descrisao usada é colocada no TB_PedidosDespesaHistorico
                        new DSPedidosDespesa().updatePedidoDespesaEstado(ano, idPedidoDespesa, Globals.EstadosPedidosDespesa.ENCERRADO.ToString(), true, descricao, Login, trans, -1);
                        BELogging blog = new BELogging();
                        blog.ID = 0; //autoincremento
                        blog.Tabela = "TB_PedidosDespesa";
                        blog.Operacao = "UPDATE";
                        blog.Chave = "IDPDSP = " + idPedidoDespesa;
                        blog.Campo = "updatePedidoDespesaEstado";
                        blog.ValorOriginal = estadoAnterior;
                        blog.Valor = Globals.EstadosPedidosDespesa.ENCERRADO.ToString();
                        blog.Data = DateTime.Now;
                        blog.Utilizador = Login;
                        new DSLogging().insertLog(blog, trans);
                        return true;
                    }
                }
            }
        }

        public BEMoradaEContatoEntregaBensEServicos getSugestaoLocalEContatoEntregaBensServicos(string Login)
        {
            // The procedure name carries no schema prefix. First() throws
            // InvalidOperationException if it returns no row.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEMoradaEContatoEntregaBensEServicos>("SSSP_TB_PedidosDespesa_SugereDadosEntrega", Login).First();
        }


        public Globals.TiposProcessoCompra GetTipoProcessoCompra(short Ano, int idPDSP, out List<string> ListaDimensoes)
        {
            List<BEPedidosDespesaLinha> linhas = new DSPedidosDespesaLinha().getListPedidoDespesaLinha(idPDSP, Ano);
            // MapaCIBE splits the lines into two kinds. Both kinds present gives
            // BENS_SERVICOS_IMOBILIZADO, only MapaCIBE lines gives IMOBILIZADO, and anything else,
            // including no lines at all, gives BENS_SERVICOS.
            bool existeImobilizado = linhas.Exists(p => p.MapaCIBE == true);
            bool existeNaoImobilizado = linhas.Exists(p => p.MapaCIBE == false);

            // ListaDimensoes holds each distinct "CR.Subcentro" once, in order of first
            // appearance, because GroupBy keeps that order.
            ListaDimensoes = linhas.GroupBy(p => p.CentroResponsabilidade + "." + p.Subcentro).Select(p => p.Key.ToString()).ToList();
            if (existeImobilizado==true && existeNaoImobilizado==true) return Globals.TiposProcessoCompra.BENS_SERVICOS_IMOBILIZADO;
            else if (existeImobilizado == true && existeNaoImobilizado == false) return Globals.TiposProcessoCompra.IMOBILIZADO;
            else return Globals.TiposProcessoCompra.BENS_SERVICOS;

        }

        public bool getIfACDCorreto(short Ano, int IDCAB)
        {
            bool ret = false;
            // Asks a procedure in the acd schema whether an order note may be issued for this
            // request.
            DataSet dsValidaACD = gestaoVerbasDB.ExecuteDataSet("acd.verbas_PodeEmitirNE", Ano, IDCAB);
            if (dsValidaACD.Tables[0].Rows.Count != 0)
            {
                // With no rows the answer is false. Otherwise the first row's PodeEmitirNE text
                // goes through bool.Parse, which accepts "True"/"False" in any case. A DBNull
                // becomes "" and makes bool.Parse throw FormatException.
                ret = bool.Parse(dsValidaACD.Tables[0].Rows[0]["PodeEmitirNE"].ToString());
            }
            return ret;
        }

        public bool isOrigemACD(string origemPDSP)
        {
            // The three ACD origins are matched by exact enum name; any other value, including
            // null, is not ACD.
            return origemPDSP == Globals.OrigemPDSP.ACD_PI.ToString() || origemPDSP == Globals.OrigemPDSP.ACD_PN.ToString() || origemPDSP == Globals.OrigemPDSP.ACD_PP.ToString();
        }


        /// <summary>
        /// Lista os pedidos de despesa, com informação de criação, associados ao id de despesa original.
        /// </summary>
        public List<BEPedidosDespesa_ComInfoCriacao> getListPedidosDespesa_ByIDDesp_ComInfoCriacao(short ano, int idDesp)
        {
            // Rows map by column name onto BEPedidosDespesa_ComInfoCriacao, which carries the
            // creation details alongside the request fields.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa_ComInfoCriacao>("verbas.SSP_TB_PedidosDespesa_ByIDDespComInfoCriacao", ano, idDesp).ToList();
        }

        public List<BEPedidosDespesa> getListPedidosDespesa_ByIDDespesa(short ano, int idDesp)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSP_TB_PedidosDespesa_ByIDDesp", ano, idDesp).ToList();
        }

        public void updatePedidosDespesa_ValidaEstadoDespesas(int idPD, short ano, string login, DbTransaction trans)
        {
            // The procedure receives idPD before ano, the reverse of most procedures in this
            // class.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa_ValidaEstadoDespesas", idPD, ano, login);
        }

        public void updatePedidosDespesa_NotaPNE(short ano, int idPD, string NotaPNE)
        {
            // Non-transactional variant; the overload below does the same write on a caller's
            // transaction.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesa_NotaPNE", ano, idPD, NotaPNE);
        }

        public void updatePedidosDespesa_NotaPNE(short ano, int idPD, string NotaPNE, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa_NotaPNE", ano, idPD, NotaPNE);
        }

        public void updatePedidosDespesa_FornecedorENotasPNE(short ano, int idPD, BEPedidosDespesaFornecedor forn, string emailAUsar, string NotaPNE, DbTransaction trans)
        {
            string fornEhNacional = "";
            // The value from DSPedidosDespesa_PNE.FornecedorENacional is computed from the
            // supplier's geographic area and sent alongside the area itself.
            fornEhNacional = DSPedidosDespesa_PNE.FornecedorENacional(forn.FornecedorAreaGeografica);
            // Copies the supplier snapshot onto the header together with the email to use and the
            // note, bound by position on the caller's transaction.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa_FornecedorENotaPNE", ano, idPD
                                                                                                             , forn.FornecedorCodigoFornecedor
                                                                                                             , forn.NIFFornecedor
                                                                                                             , forn.FornecedorMorada
                                                                                                             , forn.FornecedorNome
                                                                                                             , forn.FornecedorLocalidade
                                                                                                             , forn.FornecedorCodigoPostal
                                                                                                             , forn.FornecedorPais
                                                                                                             , forn.FornecedorTelefone
                                                                                                             , forn.FornecedorFax
                                                                                                             , forn.FornecedorEMail
                                                                                                             , forn.FornecedorHttp
                                                                                                             , forn.FornecedorAreaGeografica
                                                                                                             , fornEhNacional
                                                                                                             , emailAUsar
                                                                                                             , NotaPNE);
        }

        public bool isPDSPProjeto(List<BEPedidosDespesaLinha> _linhasPDSP)
        {
            // Each distinct CR.Subcentro is looked up as a project, and the first hit returns
            // true. An empty line list, or no dimension matching a project, returns false.
            foreach (string dim in _linhasPDSP.Select(p => p.CentroResponsabilidade + "." + p.Subcentro).Distinct())
            {
                BEProjeto projeto = new DSProjeto().getProjeto(dim);
                if (projeto != null)
                {
                    return true;
                }
            }
            return false;
        }


    }
}
