using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for user permissions on cost centre and subcentre dimensions, delegations, roles
    /// and profiles.
    /// </summary>
    public class DSPermissaoDimensao
    {
        private Database gestaoVerbasDB;

        public DSPermissaoDimensao()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Obtêm a permissão de acesso a um determinado centro de responsabilidade para um utilizador indicado
        /// </summary>       
        /// <param name="Login"></param>
        /// <returns></returns>
        public BEPermissaoDimensao getOnePermissaoDimensao(string Login)
        {
            // Returns null when the login has no permission row. If several rows come back, only
            // the first is kept.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPermissaoDimensao>("SSSP_TB_PermissoesDimensoes", Login).FirstOrDefault();
        }


        /// <summary>
        /// Registar acesso a um dado centro de responsabilidade/Subcentro
        /// </summary>
        /// <param name="p"></param>
        public void insertPermissaoDimensao(BEPermissaoDimensao p)
        {
            // Positional order is login, centre, subcentre, expense, revenue, internal transfers,
            // delegated by, delegated at. It must follow the stored procedure's parameter order.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_PermissoesDimensoes", p.Login, p.CentroResponsabilidade, p.Subcentro, p.Despesa, p.Receita, p.TransferenciasInternas, p.DelegadoPor, p.DelegadoEm);
        }

        /// <summary>
        /// Registar acesso em lote a um dado centro de responsabilidade
        /// </summary>
        /// <param name="p"></param>
        public void insertPermissaoDimensaoEmLote(BEPermissaoDimensao p)
        {
            // The batch variant sends no subcentre, so the procedure gets one argument fewer than
            // the single insert.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_PermissoesDimensoesEmLote", p.Login, p.CentroResponsabilidade, p.Despesa, p.Receita, p.TransferenciasInternas, p.DelegadoPor, p.DelegadoEm);

        }

        /// <summary>
        /// Atualiza o registo de acesso a um dado centro de responsabilidade/Subcentro
        /// </summary>
        /// <param name="p"></param>
        public void updatePermissaoDimensao(BEPermissaoDimensao p)
        {
            // Same argument order as the insert. Keep the two in step when the procedure changes.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_PermissoesDimensoes", p.Login, p.CentroResponsabilidade, p.Subcentro, p.Despesa, p.Receita, p.TransferenciasInternas, p.DelegadoPor, p.DelegadoEm);
        }

        /// <summary>
        /// Remove o registo de acesso a um dado centro de responsabilidade/Subcentro
        /// </summary>
        /// <param name="Login"></param>
        public void deletePermissaoDimensao(string Login)
        {
            // Sends only the login to the same procedure that the two-argument overload calls with
            // three values.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PermissoesDimensoes", Login);
        }

        /// <summary>
        /// Remove o registo de acesso a um dado centro de responsabilidade em lote
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="CentroResponsabilidade"></param>
        public void deletePermissaoDimensaoEmLote(string Login, string CentroResponsabilidade)
        {
            // The batch delete is scoped by login and cost centre together.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PermissoesDimensoesEmLote", Login, CentroResponsabilidade);
        }

        /// <summary>
        /// Listagem de acesso aos diferentes centros de responsabilidade por Utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<BEPermissaoDimensao> getListPermissaoDimensao(string Login)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPermissaoDimensao>("SSP_TB_PermissoesDimensoes", Login).ToList();
        }

        /// <summary>
        /// Devolve o acesso a um CR especifico partindo do Login do utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="CentroResponsabilidade"></param>
        /// <returns></returns>
        public List<BEPermissaoDimensao> getListAcessoUtilizador(string Login, string CentroResponsabilidade)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPermissaoDimensao>("SSP_TB_AcessoUtilizador", Login, CentroResponsabilidade).ToList();
        }

        /// <summary>
        /// Obtêm a listagem de acesso aos Subcentros por utilizador
        /// </summary>
        /// <param name="Login">Login do Utilizador</param>
        /// <returns></returns>
        public DataTable getListAcessoDimensao(string Login)
        {
            // The budget user profile's name is sent as the second argument, so the result is
            // limited to that profile.
            return gestaoVerbasDB.ExecuteDataSet("SSP_AcessosDimensoes", Login, Globals.PerfisGestaoVerbas.UtilizadorGestaoVerbas.ToString()).Tables[0];
        }

        /// <summary>
        /// Listagem de utilizadores a quem foram atribuídas Permissões por Dimensão por CR e Subcentro (listagem ainda sem delegação por CR, Subcentro, Despesas)
        /// </summary>
        /// <param name="CentroResponsabilidade"></param>
        /// <param name="Subcentro"></param>
        /// <returns></returns>
        public DataTable getListUtilizadoresPermissaoDimensao(string CentroResponsabilidade, string Subcentro)
        {
            return gestaoVerbasDB.ExecuteDataSet("SSP_UtilizadoresAcessoDimensoes", CentroResponsabilidade, Subcentro).Tables[0];
        }

        /// <summary>
        /// Listagem de cargos por utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public DataTable getListCargos(string Login)
        {
            return gestaoVerbasDB.ExecuteDataSet("SSP_CargosUtilizador", Login).Tables[0]; ;
        }

        /// <summary>
        /// Listagem de perfis por utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public DataTable getListPerfisUtilizador(string Login)
        {
            return gestaoVerbasDB.ExecuteDataSet("SSP_PerfisUtilizador", Login).Tables[0]; ;
        }

        /// <summary>
        /// Takes no filter and returns one table covering every user the procedure includes.
        /// </summary>
        public DataTable getListPermissaoDimensaoTodosUtilizadores()
        {
            // Obtêm as dimensões de todos os utilizadores activos no DALVOTRO2
            return gestaoVerbasDB.ExecuteDataSet("SSP_AcessosDimensoesTodosUtilizadores").Tables[0]; ;
        }

        ///<summary>
        /// Mostra as delegações feitas por um utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="PerfilID"></param>
        /// <returns></returns>
        public DataTable getDelegacoesPerfilUtilizador(string Login, string PerfilID)
        {
            return gestaoVerbasDB.ExecuteDataSet("SSP_DelegacoesPerfilUtilizador", Login, PerfilID).Tables[0];
        }

        ///<summary>
        /// Mostra as delegações feitas por um utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="PerfilID"></param>
        /// <returns></returns>
        public DataTable getDelegacoesPerfilUtilizador_CodigoEntidade(string Login, string PerfilID, string CodigoEntidade, string CodigoTipoEntidade)
        {
            // Same as the overload above, further narrowed by entity code and entity type code, in
            // that order.
            return gestaoVerbasDB.ExecuteDataSet("SSP_DelegacoesPerfilUtilizador_CodigoEntidade", Login, PerfilID, CodigoEntidade, CodigoTipoEntidade).Tables[0];
        }

        /// <summary>
        /// Retorna um datatable com todas as delegações efetuadas por um utilizador (perfis e dimensões)
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public DataTable getDelegacoesPorUtilizador(string Login)
        {
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_Delegacoes_PorUtilizador", Login).Tables[0];
        }

        /// <summary>
        /// Retorna as permissões de dimensões do utilizador
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Dimensoes"></param>
        /// <returns></returns>
        public DataTable getDelegacoesDimensoesUtilizador(string Login, string Dimensoes)
        {
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_DelegacoesDimensoesUtilizador", Login, Dimensoes).Tables[0];
        }

        /// <summary>
        /// Registar acesso a um dado centro de responsabilidade/Subcentro
        /// </summary>
        public void insertDelegacaoDimensoesUtilizador(string Login, string NomeUtilizador, string CentroResponsabilidade, string Subcentro,
                                bool Despesa, bool Receita, bool TransferenciasInternas, string DelgadoPor)
        {
            // The order differs from insertPermissaoDimensao: the user name follows the login, and
            // no delegation date is sent.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_PermissoesDimensoes_Delegacao", Login, NomeUtilizador, CentroResponsabilidade, Subcentro,
                                                                        Despesa, Receita, TransferenciasInternas, DelgadoPor);
        }

        public void updateUltimoAcessoUtilizador(string Login)
        {
            // Only the login is passed; the value written comes from the stored procedure.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_Utilizadores_UltimoAcesso", Login);
        }

        /// <summary>
        /// Un-deleganção de dimensões a utilizadores
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Dimensoes"></param>
        public void deletePermissaoDimensao(string Login, string Dimensoes)
        {
            // BEDimensao splits the combined dimension string into centre and subcentre, so the
            // string must be in the format that constructor accepts.
            BEDimensao bedim = new BEDimensao(Dimensoes);
            // Same procedure as the one-argument delete, but called with login, centre and
            // subcentre.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PermissoesDimensoes", Login, bedim.CentroResponsabilidade, bedim.Subcentro);
        }

    }
}
