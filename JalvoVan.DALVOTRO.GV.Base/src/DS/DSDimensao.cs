using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for budget dimensions identified by CR, SC and CP codes, with balances read from
    /// the ERP and local tables for managers and dimension flags.
    /// </summary>
    public class DSDimensao
    {
        Database gestaoVerbasDB;

        public DSDimensao()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // Every call in this class goes through this one Database, so the ERP reads and the
            // local tables share the same connection string.
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }


        /// <summary>
        /// Dado o login e com que tipo de contexto de informação se quer obter (Login/Perfil/Filtro/All)
        /// retorna a lista de Dimensões
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Perfil"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public DataTable getListDimensoes(string Login, string Perfil, string Filtro, Globals.DimensoesTipoContexto contexto, bool ativa)
        {
            // Only the first result table is used; any further result sets returned by the
            // procedure are dropped.
            return gestaoVerbasDB.ExecuteDataSet("SSP_GetDimensoes", Login, Perfil, Filtro, contexto, ativa).Tables[0];
        }


        /// <summary>
        /// Dado o login e com que tipo de contexto de informação se quer obter (Login/Perfil/Filtro/All)
        /// retorna a lista dos códigos e descrições de Dimensões
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Perfil"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public DataTable getListDimensoes_CodDesc(string Login, string Perfil, string Filtro, Globals.DimensoesTipoContexto contexto, bool ativa)
        {
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("SSP_GetDimensoes", Login, Perfil, Filtro, contexto, ativa);
            DataView view = ds.Tables[0].DefaultView;
            // Passing true to ToTable makes the rows distinct, so a dimension repeated in the full
            // list appears only once here.
            return view.ToTable(true, new string[] { "Dimensoes", "DescricaoDimensoes" });
        }


        /// <summary>
        /// Dado o login e com que tipo de contexto de informação se quer obter (Login/Perfil/Filtro/All)
        /// retorna a lista dos códigos e descrições de Dimensões
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Perfil"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public List<BEDimensao> getListDimensoesBE(string Login, string Perfil, string Filtro, Globals.DimensoesTipoContexto contexto, bool ativa)
        {
            // Runs the same procedure as getListDimensoes but maps each row onto BEDimensao by
            // property name.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensao>("SSP_GetDimensoes", Login, Perfil, Filtro, contexto, ativa).ToList();
        }

        /// <summary>
        /// Dimensao4 - CR
        /// Dimensao9 - P
        /// Dimensao11 - SC
        /// Dimensao12 - CP
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <returns></returns>
        public BEDimensaoGIAF_DadosSaldo getGIAFInfoDimensoes(int ano, string cr, string sc, string cp)
        {
            // Returns null when the ERP has no row for this year and CR.SC.CP, and callers are
            // expected to handle that case.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensaoGIAF_DadosSaldo>("GIAF_SSSP_Dimensoes", ano, cr, sc, cp)
                .FirstOrDefault<BEDimensaoGIAF_DadosSaldo>();
        }

        public void getGIAFDimensoesSaldoNegativo(int ano, string cr, string sc, string cp, out bool AutorizacaoANegativo, out decimal PlafondNegativoAutorizado)
        {
            BEDimensaoGIAF_DadosSaldo dim = getGIAFInfoDimensoes(ano, cr, sc, cp);

            // A missing dimension counts as not authorised to go negative, and only the exact
            // value "S" grants the authorisation.
            AutorizacaoANegativo = dim == null ? false : (dim.AUT_NEG == "S" ? true : false);

            string plafAut = dim == null ? "0" : dim.PLAF_AUT;
            // A missing dimension gives a limit of 0. A PLAF_AUT that decimal.Parse cannot read
            // throws, for example on empty text or on text in another culture's number format.
            PlafondNegativoAutorizado = Utils.DALVOTRORound(decimal.Parse(plafAut), 2);
        }


        /// <summary>
        /// Dada uma dimensão, obtém o saldo efectivo da mesma
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <returns></returns>
        public decimal GetSaldoDimensoes(short ano, string cr, string sc, string cp, out bool AutorizacaoANegativo, out decimal PlafondNegativoAutorizado, out bool Encerrada)
        {
            // The effective balance is the ERP balance minus pending expense requests minus
            // pending internal transfers. For example, 1000.00 - 250.00 - 100.00 = 650.00.
            decimal Saldo = 0;
            BEDimensaoGIAF_DadosSaldo dim = getGIAFInfoDimensoes(ano, cr, sc, cp);

            // An unknown dimension reports a balance of 0, open, and no negative limit, so callers
            // cannot tell it apart from an open dimension whose balance is empty.
            if (dim == null){
                Encerrada = false;
                AutorizacaoANegativo = false;
                PlafondNegativoAutorizado = 0;
                return Saldo;
            }

            // Only "S" marks the dimension as closed; any other value, including null, leaves it
            // open.
            Encerrada = dim.FLAG_ENC == "S";

            // The ERP balance arrives as text. It is rounded to 2 decimals before the pending
            // totals are subtracted.
            decimal saldoERP = Utils.DALVOTRORound(decimal.Parse(dim.SALDO), 2);
            decimal pedidosPorProcessar = DaTotalPedidosDespesaPorProcessar(ano, cr, sc, cp);
            decimal transferenciasPorProcessar = DaTotalTransferenciasInternasPorProcessar(ano, cr, sc, cp);
            Saldo = saldoERP - pedidosPorProcessar - transferenciasPorProcessar;

            AutorizacaoANegativo = dim.AUT_NEG == "S";
            PlafondNegativoAutorizado = Utils.DALVOTRORound(decimal.Parse(dim.PLAF_AUT), 2);

            return Saldo;
        }


        /// <summary>
        /// Dado um lançamento numa dimensão, valida se este é possível
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <param name="valor"></param>
        /// <returns></returns>
        public bool LancamentoValidoParaDimensao(short ano, string cr, string sc, string cp, decimal valor, out string mensagemErro)
        {
            // The message starts with a line break so that several failures can be joined into one
            // HTML message.
            mensagemErro = "";

            bool autorizacaoANegativo;
            decimal plafondNegativoAutorizado;
            bool encerrada;
            decimal Saldo = GetSaldoDimensoes(ano, cr, sc, cp, out autorizacaoANegativo, out plafondNegativoAutorizado, out encerrada);

            // The closed check comes first, so a closed dimension is reported as closed even when
            // it still has balance.
            if (encerrada)
            {
                mensagemErro = "<br/>A dimensão " + cr + "." + sc + "." + cp + " encontra-se encerrada no ERP. Por favor contacte a DFP para mais informações.";
                return false;            
            }

            //Verifica se é possível fazer esta alteração
            Saldo -= valor;
            // Without authorisation the balance after the posting must not go below zero. With
            // authorisation it may go down to minus the limit. For example, with a limit of 500, a
            // result of -500 passes and -500.01 fails.
            if (!autorizacaoANegativo && Saldo < 0 || autorizacaoANegativo && Saldo < -plafondNegativoAutorizado)
            {
                mensagemErro = "<br/> - " + cr + "." + sc + "." + cp + " (saldo após lançamento: " + Saldo.ToString("C") + ")";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Dado um lançamento numa dimensão, valida se este é possível
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <param name="valor"></param>
        /// <returns></returns>
        public bool LancamentoValidoParaDimensao(short ano
                                                , string cr
                                                , string sc
                                                , string cp
                                                , decimal valor
                                                , string descricaoSubcentro
                                                , out string mensagemErro
                                                , DbTransaction trans
                                                )
        {
            // Same check as the overload above, but the pending totals and the project term check
            // run inside the caller's transaction, so rows the transaction has already written are
            // counted.
            mensagemErro = "";

            // A dimension the ERP does not have is judged as the overload above judges it.
            BEDimensaoGIAF_DadosSaldo dim = getGIAFInfoDimensoes(ano, cr, sc, cp);
            if (dim == null) return LancamentoValidoParaDimensao(ano, cr, sc, cp, valor, out mensagemErro);

            decimal saldoERP = Utils.DALVOTRORound(decimal.Parse(dim.SALDO), 2);
            decimal pedidosPorProcessar = DaTotalPedidosDespesaPorProcessar(ano, cr, sc, cp, trans);
            decimal transferenciasPorProcessar = DaTotalTransferenciasInternasPorProcessar(ano, cr, sc, cp, trans);
            decimal Saldo = saldoERP - pedidosPorProcessar - transferenciasPorProcessar;
            Saldo -= valor;


            if (dim.FLAG_ENC == "S")
            {
                mensagemErro = "<br/>A dimensão " + cr + "." + sc + "." + cp + " encontra-se encerrada no ERP. Por favor contacte a DFP para mais informações.";
                return false;
            }

            //Verifica se é possível fazer esta alteração
            if (dim.AUT_NEG != "S" && Saldo < 0 ||
                dim.AUT_NEG == "S" && Saldo < -Utils.DALVOTRORound(decimal.Parse(dim.PLAF_AUT), 2))
            {
                mensagemErro = "<br/>Saldo insuficiente para " + cr + "." + sc + "." + cp + " (saldo após lançamento: " + Saldo.ToString("C") + ")";
                return false;
            }

            // The project is looked up by the code "CR.SC". Only dimensions that map to a project
            // also have their term checked against the amount.
            DSProjeto dsProjeto = new DSProjeto();
            string cod = cr + "." + sc;
            BEProjeto proj = dsProjeto.getProjeto(cod);
            if (proj != null)
            {
                // ValidaTermoProjeto writes its own message through the ref parameter; a line
                // break is then put in front of it.
                if (!dsProjeto.ValidaTermoProjeto(proj, cr, sc, true, 0, 0, valor, descricaoSubcentro, ref mensagemErro, trans))
                {
                    mensagemErro = "<br />" + mensagemErro;
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Obtém o total das dotações relativas a pedidos de despesa a decorrer
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <returns></returns>
        public decimal DaTotalPedidosDespesaPorProcessar(short ano, string cr, string sc, string cp)
        {
            // The cast assumes the procedure always returns a decimal. A null or DBNull result
            // makes the cast throw.
            return (decimal)gestaoVerbasDB.ExecuteScalar("verbas.SSSP_TB_PedidosDespesa_DaTotalPendente", ano, cr, sc, cp);
        }

        /// <summary>
        /// Obtém o total das dotações relativas a pedidos de despesa a decorrer
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <returns></returns>
        public decimal DaTotalPedidosDespesaPorProcessar(short ano, string cr, string sc, string cp, DbTransaction trans)
        {
            // Runs inside the given transaction, so requests the caller has not yet committed are
            // part of the total.
            return (decimal)gestaoVerbasDB.ExecuteScalar(trans, "verbas.SSSP_TB_PedidosDespesa_DaTotalPendente", ano, cr, sc, cp);
        }


        /// <summary>
        /// Obtém o total das dotações relativas a transferências internas a decorrer
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <returns></returns>
        public decimal DaTotalTransferenciasInternasPorProcessar(short ano, string cr, string sc, string cp)
        {
            // The same cast rule applies: a result that is not a decimal throws here.
            return (decimal)gestaoVerbasDB.ExecuteScalar("verbas.SSSP_TB_TransferenciasInternas_DaTotalPendente", ano, cr, sc, cp);
        }

        /// <summary>
        /// Obtém o total das dotações relativas a transferências internas a decorrer
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="cr"></param>
        /// <param name="sc"></param>
        /// <param name="cp"></param>
        /// <returns></returns>
        public decimal DaTotalTransferenciasInternasPorProcessar(short ano, string cr, string sc, string cp, DbTransaction trans)
        {
            return (decimal)gestaoVerbasDB.ExecuteScalar(trans, "verbas.SSSP_TB_TransferenciasInternas_DaTotalPendente", ano, cr, sc, cp);
        }


        /// <summary>
        /// Returns an empty string when the ERP has no matching dimension.
        /// </summary>
        public string getTipoSubCentroDimensoes(int ano, string cr, string sc, string cp)
        {
            DSDimensao ds = new DSDimensao();
            BEDimensaoGIAF_DadosSaldo dim = ds.getGIAFInfoDimensoes(ano, cr, sc, cp);

            if (dim == null)
                return "";

            return dim.TIPO_SUBCENTRO;
        }



        /// <summary>
        /// Dado o ID do CR.SC, obtém a informação da tabela das dimensões de gestão
        /// </summary>
        /// <param name="idCR"></param>
        /// <param name="idSC"></param>
        /// <returns></returns>
        public List<BEGestaoDimensao> getList_GestaoDimensao(string idCR, string idSC)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGestaoDimensao>("SSP_GetGestaoDimensao", idCR, idSC).ToList();
        }

        /// <summary>
        /// Dado o ID do CR.SC, obtém a informação da tabela das dimensões de gestão
        /// </summary>
        /// <param name="idCR"></param>
        /// <param name="idSC"></param>
        /// <returns></returns>
        public BEGestaoDimensao getOne_GestaoDimensao(string idCR, string idSC)
        {
            // Uses SSSP_GetGestaoDimensao and takes the first row; it returns null when there is
            // none.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGestaoDimensao>("SSSP_GetGestaoDimensao", idCR, idSC).FirstOrDefault<BEGestaoDimensao>();
        }

        /// <summary>
        /// Replaces the full set of managers for CR.SC and updates the dimension flags in one
        /// transaction, so a failure leaves both unchanged.
        /// </summary>
        public void save_GestaoDimensaoComResponsaveis(List<BEDimensaoResponsavel> lstResp, string idCR, string idSC, bool ativa, bool recuperaIVA, bool arquivar)
        {
            //Começar a transação
            //primeiro apagar tudo
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();

            try
            {
                // The current managers are read outside the transaction, and each is deleted
                // inside it before the new list is inserted. Deleting first avoids duplicate rows
                // for managers who stay.
                foreach (BEDimensaoResponsavel item in getListDimensaoResponsavel_PorCR_SC(idCR, idSC))
                    deleteDimensaoResponsavel(idCR, idSC, item.LoginResponsavel, trans);

                //inserir os respectivos
                foreach (BEDimensaoResponsavel item in lstResp)
                    insertDimensaoResponsavel(idCR, idSC, item.LoginResponsavel, item.PorDelegacao, trans);

                // The flags are updated after the managers so that all three steps commit or roll
                // back together.
                updateTB_Dimensoes(idCR, idSC, ativa, recuperaIVA, arquivar, trans);
       
                //Commit
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();

                // The original exception is reduced to its message and is not kept as
                // InnerException, so its stack trace is lost.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                // The connection is closed on both success and failure.
                conn.Close();
            }
        }

        public void updateTB_Dimensoes(string idCR, string idSC, bool Ativa, bool recuperaIVA, bool arquivar, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_Dimensoes", idCR, idSC, Ativa, recuperaIVA, arquivar);
        }

        /// <summary>
        /// Loads the ERP dimension data for the given year into the local table as a single
        /// transaction.
        /// </summary>
        public void updateTB_DimensoesDadosGIAF(short ano)
        {
            //Começar a transação
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();

            try
            {
                gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_Dimensoes_FromGIAF", ano);

                //Commit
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
        /// torna a lista dos responsáveis por um par CR.SC
        /// </summary>
        /// <param name="idCR"></param>
        /// <param name="idSC"></param>
        /// <returns></returns>
        public List<BEDimensaoResponsavel> getListDimensaoResponsavel_PorCR_SC(string idCR, string idSC)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensaoResponsavel>("SSP_TB_Dimensoes_Responsaveis_PorCR_SC", idCR, idSC).ToList();
        }

        /// <summary>
        /// obtém a lista de dimensões onde o Login passado é Responsável
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<BEDimensaoResponsavel> getListDimensaoResponsavel_PorResponsavel(string Login)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensaoResponsavel>("SSP_TB_Dimensoes_Responsaveis_ByLogin", Login).ToList();
        }


        /// <summary>
        /// torna o responsável de um par CR.SC para o Login passado
        /// </summary>
        /// <param name="idCR"></param>
        /// <param name="idSC"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        public BEDimensaoResponsavel getOneDimensaoResponsavel(string idCR, string idSC, string Login)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensaoResponsavel>("SSSP_TB_Dimensoes_Responsaveis", idCR, idSC, Login).FirstOrDefault<BEDimensaoResponsavel>();
        }

        /// <summary>
        /// Must be called with an open transaction; save_GestaoDimensaoComResponsaveis supplies
        /// one.
        /// </summary>
        public void insertDimensaoResponsavel(string idCR, string idSC, string Login, bool porDelegacao, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_Dimensoes_Responsaveis", idCR, idSC, Login, porDelegacao);
        }

        public void deleteDimensaoResponsavel(string idCR, string idSC, string Login, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_Dimensoes_Responsaveis", idCR, idSC, Login);
        }


        /// <summary>
        /// Runs outside any transaction and takes effect immediately.
        /// </summary>
        public void deleteDimensaoResponsavel(string idCR, string idSC, string Login)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_Dimensoes_Responsaveis", idCR, idSC, Login);
        }


        /// <summary>
        /// Overload by parameter list: this one returns expense request lines for the dimensions
        /// the login manages, filtered by the arguments.
        /// </summary>
        public List<BEPDSP_PorResponsavelDimensao> getListDimensaoResponsavel_PorResponsavel(string Login,
                                                                                              short Ano,
                                                                                              string EstadoLinha,
                                                                                              string EstadoUOLinha,
                                                                                              string CR,
                                                                                              string SC,
                                                                                              string Fornecedor,
                                                                                              string DescLinha,
                                                                                              int  IDPD)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPDSP_PorResponsavelDimensao>("SSP_GetPDSP_PorResponsavelDimensao",
                                                                                                        Login,
                                                                                                        Ano,
                                                                                                        EstadoLinha,
                                                                                                        EstadoUOLinha,
                                                                                                        CR,
                                                                                                        SC,
                                                                                                        Fornecedor,
                                                                                                        DescLinha,
                                                                                                        IDPD
                                        ).ToList();
        }


        /// <summary>
        /// Same as the list above, but without the UO line-state filter and using the UO
        /// responsibility procedure.
        /// </summary>
        public List<BEPDSP_PorResponsavelDimensao> getListDimensaoResponsavel_PorResponsavel_UO(string Login,
                                                                                          short Ano,
                                                                                          string EstadoLinha,
                                                                                          string CR,
                                                                                          string SC,
                                                                                          string Fornecedor,
                                                                                          string DescLinha,
                                                                                          int IDPD)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPDSP_PorResponsavelDimensao>("SSP_GetPDSP_PorResponsavelUO",
                                                                                                        Login, 
                                                                                                        Ano,
                                                                                                        EstadoLinha, 
                                                                                                        CR, 
                                                                                                        SC, 
                                                                                                        Fornecedor, 
                                                                                                        DescLinha, 
                                                                                                        IDPD
                                        ).ToList();
        }

        public BESubcentro getOneSubcentros(string sc)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BESubcentro>("SSSP_TB_Subcentros", sc).FirstOrDefault<BESubcentro>();
        }

        /// <summary>
        /// torna a lista dos responsáveis por um par CR.SC
        /// </summary>
        /// <param name="idCR"></param>
        /// <param name="idSC"></param>
        /// <returns></returns>
        public List<BEDimensaoResponsavel> getListUOResponsavel_PorCR_SC(string idCR, string idSC)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensaoResponsavel>("SSP_TB_ResponsaveisUO_PorCR_SC", idCR, idSC).ToList();
        }


        /// <summary>
        /// Obtém o extracto de uma dimensão
        /// </summary>
        /// <param name="AnoExercicio"></param>
        /// <param name="CR"></param>
        /// <param name="P"></param>
        /// <param name="CP"></param>
        /// <returns></returns>
        public DataTable getExtratoDimensao(short AnoExercicio, string CR, string P, string CP)
        {
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_GetExtratoDimensoes", AnoExercicio, CR, P, CP).Tables[0];
        }

        /// <summary>
        /// Lists ERP dimensions for the year that have no row in the budget tables yet;
        /// insertDimensaoNaoCriadaGV creates them.
        /// </summary>
        public List<BEDimensaoNaoCriadaGV> getListDimensoesNaoCriadasGV(short Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDimensaoNaoCriadaGV>("GIAF_SSP_DimensoesNaoCriadasGV", Ano).ToList();
        }

        /// <summary>
        /// Cria uma dimensão na tabela da Gestão de Verbas
        /// </summary>
        /// <param name="Dimensao"></param>
        /// <param name="CRCodigo"></param>
        /// <param name="CRDescricao"></param>
        /// <param name="SubCentroCodigo"></param>
        /// <param name="SubCentroDescricao"></param>
        /// <param name="TipoSubCentro"></param>
        /// <param name="DespesaCentralizada"></param>
        /// <param name="PresidenciaEscola"></param>
        public void insertDimensaoNaoCriadaGV(
            string Dimensao,
            string CRCodigo,
            string CRDescricao,
            string SubCentroCodigo,
            string SubCentroDescricao,
            string TipoSubCentro,
            bool DespesaCentralizada,
            bool PresidenciaEscola
        )
        {
            // Runs outside any transaction, so each dimension is committed on its own.
            gestaoVerbasDB.ExecuteNonQuery("ISP_Dimensoes",
                Dimensao,
                CRCodigo,
                CRDescricao,
                SubCentroCodigo,
                SubCentroDescricao,
                TipoSubCentro,
                DespesaCentralizada,
                PresidenciaEscola
            );
        }

    }
}
