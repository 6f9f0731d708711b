/*
 * Reads and writes internal budget transfers, their transfer rules and their subcentre-type
 * groups, along with the state changes made while a transfer is validated. Each method is a single
 * stored-procedure or scalar call through one Enterprise Library Database object, which the
 * constructor creates. Result rows are mapped onto the BE types by ExecuteSprocAccessor. Most
 * calls pass their values by position, so the order of the arguments must match the order of the
 * procedure's parameters. The overhead-correction path first validates the debit side elsewhere,
 * then inserts with fixed type, state and audit values inside the caller's transaction, and
 * returns the new ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;

using JalvoVan.DALVOTRO.GV.Base.BE;

using System.Data.Common;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Holds no state besides the Database handle, so each instance is independent and a caller can
    /// create one wherever needed.
    /// </summary>
    public class DSTransferenciaInterna
    {
        /// <summary>
        /// Created once per instance in the constructor and reused by every method, including the
        /// commands built inside the two ID-returning inserts.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSTransferenciaInterna()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // The connection is resolved from configuration by this ID, so a missing or wrong
            // entry fails here at construction rather than on the first query.
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        //Métodos de CRUD até não haver + necessidade //

        public BETransferenciaInterna getOneTransferenciaInterna(short Ano, int Id)
        {
            // ExecuteSprocAccessor is lazy, so FirstOrDefault runs the procedure, maps only the
            // first row and gives null when (Ano, Id) matches nothing.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciaInterna>("verbas.SSSP_TB_TransferenciasInternas", Ano, Id).FirstOrDefault();
        }

        public void insertTransferenciaInterna(BETransferenciaInterna t)
        {
            // The values are matched to the procedure's discovered parameters by position, with
            // t.ID filling the last slot. Nothing is read back, so a caller needing the new ID
            // should use the overload with the out parameter.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_TransferenciasInternas", t.Ano, t.CentroResponsabilidadeDebito,
                t.CentroResponsabilidadeDebitoDescricao, t.SubCentroDebito, t.SubCentroDebitoDescricao, t.ContaProjetoDebito,
                t.CentroResponsabilidadeCredito, t.CentroResponsabilidadeCreditoDescricao, t.SubCentroCredito,
                t.SubCentroCreditoDescricao, t.ContaProjetoCredito, t.Valor, t.TipoTransferenciasInternas,
                t.TipoTransferenciasInternasDescricao, t.DataPretendidaEfectivacao, t.Estado, t.Observacoes, t.InseridoEm,
                t.InseridoPor_Nome, t.InseridoPor, t.AlteradoEm, t.AlteradoPor_Nome, t.AlteradoPor, t.ID);
        }

        /// <summary>
        /// Ano and ID lead the list here, as the key of the row being changed, unlike the insert,
        /// where ID comes last.
        /// </summary>
        public void updateTransferenciaInterna(BETransferenciaInterna t)
        {
            // Positional like the insert, but this omits the inserted-on fields, so the
            // procedure's signature differs from the insert's.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_TransferenciasInternas", t.Ano, t.ID, t.CentroResponsabilidadeDebito,
                t.CentroResponsabilidadeDebitoDescricao, t.SubCentroDebito, t.SubCentroDebitoDescricao, t.ContaProjetoDebito,
                t.CentroResponsabilidadeCredito, t.CentroResponsabilidadeCreditoDescricao, t.SubCentroCredito,
                t.SubCentroCreditoDescricao, t.ContaProjetoCredito, t.Valor, t.TipoTransferenciasInternas,
                t.TipoTransferenciasInternasDescricao, t.DataPretendidaEfectivacao, t.Estado, t.Observacoes, t.AlteradoEm,
                t.AlteradoPor_Nome, t.AlteradoPor);
        }

        public void deleteTransferenciaInterna(short Ano, int Id)
        {
            // Runs on its own connection with no transaction, so the delete is committed as soon
            // as the call returns.
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_TransferenciasInternas", Ano, Id);
        }

        //use this overload when need to participate on a transaction
        public void deleteTransferenciaInterna(short Ano, int Id, DbTransaction trans)
        {
            // The command is enlisted in trans. Committing or rolling back, and closing the
            // connection, stay with whoever owns trans.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_TransferenciasInternas", Ano, Id);
        }

        /********************
         * INSERT para stored procedure de uma T.I. feita pelo utilizador
         *******************/
        public void insertTransferenciaInterna(BETransferenciaInterna p, out int idTI)
        {
            // idTI keeps this 0 only until the read after execution; if the procedure call throws,
            // the exception reaches the caller instead.
            idTI = 0;

            // Unlike the positional overload, this builds the command with named parameters, so
            // their order here does not have to match the procedure's.
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("ISP_TB_TransferenciasInternas");

            // Ano is a short but is sent as Int32, which widens without loss.
            gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, p.Ano);
            
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeDebito", DbType.String, p.CentroResponsabilidadeDebito);
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeDebitoDescricao", DbType.String, p.CentroResponsabilidadeDebitoDescricao);
            
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroDebito", DbType.String, p.SubCentroDebito);
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroDebitoDescricao", DbType.String, p.SubCentroDebitoDescricao);
            
            gestaoVerbasDB.AddInParameter(cmd, "@ContaProjetoDebito", DbType.String, p.ContaProjetoDebito);
            
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeCredito", DbType.String, p.CentroResponsabilidadeCredito);
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeCreditoDescricao", DbType.String, p.CentroResponsabilidadeCreditoDescricao);
            
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroCredito", DbType.String, p.SubCentroCredito);
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroCreditoDescricao", DbType.String, p.SubCentroCreditoDescricao);
            
            gestaoVerbasDB.AddInParameter(cmd, "@ContaProjetoCredito", DbType.String, p.ContaProjetoCredito);
            
            gestaoVerbasDB.AddInParameter(cmd, "@Valor", DbType.Decimal, p.Valor);
            
            gestaoVerbasDB.AddInParameter(cmd, "@TipoTransferenciasInternas", DbType.String, p.TipoTransferenciasInternas);
            gestaoVerbasDB.AddInParameter(cmd, "@TipoTransferenciasInternasDescricao", DbType.String, p.TipoTransferenciasInternasDescricao);
            
            gestaoVerbasDB.AddInParameter(cmd, "@DataPretendidaEfectivacao", DbType.DateTime, p.DataPretendidaEfectivacao);
            
            gestaoVerbasDB.AddInParameter(cmd, "@Estado", DbType.String, p.Estado);
            gestaoVerbasDB.AddInParameter(cmd, "@Observacoes", DbType.String, p.Observacoes);
            
            gestaoVerbasDB.AddInParameter(cmd, "@InseridoEm", DbType.DateTime, p.InseridoEm);
            gestaoVerbasDB.AddInParameter(cmd, "@InseridoPor_Nome", DbType.String, p.InseridoPor_Nome);
            gestaoVerbasDB.AddInParameter(cmd, "@InseridoPor", DbType.String, p.InseridoPor);
            
            gestaoVerbasDB.AddInParameter(cmd, "@AlteradoEm", DbType.DateTime, p.AlteradoEm);
            gestaoVerbasDB.AddInParameter(cmd, "@AlteradoPor_Nome", DbType.String, p.AlteradoPor_Nome);
            gestaoVerbasDB.AddInParameter(cmd, "@AlteradoPor", DbType.String, p.AlteradoPor);

            gestaoVerbasDB.AddOutParameter(cmd, "@ID", DbType.Int32, p.ID);

            // Runs without a transaction, so the row is committed when this returns.
            gestaoVerbasDB.ExecuteNonQuery(cmd);

            // The output value is read only after execution. If the procedure leaves @ID as
            // DBNull, this cast throws InvalidCastException.
            idTI = (int)gestaoVerbasDB.GetParameterValue(cmd, "@ID");
        }

        /// <summary>
        /// Obtém Lista dos tipos possíveis de transferência Interna
        /// </summary>
        /// <returns></returns>
        public DataTable getListTipoTransferenciasInternas()
        {
            // Only the first result set is returned; any further tables the procedure produces are
            // dropped.
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_TipoTransferenciasInternas").Tables[0];
        }

        #region Métodos de Pesquisa

        /// <summary>
        /// Gets the internal transfers matching the given filters
        /// </summary>
        /// <returns>Returns a list of internal transfers</returns>
        public List<BETransferenciaInterna_List> getListTransferenciaInterna(short Ano, string Login, string CentroResponsabilidadeDebito, string CentroResponsabilidadeCredito, string ContaProjetoDebito, string ContaProjetoCredito, string Estado)
        {
            // The seven filters go in this fixed order. ToList forces the lazy accessor to run and
            // close its reader before the method returns.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciaInterna_List>("SSP_GetTransferenciasInternas",
                Ano,
                Login,
                CentroResponsabilidadeDebito,
                CentroResponsabilidadeCredito,
                ContaProjetoDebito,
                ContaProjetoCredito,
                Estado).ToList();
        }

        #endregion

        /// <summary>
        /// Altera o estado de uma transferência interna
        /// </summary>
        /// <param name="Ano"></param>
        /// <param name="Id"></param>
        /// <param name="Estado"></param>
        /// <param name="Nome"></param>
        /// <param name="Login"></param>
        public void updateTransferenciaInterna_AlteraEstado(short Ano, int Id, string Estado, string Nome, string Login)
        {
            // The state change, together with the changer's name and login, is sent by position in
            // that order.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_TransferenciasInternas_AlteraEstado", Ano, Id, Estado, Nome, Login);
        }

        /// <summary>
        /// Atualiza o estado (Não Retificado / Pré-validada), o motivo e o último utilizador a alterar.
        /// Usado na 1ª validação da transferência por parte da UO (com orçamento suficiente)
        /// </summary>
        /// <param name="Ano"></param>
        /// <param name="Id"></param>
        /// <param name="Estado"></param>
        /// <param name="Observavoes"></param>
        /// <param name="Nome"></param>
        /// <param name="Login"></param>
        public void updateTransferenciaInterna_ValidacaoADM(short Ano, int Id, string Estado, string Observavoes, string Nome, string Login)
        {
            // Same argument shape as the UO validation below; only the procedure differs, so the
            // two calls must not be swapped.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_TransferenciasInternas_Validacao", Ano, Id, Estado, Observavoes, Nome, Login);
        }

        /// <summary>
        /// Atualiza o estado (Não Retificado / Preenchido), o motivo e o último utilizador a alterar.
        /// Usado na 2ª Validação do utilizador da UO, na base de que já foi feito o reforço de verba
        /// </summary>
        /// <param name="Ano"></param>
        /// <param name="Id"></param>
        /// <param name="Estado"></param>
        /// <param name="Observavoes"></param>
        /// <param name="Nome"></param>
        /// <param name="Login"></param>
        public void updateTransferenciaInterna_ValidacaoUO(short Ano, int Id, string Estado, string Observavoes, string Nome, string Login)
        {
            // Passes the observations text in the slot after Estado, as in the ADM validation.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_TransferenciasInternas_ValidacaoUO", Ano, Id, Estado, Observavoes, Nome, Login);
        }

        /// <summary>
        /// Looks up the rule for one year and one debit group/account to credit group/account pair;
        /// null when no rule exists for that combination.
        /// </summary>
        public BETransferenciasInternasRegras getOneTransferenciaInternaRegra(short Ano, string Grupo_Debito, string CP_Debito, string Grupo_Credito, string CP_Credito)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciasInternasRegras>("SSSP_TB_TransferenciasInternasRegras", Ano, Grupo_Debito, CP_Debito, Grupo_Credito, CP_Credito).FirstOrDefault();
        }

        public string DaGrupoDoTipoSubcentro(short ano, string tipoSC, string dimensoes)
        {
            // ExecuteScalar returns the first column of the first row. A missing row gives null,
            // which the cast passes through, but a DBNull value would make the string cast throw.
            return (string)gestaoVerbasDB.ExecuteScalar("verbas.SSSP_GetTransferenciasInternasGrupo", ano, tipoSC, dimensoes);
        }

        public List<BETransferenciasInternasRegras> getListRegrasTransferenciaInterna(short Ano)
        {
            // Every rule of the given year is materialised at once by ToList.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciasInternasRegras>("SSP_GetRegrasTransferenciasInternas", Ano).ToList();
        }

        public void deleteRegraTransferenciaInterna(short Ano, string GrupoTipoSubCentro_Debito, string ContaProjeto_Debito, string GrupoTipoSubCentro_Credito, string ContaProjeto_Credito)
        {
            // The five values form the rule's key, so all five must match for a row to be removed.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_TransferenciasInternasRegras", Ano, GrupoTipoSubCentro_Debito, ContaProjeto_Debito, GrupoTipoSubCentro_Credito, ContaProjeto_Credito);
        }

        public void insertRegraTransferenciaInterna(short Ano, string GrupoTipoSubCentro_Debito, string ContaProjeto_Debito, string GrupoTipoSubCentro_Credito, string ContaProjeto_Credito, bool RequerValidacao)
        {
            // RequerValidacao is the one non-key value; the other five form the same key the
            // delete and lookup use.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_TransferenciasInternasRegra", Ano, GrupoTipoSubCentro_Debito, ContaProjeto_Debito, GrupoTipoSubCentro_Credito, ContaProjeto_Credito, RequerValidacao);
        }

        public List<BETransferenciasInternasGrupos> getListTransferenciaInternaGrupos()
        {
            // Takes no year, unlike the other group methods, so the list spans whatever the
            // procedure returns for all years.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciasInternasGrupos>("SSP_GetTransferenciasInternasGrupos").ToList();
        }

        public void deleteGrupoTransferenciaInterna(short Ano, string TipoSubCentro)
        {
            // Groups are keyed by year and subcentre type, as in the lookup below.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_TransferenciasInternasGrupos", Ano, TipoSubCentro);
        }

        public void insertGrupoTransferenciaInterna(short Ano, string TipoSubCentro, string GrupoCodigo)
        {
            // Maps one subcentre type to a group code for the given year.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_TransferenciasInternasGrupos", Ano, TipoSubCentro, GrupoCodigo);
        }

        public BETransferenciasInternasGrupos getOneTransferenciaInternaGrupo(short Ano, string TipoSubCentro)
        {
            // Null when that subcentre type has no group in that year.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciasInternasGrupos>("SSSP_TB_TransferenciasInternasGrupos", Ano, TipoSubCentro).FirstOrDefault();
        }
        /// <summary>
        /// Creates an overhead-correction transfer inside the caller's transaction and returns its
        /// new ID. Type, state and audit fields are set here, not taken from the caller, and the
        /// debit side is validated before anything is written.
        /// </summary>
        public int criaTransferenciaInternaParaRetificacaoDeOverheads(short Ano, 
                                string CentroResponsabilidadeDebito, string CentroResponsabilidadeDebitoDescricao, 
                                string SubCentroDebito, string SubCentroDebitoDescricao, string ContaProjetoDebito, 
                                string CentroResponsabilidadeCredito, string CentroResponsabilidadeCreditoDescricao, 
                                string SubCentroCredito, string SubCentroCreditoDescricao, string ContaProjetoCredito, 
                                decimal Valor, DateTime Data, string Observacoes,
                                string UtilizadorLogin, string UtilizadorNome, DbTransaction trans)
        {
            // A separate data object does the check. It is not given trans, so the validation does
            // not run inside the caller's transaction.
            DSDimensao dSDimensao = new DSDimensao();
            string erro = "";
            // Only the debit side (centre, subcentre, account) and the amount are checked. The
            // credit side goes in without this check.
            bool valido = dSDimensao.LancamentoValidoParaDimensao(Ano, CentroResponsabilidadeDebito, SubCentroDebito, ContaProjetoDebito, Valor, out erro);
            if (!valido)
            {
                // Thrown before any command is built, so a failed check writes nothing. The
                // message the check returns is appended to the fixed text.
                throw new GestaoVerbasException("Não foi possível lançar a Transferência Interna. " + erro);
            }

            // The stored type is the enum member's name, and its description comes from the
            // GetStringDescriptionValue extension. permiteAlteracoes compares against that same
            // name.
            string TipoTransferenciasInternas = Globals.TiposTransferenciaInterna.GR_DISTR_OVH.ToString();
            string TipoTransferenciasInternasDescricao = Globals.TiposTransferenciaInterna.GR_DISTR_OVH.GetStringDescriptionValue();
            // Every transfer created here starts in the same state, whatever the caller wants.
            string Estado = Globals.EstadoTransferenciaInterna.PARA_PROCESSAMENTO.ToString();

            // One timestamp feeds both the inserted-on and altered-on fields, so the two are equal
            // on creation.
            DateTime tiDateStamp = DateTime.Now;
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_TransferenciasInternas");
            gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, Ano);
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeDebito", DbType.String, CentroResponsabilidadeDebito);
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeDebitoDescricao", DbType.String, CentroResponsabilidadeDebitoDescricao); 
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroDebito", DbType.String, SubCentroDebito);
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroDebitoDescricao", DbType.String, SubCentroDebitoDescricao);
            gestaoVerbasDB.AddInParameter(cmd, "@ContaProjetoDebito", DbType.String, ContaProjetoDebito);
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeCredito", DbType.String, CentroResponsabilidadeCredito);
            gestaoVerbasDB.AddInParameter(cmd, "@CentroResponsabilidadeCreditoDescricao", DbType.String, CentroResponsabilidadeCreditoDescricao);   
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroCredito", DbType.String, SubCentroCredito);
            gestaoVerbasDB.AddInParameter(cmd, "@SubCentroCreditoDescricao", DbType.String, SubCentroCreditoDescricao);    
            gestaoVerbasDB.AddInParameter(cmd, "@ContaProjetoCredito", DbType.String, ContaProjetoCredito);        
            gestaoVerbasDB.AddInParameter(cmd, "@Valor", DbType.Decimal, Valor);        
            gestaoVerbasDB.AddInParameter(cmd, "@TipoTransferenciasInternas", DbType.String, TipoTransferenciasInternas);
            gestaoVerbasDB.AddInParameter(cmd, "@TipoTransferenciasInternasDescricao", DbType.String, TipoTransferenciasInternasDescricao);       
            gestaoVerbasDB.AddInParameter(cmd, "@DataPretendidaEfectivacao", DbType.DateTime, Data);      
            gestaoVerbasDB.AddInParameter(cmd, "@Estado", DbType.String, Estado);
            gestaoVerbasDB.AddInParameter(cmd, "@Observacoes", DbType.String, Observacoes);
            gestaoVerbasDB.AddInParameter(cmd, "@InseridoEm", DbType.DateTime, tiDateStamp);
            gestaoVerbasDB.AddInParameter(cmd, "@InseridoPor_Nome", DbType.String, UtilizadorNome);
            gestaoVerbasDB.AddInParameter(cmd, "@InseridoPor", DbType.String, UtilizadorLogin);
            gestaoVerbasDB.AddInParameter(cmd, "@AlteradoEm", DbType.DateTime, tiDateStamp);
            gestaoVerbasDB.AddInParameter(cmd, "@AlteradoPor_Nome", DbType.String, UtilizadorNome);
            gestaoVerbasDB.AddInParameter(cmd, "@AlteradoPor", DbType.String, UtilizadorLogin);
            // The fourth argument is the parameter size. The procedure fills the value, which is
            // read once execution ends.
            gestaoVerbasDB.AddOutParameter(cmd, "@ID", DbType.Int32, 0);

            // Runs inside trans. The ID returned below points to a real row only if the caller
            // later commits.
            gestaoVerbasDB.ExecuteNonQuery(cmd, trans);

            // As in the other insert, a DBNull @ID would make this cast throw.
            int idTi = (int)gestaoVerbasDB.GetParameterValue(cmd, "@ID");

            return idTi;
        }

        /// <summary>
        /// Gets the internal transfers created for overhead corrections
        /// </summary>
        /// <returns>Returns a list of internal transfers</returns>
        public List<BETransferenciaInterna_List> getListTransferenciaInternaDeRetificacaoDeOverheads()
        {
            // Takes no filter; whatever selection is made happens inside the procedure.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETransferenciaInterna_List>("verbas.SSP_GetTransferenciasInternasDeRetificacaoDeOverheads").ToList();
        }

        /// <summary>
        /// Verifica se a transferência interna é de Retificação de Overheads para efetuar as devidas alterações permitidas
        /// </summary>
        /// <param name="tipoTransferencia"></param>
        /// <returns></returns>
        public bool permiteAlteracoes(String tipoTransferencia)
        {
            // Ordinal, case-sensitive comparison with the enum name, so only the exact
            // "GR_DISTR_OVH" blocks changes. Every other value, null included, returns true.
            if (tipoTransferencia == Globals.TiposTransferenciaInterna.GR_DISTR_OVH.ToString()) return false;
            return true;
        }

    }
}
