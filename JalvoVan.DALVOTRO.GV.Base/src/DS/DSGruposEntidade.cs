using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Linq.Expressions;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for budget groups covers group storage, limit checks for responsibility centres,
    /// authorising or returning expense requests, and in-memory totals of request lines.
    /// </summary>
    public class DSGruposEntidade
    {
        private Database gestaoVerbasDB;

        public DSGruposEntidade()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // The database is resolved once per instance from the configured connection name, and
            // all methods of this instance share it.
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BE.BEGruposEntidade> getListGruposEntidades(short Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidade>("SSP_TB_GruposEntidades", Ano).ToList();
        }

        public BE.BEGruposEntidade getOneGruposEntidades(int ID)
        {
            BE.BEGruposEntidade output =
               gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidade>("SSSP_TB_GruposEntidades", ID).FirstOrDefault();

            return output;
        }

        public void insertGruposEntidades(BE.BEGruposEntidade g)
        {
            // Enterprise Library passes these values to the procedure by position, so the order
            // must match the procedure's parameter list. Here ID comes last, while the update
            // procedure takes it first.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades", g.Ano, g.SiglaGrupo, g.NomeGrupo, g.PlafondCabimentosAtivo,g.PlafondCabimentos,
                        g.PlafondDRHAtivo,g.PlafondDRH, g.EncerramentoCabimentos, g.EncerramentoCompromissos,g.EncerramentoDespesas,
                        g.Cabimentos_ValidacaoAutomatica, g.DRH_ValidacaoAutomatica, g.PlafondCompromissos_Valor, g.PlafondCompromissos_ValidacaoAtiva, g.PlafondCompromissos_ValidacaoAutomatica,
                        g.PlafondDespesas_Valor, g.PlafondDespesas_ValidacaoAtiva, g.PlafondDespesas_ValidacaoAutomatica, g.ID);
        }

        public void updateGruposEntidades(BE.BEGruposEntidade g)
        {
            // Same positional rule as the insert, but here ID is the first parameter.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades", g.ID, g.Ano, g.SiglaGrupo, g.NomeGrupo, g.PlafondCabimentosAtivo, g.PlafondCabimentos,
                                g.PlafondDRHAtivo, g.PlafondDRH, g.EncerramentoCabimentos, g.EncerramentoCompromissos, g.EncerramentoDespesas,
                                g.Cabimentos_ValidacaoAutomatica, g.DRH_ValidacaoAutomatica, g.PlafondCompromissos_Valor, g.PlafondCompromissos_ValidacaoAtiva, g.PlafondCompromissos_ValidacaoAutomatica,
                                g.PlafondDespesas_Valor, g.PlafondDespesas_ValidacaoAtiva, g.PlafondDespesas_ValidacaoAutomatica);
        }

        public void deleteGruposEntidades(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades", ID);
        }

        /// <summary>
        /// Check if exists a group with same year and name
        /// </summary>
        /// <param name="nome"></param>
        /// <param name="Ano"></param>
        /// <returns>return the object or null</returns>
        public BE.BEGruposEntidade getOneGruposEntidades(string nome, Int16 Ano)
        {
            List<BE.BEGruposEntidade> gruposDoAno;

            gruposDoAno = gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidade>("SSP_TB_GruposEntidades", Ano).ToList();

            // Uses exact, case-sensitive string equality on the name within the year. If several
            // groups match, the first row the procedure returns wins. Returns null when none
            // match.
            return gruposDoAno.FirstOrDefault(p => p.NomeGrupo == nome);
        }

        /// <summary>
        /// Valida os totais dos plafonds inseridos no formulário de lançamento dos Centros de Responsabilidade de acordo com os Plafonds definidos de cada grupo
        /// </summary>
        /// <param name="_idGrupo"></param>
        /// <param name="_idCRLancamento"></param>
        /// <param name="_valorCabimentoALancar"></param>
        /// <param name="_valorCompromissoALancar"></param>
        /// <param name="_valorDespesaALancar"></param>
        /// <param name="_valorDRHALancar"></param>
        /// <param name="_mensagemErro"></param>
        /// <returns></returns>
        public bool ValidaTotaisPlafondsLancamentoCRs(int _idGrupo, int _idCRLancamento, 
                                    decimal _valorCabimentoALancar, 
                                    decimal _valorCompromissoALancar,
                                    decimal _valorDespesaALancar,
                                    decimal _valorDRHALancar,
                                    ref String _mensagemErro)  
        {

            String mensagemIntegralidadePlafonds;

            decimal plafondDefinidoGrupo_Cabimentos;
            decimal plafondDefinidoGrupo_DRH;
            decimal plafondDefinidoGrupo_Compromissos;
            decimal plafondDefinidoGrupo_Despesa;

            decimal totalPlafondsRestantesCRs_Cabimentos;
            decimal totalPlafondsRestantesCRs_DRH;
            decimal totalPlafondsRestantesCRs_Compromissos;
            decimal totalPlafondsRestantesCRs_Despesa;


            mensagemIntegralidadePlafonds = "";

            plafondDefinidoGrupo_Cabimentos = 0;
            plafondDefinidoGrupo_DRH = 0;
            plafondDefinidoGrupo_Compromissos = 0;
            plafondDefinidoGrupo_Despesa = 0;
            totalPlafondsRestantesCRs_Cabimentos = 0;
            totalPlafondsRestantesCRs_DRH = 0;
            totalPlafondsRestantesCRs_Compromissos = 0;
            totalPlafondsRestantesCRs_Despesa = 0;


            #region GET DE PLAFONDS DEFINIDOS PARA O GRUPO

            BE.BEGruposEntidade grupo;

            // The group must exist for this ID. If it does not, grupo is null and the property
            // reads below throw NullReferenceException.
            grupo = getOneGruposEntidades(_idGrupo);
            plafondDefinidoGrupo_Cabimentos = grupo.PlafondCabimentos;
            plafondDefinidoGrupo_DRH = grupo.PlafondDRH;
            plafondDefinidoGrupo_Compromissos = grupo.PlafondCompromissos_Valor;
            plafondDefinidoGrupo_Despesa = grupo.PlafondDespesas_Valor; 
           

            #endregion

            #region TOTAL DE PLAFONDS JÁ LANÇADOS EM CRs SEM CONTAR COM O CR A REGISTAR

            DSGruposEntidades_CentrosResponsabilidade dsCRs;
            List<BE.BEGruposEntidades_CentrosResponsabilidade> CRsGrupo;

            dsCRs = new DSGruposEntidades_CentrosResponsabilidade();
            // Reads every centre of every group and filters by group in memory, so the cost grows
            // with the whole table, not just this group.
            CRsGrupo = dsCRs.getListGruposEntidades_CentrosResponsabilidade().Where(p => p.IDGrupo == _idGrupo).ToList<BE.BEGruposEntidades_CentrosResponsabilidade>();

            foreach (BE.BEGruposEntidades_CentrosResponsabilidade cr in CRsGrupo)
            {
                // Leaves out the centre being saved, so editing a centre does not count its old
                // limit as well as the new one. Example: group limit 1000, stored centres A=300
                // and B=500, editing B to 650 compares 300 + 650 = 950 with 1000, not 300 + 500 +
                // 650.
                if (cr.ID != _idCRLancamento)
                {
                    totalPlafondsRestantesCRs_Cabimentos += cr.PlafondCabimentos;
                    totalPlafondsRestantesCRs_DRH += cr.PlafondDRH;
                    totalPlafondsRestantesCRs_Compromissos += cr.PlafondCompromissos_Valor;
                    totalPlafondsRestantesCRs_Despesa += cr.PlafondDespesas_Valor;
                }
            }

            #endregion

            #region VALIDAR


            // Both sides are rounded to 2 decimals before comparing, and a sum equal to the group
            // limit passes. Example: limit 1000.00, other centres 600.00, new value 400.004 rounds
            // to 1000.00, which is not below 1000.00, so it is accepted.
            if (Utils.DALVOTRORound(plafondDefinidoGrupo_Cabimentos, 2) < Utils.DALVOTRORound(totalPlafondsRestantesCRs_Cabimentos + _valorCabimentoALancar, 2))
            {
                mensagemIntegralidadePlafonds = "<br/>Plafond Cabimentos: " + String.Format("{0:N2}", plafondDefinidoGrupo_Cabimentos) + ";<br/>Total Plafond Cabimentos dos restantes C.Resp.:" + String.Format("{0:N2}", totalPlafondsRestantesCRs_Cabimentos) + ";<br/>Plafond Cabimento a definir: " + String.Format("{0:N2}", _valorCabimentoALancar) + "; ";
            }
            // The other three ceilings are checked in the same way.
            if (Utils.DALVOTRORound(plafondDefinidoGrupo_DRH, 2) < Utils.DALVOTRORound(totalPlafondsRestantesCRs_DRH + _valorDRHALancar, 2))
                mensagemIntegralidadePlafonds += "<br/>Plafond DRH: " + String.Format("{0:N2}", plafondDefinidoGrupo_DRH) + ";<br/>Total Plafond DRH dos restantes C.Resp.:" + String.Format("{0:N2}", totalPlafondsRestantesCRs_DRH) + ";<br/>Plafond DRH a definir: " + String.Format("{0:N2}", _valorDRHALancar) + "; ";
            if (Utils.DALVOTRORound(plafondDefinidoGrupo_Compromissos, 2) < Utils.DALVOTRORound(totalPlafondsRestantesCRs_Compromissos + _valorCompromissoALancar, 2))
                mensagemIntegralidadePlafonds += "<br/>Plafond Compromissos: " + String.Format("{0:N2}", plafondDefinidoGrupo_Compromissos) + ";<br/>Total Plafond Compromissos dos restantes C.Resp.:" + String.Format("{0:N2}", totalPlafondsRestantesCRs_Compromissos) + ";<br/>Plafond Compromissos a definir: " + String.Format("{0:N2}", _valorCompromissoALancar) + "; ";
            if (Utils.DALVOTRORound(plafondDefinidoGrupo_Despesa, 2) < Utils.DALVOTRORound(totalPlafondsRestantesCRs_Despesa + _valorDespesaALancar, 2))
                mensagemIntegralidadePlafonds += "<br/>Plafond Despesa: " + String.Format("{0:N2}", plafondDefinidoGrupo_Despesa) + ";<br/>Total Plafond Despesa dos restantes C.Resp.:" + String.Format("{0:N2}", totalPlafondsRestantesCRs_Despesa) + ";<br/>Plafond Despesa a definir: " + String.Format("{0:N2}", _valorDespesaALancar) + "; ";


            // A non-empty message means at least one limit was exceeded. _mensagemErro is only
            // written on failure, so on success the caller's value stays as it was.
            if (mensagemIntegralidadePlafonds != "")
            {
                mensagemIntegralidadePlafonds = "Os plafonds a atribuir ao Centro de Responsabilidade ultrapassam o plafond definido ao nível do grupo. " + mensagemIntegralidadePlafonds;             
                _mensagemErro = mensagemIntegralidadePlafonds;
                return false;
            }
            else
                return true;
            

            #endregion

        }


        public List<BE.BEGruposEntidades_AutorizarPDSPS> getListGruposEntidades_AutorizarPDSPS(int ano, string estado, int idGrupo, string centroResponsabilidade, string tipoSubcentro, string sc)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_AutorizarPDSPS>("SSP_TB_GruposEntidades_getPDSPsAutorizacaoPlafond", ano, estado, idGrupo, centroResponsabilidade, tipoSubcentro, sc).ToList();
        }

        /// <summary>
        /// Lista grupos administrados pelos logins
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="login"></param>
        /// <returns></returns>
        public List<BE.BEGruposEntidade> getListGruposEntidadesAdministradosOuComCRsGeridos(int ano, String login)
        {
            // The login is upper-cased before the call. A null login throws NullReferenceException
            // here before any database access.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidade>("SSP_TB_GruposEntidadesAdministrados", ano, login.ToUpper()).ToList();
        }

        public List<BE.BEGruposEntidades_CentrosResponsabilidadeInfoAdmin> getListGruposEntidades_CentrosResponsabilidade_Geridos(int idGrupo, String login)
        {
            // Upper-cases the login in the same way as the groups list so both lookups use the
            // same form.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_CentrosResponsabilidadeInfoAdmin>("SSP_TB_GruposEntidades_CentrosResponsabilidadeGeridos", idGrupo, login.ToUpper()).ToList();
        }





        /// <summary>
        /// Devolve o nome dos tipos dos subcentros
        /// </summary>
        public DataTable GetListTipoSubcentros(bool ExcluiProjectosID)
        {
            DataSet dataset = gestaoVerbasDB.ExecuteDataSet("SSP_GetTiposSubcentros", ExcluiProjectosID);
            // Only the first result table is returned, and any further tables from the procedure
            // are dropped.
            return dataset.Tables[0];
        }


        /// <summary>
        /// Get total cabimentado num grupo (cabimentos + compromissos + despesa)
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public decimal GetTotalCabimentadoPorGrupo(int ano, int idGrupo) {
            
            // The function is called through a parameterised text command rather than a stored
            // procedure call, because a scalar function has to be selected.
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand("SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoGrupo(@Ano, @IDGrupo)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.Int32, ano);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IDGrupo", DbType.Int32, idGrupo);
            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand));

        }


        /// <summary>
        /// Get total cabimentado num grupo (cabimentos + compromissos + despesa) --> para efeitos de transacção
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public decimal GetTotalCabimentadoPorGrupo(int ano, int idGrupo, DbTransaction trans)
        {

            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand("SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoGrupo(@Ano, @IDGrupo)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.Int32, ano);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IDGrupo", DbType.Int32, idGrupo);
            // Running on the given transaction means the total includes changes that transaction
            // has made but not yet committed. The caller owns the transaction and its connection.
            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand, trans));

        }


        /// <summary>
        /// Devolve o valor que foi autorizado de plafond PCT/UO/ETC ao grupo em questão
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public decimal Plafonds_GetAutorizadosUO_Grupo(int ano, int idGrupo)
        {

            // The direct cast needs the procedure to return a decimal value. Any other type, or a
            // null result, throws InvalidCastException or NullReferenceException.
            return (decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetAutorizadosUO_Grupo]", ano, idGrupo);

        }


        /// <summary>
        /// Devolve o valor que foi autorizado de plafond DFP ao grupo em questão
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public decimal Plafonds_GetAutorizadosDFP_Grupo(int ano, int idGrupo)
        {

            return (decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetAutorizadosDFP_Grupo]", ano, idGrupo);

        }


        /// <summary>
        /// Devolve o valor dos compromissos existentes no ano para um determinado grupo
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public decimal Plafonds_GetCompromissos_Grupo(int ano, int idGrupo)
        {

            return (decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetCompromissos_Grupo]", ano, idGrupo);

        }


        /// <summary>
        /// Esta função apresenta a data utilizada na página de detalhe do mapa de administração dos grupos.
        /// </summary>
        /// <param name="ano">Ano de consulta dos dados</param>
        /// <param name="idGrupo">ID do grupo (Grupos Entidade)</param>
        /// <returns>DataTable com os dados do relatório de detalhe do mapa por grupo</returns>
        public DataTable getMapaGrupos_Detalhe(int ano, int idGrupo)
        {
            DataSet dataSet = gestaoVerbasDB.ExecuteDataSet("SSP_TB_GruposEntidades_MapaGrupo_Detalhe", ano, idGrupo);
            // As with the subcentre types, only the first result table is used.
            return dataSet.Tables[0];

        }



        /// <summary>
        /// Obtém a info do grupo correspondente ao centro de responsabilidade indicado
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="CR"></param>
        /// <returns></returns>
        public BE.BEGruposEntidade getIDGruposEntidadesByCentroResponsabilidade(int ano, String CR)
        {
            BE.BEGruposEntidade output =
                gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidade>("SSSP_TB_GruposEntidades_ByCentroResponsabilidade", ano, CR).FirstOrDefault();

            return output;
        }



        /// <summary>
        /// Função que permite autorizar uma PDSP ao nível do plafond PCT/UO/EITC/ECT administrativo especificado 
        /// (são automaticamente autorizadas as PDSP do estado 'SUBMETIDO_COORD')
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idPDSP"></param>
        /// <param name="Login"></param>
        /// <returns></returns>
        public void autorizaPDSP(Int16 ano,
            int idPDSP,
            String Login)
        {
            // The state change runs in its own transaction on a dedicated connection. On any error
            // it is rolled back and rethrown with the database message appended, and the
            // connection is closed in every case.
            DbConnection con = gestaoVerbasDB.CreateConnection();
            con.Open();
            DbTransaction trans = con.BeginTransaction();

            try
            {
                DSPedidosDespesa dsPedidosDespesa = new DSPedidosDespesa();

                dsPedidosDespesa.updatePedidoDespesaEstado(ano,
                                                            idPDSP,
                                                            Globals.EstadosPedidosDespesa.SUBMETIDO_DFP.ToString(),
                                                            false,
                                                            "PDSP autorizada (Autorização de Plafond) e submetida DFP",
                                                            Login,
                                                            trans,
                                                            -1);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so no partial state change is left. The new
                // exception carries only the inner message text.
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            { 
                con.Close();            
            } 
        }



        /// <summary>
        /// Função que permite devolver uma PDSP ao utilizador (regista motivo de devolução)
        /// (OBSERVAÇÃO: Na página não permite devolver estados com o estado de SUBMETIDO_COORD, uma vez que estes são "automaticamente" autorizados pelo processo de 'entupimento do plafond dos estados')
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idPDSP"></param>
        /// <param name="observacoes"></param>
        /// <param name="Login"></param>
        public void devolvePDSP(Int16 ano,
            int idPDSP,
            String observacoes,
            String Login)
        {
            // Same transaction pattern as the authorisation. The return reason and the
            // observations are recorded in the same state update.
            DbConnection con = gestaoVerbasDB.CreateConnection();
            con.Open();
            DbTransaction trans = con.BeginTransaction();

            try
            {
                DSPedidosDespesa dsPedidosDespesa = new DSPedidosDespesa();

                dsPedidosDespesa.updatePedidoDespesaEstado(ano,
                                                            idPDSP,
                                                            Globals.EstadosPedidosDespesa.DEVOLVIDO_UOEISERV.ToString(),
                                                            false,
                                                            "PDSP não autorizada (Autorização de Plafond)" + observacoes,
                                                            Login,
                                                            trans,
                                                            -1);

                trans.Commit();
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
        }




        /// <summary>
        /// Função que dada uma PDSP, obtém a informação dos centros de responsabilidade afectados pelas linhas da PDSP bem como os totais por cada CR
        /// </summary>
        /// <param name="linhasPDSP"></param>
        /// <returns></returns>
        public List<BE.DetalheCR> getCRsAgregadosPDSP(List<BE.BEPedidosDespesaLinha> linhasPDSP)
        {
            List<BE.DetalheCR> listaCRs = new List<BE.DetalheCR>();
            BE.DetalheCR detCR;
            BE.DetalheCR detCRAAdicionar;

            foreach (BE.BEPedidosDespesaLinha linha in linhasPDSP)
            {
                // Groups the lines by exact centre string. Output follows the order in which each
                // centre first appears, and an empty input gives an empty list. Find is a linear
                // scan, so the cost is quadratic in the number of distinct centres.
                detCR = listaCRs.Find(p => p.CR == linha.CentroResponsabilidade);

                if (detCR != null)
                {
                    detCR.Total += linha.Total;
                }
                else
                {
                    detCRAAdicionar = new BE.DetalheCR();
                    detCRAAdicionar.CR = linha.CentroResponsabilidade;
                    // The new entry sets only CR and Total. idGrupo keeps its default until the
                    // caller fills it in.
                    detCRAAdicionar.Total = linha.Total;
                    listaCRs.Add(detCRAAdicionar);
                }
            }

            return listaCRs;

        }



        /// <summary>
        /// Função que dada a lista de detalhes dos CRs, devolve os grupos envolvidos com os totais correspondentes
        /// </summary>
        /// <param name="listaDetCR"></param>
        /// <returns></returns>
        public List<BE.DetalheGrupo> getGruposAgregados(List<BE.DetalheCR> listaDetCR)
        {
            List<BE.DetalheGrupo> listaGrupos = new List<BE.DetalheGrupo>();
            BE.DetalheGrupo detGrupo;
            BE.DetalheGrupo detGrupoAAdicionar;

            foreach (BE.DetalheCR detCR in listaDetCR)
            {

                // Groups by detCR.idGrupo, which the caller must have set on every entry. Entries
                // still holding the default group id all fold into one group.
                detGrupo = listaGrupos.Find(p => p.idGrupo == detCR.idGrupo);

                if (detGrupo != null)
                {
                    detGrupo.Total += detCR.Total;
                }
                else
                {
                    detGrupoAAdicionar = new BE.DetalheGrupo();
                    detGrupoAAdicionar.idGrupo = detCR.idGrupo;
                    detGrupoAAdicionar.Total = detCR.Total;
                    listaGrupos.Add(detGrupoAAdicionar);
                }
            }

            return listaGrupos;

        }




        /// <summary>
        /// Função que dada uma PDSP e a lista de detalhes dos CRs envolvidos, devolve os totais agregados por cada grupo correspondente e o respectivo RCE
        /// </summary>
        /// <param name="linhasPDSP"></param>
        /// <param name="listaDetCR"></param>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public List<BE.DetalheGrupo_RCE> getGruposAgregadosRCE(List<BE.BEPedidosDespesaLinha> linhasPDSP, List<BE.DetalheCR> listaDetCR, int idGrupo)
        {
            List<BE.DetalheGrupo_RCE> listaGruposRCEs = new List<BE.DetalheGrupo_RCE>();
            BE.DetalheGrupo_RCE grupoRCE;
            BE.DetalheGrupo_RCE grupoRCEAAdicionar;
            

            foreach (BE.BEPedidosDespesaLinha linha in linhasPDSP)
            {
                BE.DetalheCR detCR;
                detCR = listaDetCR.Find(p => p.CR == linha.CentroResponsabilidade);
                // Every line's centre must already be in listaDetCR, normally built from these
                // same lines. Otherwise the whole aggregation fails.
                if (detCR == null) { throw new Exception("getGruposAgregadosRCE: Não foi possível encontrar o centro de responsabilidade nas linhas da PDSP"); }

                // Lines whose centre belongs to another group are left out; the key is then the
                // economic classifier within idGrupo.
                if (detCR.idGrupo != idGrupo) continue;
                grupoRCE = listaGruposRCEs.Find(p => p.idGrupo == idGrupo && p.idGrupo == detCR.idGrupo && p.RCE == linha.CodigoClassificadorEconomico);

                if (grupoRCE != null)
                {
                    grupoRCE.Total += linha.Total;
                }
                else
                {

                    grupoRCEAAdicionar = new BE.DetalheGrupo_RCE();
                    grupoRCEAAdicionar.idGrupo = idGrupo;
                    grupoRCEAAdicionar.RCE = linha.CodigoClassificadorEconomico;
                    grupoRCEAAdicionar.Total = linha.Total;
                    listaGruposRCEs.Add(grupoRCEAAdicionar);
                }
            }

            return listaGruposRCEs;

        }



        /// <summary>
        /// Função que dada uma PDSP obtém a lista agregada de centros de responsabilidade e RCEs envolvidos com os respectivos totais correspondentes
        /// </summary>
        /// <param name="linhasPDSP"></param>
        /// <param name="_centroResponsabilidade"></param>
        /// <returns></returns>
        public List<BE.DetalheCR_RCE> getCRs_RCEs_AgregadosPDSP(List<BE.BEPedidosDespesaLinha> linhasPDSP, String _centroResponsabilidade)
        {
            List<BE.DetalheCR_RCE> listaCRRCEsAgregados = new List<BE.DetalheCR_RCE>();
            BE.DetalheCR_RCE detCRRCE;
            BE.DetalheCR_RCE detCRRCEAAdicionar;

            foreach (BE.BEPedidosDespesaLinha linha in linhasPDSP)
            {
                // Only lines of the requested centre are counted. The comparison is ordinal string
                // equality, so differences in case or padding make lines drop out.
                if (linha.CentroResponsabilidade != _centroResponsabilidade)
                {
                    continue;
                }

                // Within one centre the key is the economic classifier, so totals are per
                // classifier for that centre.
                detCRRCE = listaCRRCEsAgregados.Find(p => p.CR == linha.CentroResponsabilidade && p.RCE == linha.CodigoClassificadorEconomico);

                if (detCRRCE != null)
                {
                    detCRRCE.Total += linha.Total;
                }
                else
                {
                    detCRRCEAAdicionar = new BE.DetalheCR_RCE();
                    detCRRCEAAdicionar.CR = linha.CentroResponsabilidade;
                    detCRRCEAAdicionar.RCE = linha.CodigoClassificadorEconomico;
                    detCRRCEAAdicionar.Total = linha.Total;
                    listaCRRCEsAgregados.Add(detCRRCEAAdicionar);
                }

            }

            return listaCRRCEsAgregados;

        }




        /// <summary>
        /// Função que dada uma PDSP obtém a lista agregada de centros de responsabilidade e subcentros com os respectivos totais correspondentes
        /// </summary>
        /// <param name="linhasPDSP"></param>
        /// <param name="_centroResponsabilidade"></param>
        /// <returns></returns>
        public List<BE.DetalheCR_Dimensoes> getCRs_Dimensoes_AgregadosPDSP(List<BE.BEPedidosDespesaLinha> linhasPDSP, String _centroResponsabilidade)
        {
            List<BE.DetalheCR_Dimensoes> listaCRDimensoes = new List<BE.DetalheCR_Dimensoes>();
            BE.DetalheCR_Dimensoes detCRDimensoes;
            BE.DetalheCR_Dimensoes detCRDimensoesAAdicionar;

            foreach (BE.BEPedidosDespesaLinha linha in linhasPDSP)
            {
                if (linha.CentroResponsabilidade != _centroResponsabilidade)
                {
                    continue;
                }

                // Within one centre the key is the subcentre, and lines with a null subcentre
                // share one entry.
                detCRDimensoes = listaCRDimensoes.Find(p => p.CR == linha.CentroResponsabilidade && p.Subcentro == linha.Subcentro);

                if (detCRDimensoes != null)
                {
                    detCRDimensoes.Total += linha.Total;
                }
                else
                {
                    detCRDimensoesAAdicionar = new BE.DetalheCR_Dimensoes();
                    detCRDimensoesAAdicionar.CR = linha.CentroResponsabilidade;
                    detCRDimensoesAAdicionar.Subcentro = linha.Subcentro;
                    detCRDimensoesAAdicionar.Total = linha.Total;
                    listaCRDimensoes.Add(detCRDimensoesAAdicionar);
                }
            }

            return listaCRDimensoes;

        }





        /// <summary>
        /// Função que dada uma PDSP obtém a lista agregada de centros de responsabilidade, subcentros e CPs com os respectivos totais correspondentes
        /// </summary>
        /// <param name="linhasPDSP"></param>
        /// <param name="_centroResponsabilidade"></param>
        /// <returns></returns>
        public List<BE.DetalheCR_Dimensoes_ComCP> getCRs_Dimensoes_ComCP_AgregadosPDSP(List<BE.BEPedidosDespesaLinha> linhasPDSP, String _centroResponsabilidade)
        {
            List<BE.DetalheCR_Dimensoes_ComCP> listaCRDimensoesComCP = new List<BE.DetalheCR_Dimensoes_ComCP>();
            BE.DetalheCR_Dimensoes_ComCP detCRDimensoesCP;
            BE.DetalheCR_Dimensoes_ComCP detCRDimensoesCPAAdicionar;

            foreach (BE.BEPedidosDespesaLinha linha in linhasPDSP)
            {
                if (linha.CentroResponsabilidade != _centroResponsabilidade)
                {
                    continue;
                }

                // The key is subcentre plus project account, which splits the subcentre totals
                // further by account.
                detCRDimensoesCP = listaCRDimensoesComCP.Find(p => p.CR == linha.CentroResponsabilidade && p.Subcentro == linha.Subcentro && p.CP == linha.ContaProjeto);

                if (detCRDimensoesCP != null)
                {
                    detCRDimensoesCP.Total += linha.Total;
                }
                else
                {
                    detCRDimensoesCPAAdicionar = new BE.DetalheCR_Dimensoes_ComCP();
                    detCRDimensoesCPAAdicionar.CR = linha.CentroResponsabilidade;
                    detCRDimensoesCPAAdicionar.Subcentro = linha.Subcentro;
                    detCRDimensoesCPAAdicionar.CP = linha.ContaProjeto;
                    detCRDimensoesCPAAdicionar.Total = linha.Total;
                    listaCRDimensoesComCP.Add(detCRDimensoesCPAAdicionar);
                }
            }

            return listaCRDimensoesComCP;

        }


        
        /// <summary>
        /// Função que obtém o valor total já cabimentado (cabimentos + compromissos + despesa) ao nível de grupo e já filtrado por RCE
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <param name="_rce"></param>
        /// <returns></returns>
        public decimal GetTotalCabimentadoPorGrupoRCE(int ano, int idGrupo, String _rce)
        {

            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand("SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoGrupoRCE(@Ano, @IDGrupo, @RCE)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.Int32, ano);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IDGrupo", DbType.Int32, idGrupo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@RCE", DbType.String, _rce);
            // The economic classifier is sent as a string parameter, so the value goes to the
            // function as data, not as SQL text.
            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand));

        }


        /// <summary>
        /// Função que obtém o valor total já cabimentado (cabimentos + compromissos + despesa) ao nível de grupo e já filtrado por RCE, 
        /// em transação
        /// </summary>
        /// <param name="ano"></param>
        /// <param name="idGrupo"></param>
        /// <param name="_rce"></param>
        /// <returns></returns>
        public decimal GetTotalCabimentadoPorGrupoRCE(int ano, int idGrupo, String _rce, DbTransaction trans)
        {

            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand("SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoGrupoRCE(@Ano, @IDGrupo, @RCE)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.Int32, ano);
            gestaoVerbasDB.AddInParameter(dbCommand, "@IDGrupo", DbType.Int32, idGrupo);
            gestaoVerbasDB.AddInParameter(dbCommand, "@RCE", DbType.String, _rce);
            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand, trans));

        }




        /// <summary>
        /// Valida se o administrador do UNIDADECENTRO/UNIDADECENTRO.SUBCENTRO em questão tem o lock indicado
        /// </summary>
        /// <param name="centroResponsabilidade"></param>
        /// <param name="subCentro"></param>
        /// <returns></returns>
        public bool IsBloqueioPlafondByAdministrador(String centroResponsabilidade, String subCentro)
        {
            bool output = false;

            DataSet dsLocks;
            dsLocks = gestaoVerbasDB.ExecuteDataSet("verbas.SSSP_TB_GruposEntidades_BloqueioPlafonds", centroResponsabilidade, subCentro);

            // No rows means no lock, so the result is false.
            if (dsLocks.Tables[0].Rows.Count != 0)
            {
                // The Existe column is read through its text form, so it must hold a value
                // bool.Parse accepts, such as "True" or "False" in any case. Anything else throws
                // FormatException.
                output = bool.Parse(dsLocks.Tables[0].Rows[0]["Existe"].ToString());
            }

            return output;
        }
    }
}
