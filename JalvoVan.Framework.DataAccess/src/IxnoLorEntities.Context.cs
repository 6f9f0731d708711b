/*
 * Provides a typed Entity Framework object context over one model container. It offers lazily
 * created ObjectSet properties for querying, AddTo methods for inserting, and wrappers around
 * mapped database functions. Every set name and function name is a string resolved against the
 * default container given in each constructor, so a set renamed in the model must be changed in
 * both its property and its AddTo method. Each function wrapper turns its arguments into
 * ObjectParameters and runs the import through ExecuteFunction on this context's connection.
 */
using System;
using System.Data.Objects;


namespace JalvoVan.Framework.DataAccess
{

    /// <summary>
    /// Inherits connection handling, change tracking and SaveChanges from ObjectContext. The fields
    /// below hold one ObjectSet per entity set for the life of this instance.
    /// </summary>
    public class IxnoLorEntities : ObjectContext
    {
        /// <summary>
        /// Each of these fields stays null until its matching property is first read.
        /// </summary>
        private ObjectSet<VW_FuncionalidadesEVistas> _VW_FuncionalidadesEVistas;
        private ObjectSet<VW_UtilizadorPerfis> _VW_UtilizadorPerfis;
        private ObjectSet<AplicacaoPerfis> _AplicacaoPerfis;
        private ObjectSet<Funcionalidades> _Funcionalidades;
        private ObjectSet<BloqueiaAcessosFuncionalidade> _BloqueiaAcessosFuncionalidade;
        private ObjectSet<BloqueiaAcessosFuncionalidadePorEntidade> _BloqueiaAcessosFuncionalidadePorEntidade;
        private ObjectSet<FuncionalidadePerfisPermissoes> _FuncionalidadePerfisPermissoes;
        private ObjectSet<UtilizadorPerfis> _UtilizadorPerfis;
        private ObjectSet<FuncionalidadesAjudas> _FuncionalidadesAjudas;

        /// <summary>
        /// Reads the connection from the named connection string "IxnoLorEntities". The second
        /// argument is the default container name used to resolve set names.
        /// </summary>
        public IxnoLorEntities()
            : base("name=IxnoLorEntities", "IxnoLorEntities")
        {
            // With lazy loading on, a navigation property of an entity loaded by this context
            // fetches its related data on first access. Each such access issues its own query and
            // needs the context to be still open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Accepts either a full entity connection string or a "name=..." reference to a configured
        /// one, with the same default container as the parameterless constructor.
        /// </summary>
        public IxnoLorEntities(string connectionString)
            : base(connectionString, "IxnoLorEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Wraps a connection built by the caller. The container name is still passed so that the
        /// string set names below resolve.
        /// </summary>
        public IxnoLorEntities(System.Data.EntityClient.EntityConnection connection)
            : base(connection, "IxnoLorEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<VW_FuncionalidadesEVistas> VW_FuncionalidadesEVistas
        {
            get
            {
                // Creates the set on first access and returns that same instance afterwards. The
                // string must equal the entity set name in the model's container, or
                // CreateObjectSet fails.
                if ((this._VW_FuncionalidadesEVistas == null))
                {
                    this._VW_FuncionalidadesEVistas = base.CreateObjectSet<VW_FuncionalidadesEVistas>("VW_FuncionalidadesEVistas");
                }
                return this._VW_FuncionalidadesEVistas;
            }
        }

        public ObjectSet<VW_UtilizadorPerfis> VW_UtilizadorPerfis
        {
            get
            {
                if ((this._VW_UtilizadorPerfis == null))
                {
                    // Same create-once pattern: later reads of VW_UtilizadorPerfis on this context
                    // reuse this ObjectSet.
                    this._VW_UtilizadorPerfis = base.CreateObjectSet<VW_UtilizadorPerfis>("VW_UtilizadorPerfis");
                }
                return this._VW_UtilizadorPerfis;
            }
        }

        public ObjectSet<AplicacaoPerfis> AplicacaoPerfis
        {
            get
            {
                if ((this._AplicacaoPerfis == null))
                {
                    // Queries built from this set run against the connection of this context
                    // instance.
                    this._AplicacaoPerfis = base.CreateObjectSet<AplicacaoPerfis>("AplicacaoPerfis");
                }
                return this._AplicacaoPerfis;
            }
        }

        public ObjectSet<Funcionalidades> Funcionalidades
        {
            get
            {
                if ((this._Funcionalidades == null))
                {
                    // The generic type and the set name must agree with the model, since both are
                    // passed to CreateObjectSet.
                    this._Funcionalidades = base.CreateObjectSet<Funcionalidades>("Funcionalidades");
                }
                return this._Funcionalidades;
            }
        }

        public ObjectSet<BloqueiaAcessosFuncionalidade> BloqueiaAcessosFuncionalidade
        {
            get
            {
                if ((this._BloqueiaAcessosFuncionalidade == null))
                {
                    // Cached like the other sets, so changes tracked through this set are saved by
                    // this context's SaveChanges.
                    this._BloqueiaAcessosFuncionalidade = base.CreateObjectSet<BloqueiaAcessosFuncionalidade>("BloqueiaAcessosFuncionalidade");
                }
                return this._BloqueiaAcessosFuncionalidade;
            }
        }

        public ObjectSet<BloqueiaAcessosFuncionalidadePorEntidade> BloqueiaAcessosFuncionalidadePorEntidade
        {
            get
            {
                if ((this._BloqueiaAcessosFuncionalidadePorEntidade == null))
                {
                    // Same lazy creation as above, keyed only by the null check on the backing
                    // field.
                    this._BloqueiaAcessosFuncionalidadePorEntidade = base.CreateObjectSet<BloqueiaAcessosFuncionalidadePorEntidade>("BloqueiaAcessosFuncionalidadePorEntidade");
                }
                return this._BloqueiaAcessosFuncionalidadePorEntidade;
            }
        }

        public ObjectSet<FuncionalidadePerfisPermissoes> FuncionalidadePerfisPermissoes
        {
            get
            {
                if ((this._FuncionalidadePerfisPermissoes == null))
                {
                    // Created once per context, so a new IxnoLorEntities starts with an empty
                    // cache for this set.
                    this._FuncionalidadePerfisPermissoes = base.CreateObjectSet<FuncionalidadePerfisPermissoes>("FuncionalidadePerfisPermissoes");
                }
                return this._FuncionalidadePerfisPermissoes;
            }
        }

        public ObjectSet<UtilizadorPerfis> UtilizadorPerfis
        {
            get
            {
                if ((this._UtilizadorPerfis == null))
                {
                    // Reused on every later read of UtilizadorPerfis.
                    this._UtilizadorPerfis = base.CreateObjectSet<UtilizadorPerfis>("UtilizadorPerfis");
                }
                return this._UtilizadorPerfis;
            }
        }

        public ObjectSet<FuncionalidadesAjudas> FuncionalidadesAjudas
        {
            get
            {
                if ((this._FuncionalidadesAjudas == null))
                {
                    // The last set follows the same pattern; each property owns exactly one
                    // backing field.
                    this._FuncionalidadesAjudas = base.CreateObjectSet<FuncionalidadesAjudas>("FuncionalidadesAjudas");
                }
                return this._FuncionalidadesAjudas;
            }
        }


        public void AddToVW_FuncionalidadesEVistas(VW_FuncionalidadesEVistas vW_FuncionalidadesEVistas)
        {
            // AddObject puts the entity in the Added state under the named set. Nothing reaches
            // the database until SaveChanges is called on this context.
            base.AddObject("VW_FuncionalidadesEVistas", vW_FuncionalidadesEVistas);
        }

        public void AddToVW_UtilizadorPerfis(VW_UtilizadorPerfis vW_UtilizadorPerfis)
        {
            // The set name string must match the one used by the VW_UtilizadorPerfis property so
            // both address the same set.
            base.AddObject("VW_UtilizadorPerfis", vW_UtilizadorPerfis);
        }

        public void AddToAplicacaoPerfis(AplicacaoPerfis aplicacaoPerfis)
        {
            // Adds one entity in the Added state; it is inserted when SaveChanges runs.
            base.AddObject("AplicacaoPerfis", aplicacaoPerfis);
        }

        public void AddToFuncionalidades(Funcionalidades funcionalidades)
        {
            // Same pattern: the entity is tracked as Added under the "Funcionalidades" set.
            base.AddObject("Funcionalidades", funcionalidades);
        }

        public void AddToBloqueiaAcessosFuncionalidade(BloqueiaAcessosFuncionalidade bloqueiaAcessosFuncionalidade)
        {
            // Queues an insert for the BloqueiaAcessosFuncionalidade set on the next SaveChanges.
            base.AddObject("BloqueiaAcessosFuncionalidade", bloqueiaAcessosFuncionalidade);
        }

        public void AddToBloqueiaAcessosFuncionalidadePorEntidade(BloqueiaAcessosFuncionalidadePorEntidade bloqueiaAcessosFuncionalidadePorEntidade)
        {
            // Tracked as Added in the BloqueiaAcessosFuncionalidadePorEntidade set.
            base.AddObject("BloqueiaAcessosFuncionalidadePorEntidade", bloqueiaAcessosFuncionalidadePorEntidade);
        }

        public void AddToFuncionalidadePerfisPermissoes(FuncionalidadePerfisPermissoes funcionalidadePerfisPermissoes)
        {
            // Queues the entity for insertion into FuncionalidadePerfisPermissoes.
            base.AddObject("FuncionalidadePerfisPermissoes", funcionalidadePerfisPermissoes);
        }

        public void AddToUtilizadorPerfis(UtilizadorPerfis utilizadorPerfis)
        {
            // Adds the entity to the UtilizadorPerfis set in the Added state.
            base.AddObject("UtilizadorPerfis", utilizadorPerfis);
        }

        public void AddToFuncionalidadesAjudas(FuncionalidadesAjudas funcionalidadesAjudas)
        {
            // Same pattern for the FuncionalidadesAjudas set.
            base.AddObject("FuncionalidadesAjudas", funcionalidadesAjudas);
        }


        /// <summary>
        /// Runs the GetAcessosUtilizador function import and materializes its rows as
        /// AcessosUtilizador objects. The four parameters are sent by the names AplicacaoID, Login,
        /// SoAtivos and SemNegados, which must match the import's parameter names.
        /// </summary>
        public ObjectResult<AcessosUtilizador> GetAcessosUtilizador(Nullable<int> aplicacaoID, string login, Nullable<bool> soAtivos, Nullable<bool> semNegados)
        {
            ObjectParameter aplicacaoIDParameter;

            if (aplicacaoID.HasValue)
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", aplicacaoID);
            }
            else
            {
                // A missing value still needs a parameter of the right type. Giving only
                // typeof(int) creates a parameter with no value, so the function receives a
                // database null.
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", typeof(int));
            }

            ObjectParameter loginParameter;

            if (login != null)
            {
                loginParameter = new ObjectParameter("Login", login);
            }
            else
            {
                // Same null handling for strings: a null login becomes a typed string parameter
                // with no value.
                loginParameter = new ObjectParameter("Login", typeof(string));
            }

            ObjectParameter soAtivosParameter;

            if (soAtivos.HasValue)
            {
                soAtivosParameter = new ObjectParameter("SoAtivos", soAtivos);
            }
            else
            {
                // soAtivos and semNegados follow the same rule with bool as the declared type.
                soAtivosParameter = new ObjectParameter("SoAtivos", typeof(bool));
            }

            ObjectParameter semNegadosParameter;

            if (semNegados.HasValue)
            {
                semNegadosParameter = new ObjectParameter("SemNegados", semNegados);
            }
            else
            {
                semNegadosParameter = new ObjectParameter("SemNegados", typeof(bool));
            }

            // An ObjectResult can be enumerated only once. A caller that needs the rows twice must
            // copy them first, for example with ToList.
            return base.ExecuteFunction<AcessosUtilizador>("GetAcessosUtilizador", aplicacaoIDParameter, loginParameter, soAtivosParameter, semNegadosParameter);
        }

        /// <summary>
        /// The diagram wrappers below return an int from the non-generic ExecuteFunction, which is
        /// the number of rows affected rather than a result set.
        /// </summary>
        public int sp_alterdiagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            ObjectParameter diagramnameParameter;

            if (diagramname != null)
            {
                diagramnameParameter = new ObjectParameter("diagramname", diagramname);
            }
            else
            {
                diagramnameParameter = new ObjectParameter("diagramname", typeof(string));
            }

            ObjectParameter owner_idParameter;

            if (owner_id.HasValue)
            {
                owner_idParameter = new ObjectParameter("owner_id", owner_id);
            }
            else
            {
                owner_idParameter = new ObjectParameter("owner_id", typeof(int));
            }

            ObjectParameter versionParameter;

            if (version.HasValue)
            {
                versionParameter = new ObjectParameter("version", version);
            }
            else
            {
                versionParameter = new ObjectParameter("version", typeof(int));
            }

            ObjectParameter definitionParameter;

            if (definition != null)
            {
                definitionParameter = new ObjectParameter("definition", definition);
            }
            else
            {
                // A null definition is still sent, typed as byte[], so the parameter list always
                // has all four entries.
                definitionParameter = new ObjectParameter("definition", typeof(byte[]));
            }

            // The parameter order here follows the method's argument order: diagramname, owner_id,
            // version, definition.
            return base.ExecuteFunction("sp_alterdiagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }

        /// <summary>
        /// Builds the same four parameters as sp_alterdiagram, with the same null handling, before
        /// calling a different import.
        /// </summary>
        public int sp_creatediagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            ObjectParameter diagramnameParameter;

            if (diagramname != null)
            {
                diagramnameParameter = new ObjectParameter("diagramname", diagramname);
            }
            else
            {
                diagramnameParameter = new ObjectParameter("diagramname", typeof(string));
            }

            ObjectParameter owner_idParameter;

            if (owner_id.HasValue)
            {
                owner_idParameter = new ObjectParameter("owner_id", owner_id);
            }
            else
            {
                owner_idParameter = new ObjectParameter("owner_id", typeof(int));
            }

            ObjectParameter versionParameter;

            if (version.HasValue)
            {
                versionParameter = new ObjectParameter("version", version);
            }
            else
            {
                versionParameter = new ObjectParameter("version", typeof(int));
            }

            ObjectParameter definitionParameter;

            if (definition != null)
            {
                definitionParameter = new ObjectParameter("definition", definition);
            }
            else
            {
                definitionParameter = new ObjectParameter("definition", typeof(byte[]));
            }

            // Returns the affected-row count reported for sp_creatediagram.
            return base.ExecuteFunction("sp_creatediagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }

        /// <summary>
        /// Takes only a name and an owner, each becoming a parameter with a value or a typed null.
        /// </summary>
        public int sp_dropdiagram(string diagramname, Nullable<int> owner_id)
        {
            ObjectParameter diagramnameParameter;

            if (diagramname != null)
            {
                diagramnameParameter = new ObjectParameter("diagramname", diagramname);
            }
            else
            {
                diagramnameParameter = new ObjectParameter("diagramname", typeof(string));
            }

            ObjectParameter owner_idParameter;

            if (owner_id.HasValue)
            {
                owner_idParameter = new ObjectParameter("owner_id", owner_id);
            }
            else
            {
                owner_idParameter = new ObjectParameter("owner_id", typeof(int));
            }

            // Like the other non-generic calls, the result is a row count.
            return base.ExecuteFunction("sp_dropdiagram", diagramnameParameter, owner_idParameter);
        }

        /// <summary>
        /// Returns rows typed as sp_helpdiagramdefinition_Result. Like every ObjectResult here,
        /// they can be read only once.
        /// </summary>
        public ObjectResult<sp_helpdiagramdefinition_Result> sp_helpdiagramdefinition(string diagramname, Nullable<int> owner_id)
        {
            ObjectParameter diagramnameParameter;

            if (diagramname != null)
            {
                diagramnameParameter = new ObjectParameter("diagramname", diagramname);
            }
            else
            {
                diagramnameParameter = new ObjectParameter("diagramname", typeof(string));
            }

            ObjectParameter owner_idParameter;

            if (owner_id.HasValue)
            {
                owner_idParameter = new ObjectParameter("owner_id", owner_id);
            }
            else
            {
                owner_idParameter = new ObjectParameter("owner_id", typeof(int));
            }

            return base.ExecuteFunction<sp_helpdiagramdefinition_Result>("sp_helpdiagramdefinition", diagramnameParameter, owner_idParameter);
        }

        /// <summary>
        /// Same two parameters as sp_helpdiagramdefinition, but rows come back as
        /// sp_helpdiagrams_Result.
        /// </summary>
        public ObjectResult<sp_helpdiagrams_Result> sp_helpdiagrams(string diagramname, Nullable<int> owner_id)
        {
            ObjectParameter diagramnameParameter;

            if (diagramname != null)
            {
                diagramnameParameter = new ObjectParameter("diagramname", diagramname);
            }
            else
            {
                diagramnameParameter = new ObjectParameter("diagramname", typeof(string));
            }

            ObjectParameter owner_idParameter;

            if (owner_id.HasValue)
            {
                owner_idParameter = new ObjectParameter("owner_id", owner_id);
            }
            else
            {
                owner_idParameter = new ObjectParameter("owner_id", typeof(int));
            }

            return base.ExecuteFunction<sp_helpdiagrams_Result>("sp_helpdiagrams", diagramnameParameter, owner_idParameter);
        }

        /// <summary>
        /// Adds a third, string parameter, new_diagramname, which is also sent as a typed null when
        /// absent.
        /// </summary>
        public int sp_renamediagram(string diagramname, Nullable<int> owner_id, string new_diagramname)
        {
            ObjectParameter diagramnameParameter;

            if (diagramname != null)
            {
                diagramnameParameter = new ObjectParameter("diagramname", diagramname);
            }
            else
            {
                diagramnameParameter = new ObjectParameter("diagramname", typeof(string));
            }

            ObjectParameter owner_idParameter;

            if (owner_id.HasValue)
            {
                owner_idParameter = new ObjectParameter("owner_id", owner_id);
            }
            else
            {
                owner_idParameter = new ObjectParameter("owner_id", typeof(int));
            }

            ObjectParameter new_diagramnameParameter;

            if (new_diagramname != null)
            {
                new_diagramnameParameter = new ObjectParameter("new_diagramname", new_diagramname);
            }
            else
            {
                new_diagramnameParameter = new ObjectParameter("new_diagramname", typeof(string));
            }

            return base.ExecuteFunction("sp_renamediagram", diagramnameParameter, owner_idParameter, new_diagramnameParameter);
        }

        /// <summary>
        /// The only wrapper with no parameters; it passes just the function name.
        /// </summary>
        public int sp_upgraddiagrams()
        {
            return base.ExecuteFunction("sp_upgraddiagrams");
        }

        /// <summary>
        /// Returns MenuPages rows. aplicacaoID and pageID become int parameters and lang a string
        /// parameter, each typed null when not given.
        /// </summary>
        public ObjectResult<MenuPages> MenuGetTabPagesHier(Nullable<int> aplicacaoID, string lang, Nullable<int> pageID)
        {
            ObjectParameter aplicacaoIDParameter;

            if (aplicacaoID.HasValue)
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", aplicacaoID);
            }
            else
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", typeof(int));
            }

            ObjectParameter langParameter;

            if (lang != null)
            {
                langParameter = new ObjectParameter("lang", lang);
            }
            else
            {
                langParameter = new ObjectParameter("lang", typeof(string));
            }

            ObjectParameter pageIDParameter;

            if (pageID.HasValue)
            {
                pageIDParameter = new ObjectParameter("PageID", pageID);
            }
            else
            {
                pageIDParameter = new ObjectParameter("PageID", typeof(int));
            }

            return base.ExecuteFunction<MenuPages>("MenuGetTabPagesHier", aplicacaoIDParameter, langParameter, pageIDParameter);
        }

        /// <summary>
        /// Also materializes MenuPages, so its rows have the same shape as those of
        /// MenuGetTabPagesHier.
        /// </summary>
        public ObjectResult<MenuPages> GetPageUserPermissions(Nullable<int> aplicacaoID, string login, string langid)
        {
            ObjectParameter aplicacaoIDParameter;

            if (aplicacaoID.HasValue)
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", aplicacaoID);
            }
            else
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", typeof(int));
            }

            ObjectParameter loginParameter;

            if (login != null)
            {
                loginParameter = new ObjectParameter("Login", login);
            }
            else
            {
                loginParameter = new ObjectParameter("Login", typeof(string));
            }

            ObjectParameter langidParameter;

            if (langid != null)
            {
                langidParameter = new ObjectParameter("langid", langid);
            }
            else
            {
                langidParameter = new ObjectParameter("langid", typeof(string));
            }

            return base.ExecuteFunction<MenuPages>("GetPageUserPermissions", aplicacaoIDParameter, loginParameter, langidParameter);
        }

        /// <summary>
        /// Returns MenuTabs rows. parentPageID is the fourth parameter and, like the others, is
        /// sent as a typed null when absent.
        /// </summary>
        public ObjectResult<MenuTabs> GetTABUserPermissions(Nullable<int> aplicacaoID, string login, string langid, Nullable<int> parentPageID)
        {
            ObjectParameter aplicacaoIDParameter;

            if (aplicacaoID.HasValue)
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", aplicacaoID);
            }
            else
            {
                aplicacaoIDParameter = new ObjectParameter("AplicacaoID", typeof(int));
            }

            ObjectParameter loginParameter;

            if (login != null)
            {
                loginParameter = new ObjectParameter("Login", login);
            }
            else
            {
                loginParameter = new ObjectParameter("Login", typeof(string));
            }

            ObjectParameter langidParameter;

            if (langid != null)
            {
                langidParameter = new ObjectParameter("langid", langid);
            }
            else
            {
                langidParameter = new ObjectParameter("langid", typeof(string));
            }

            ObjectParameter parentPageIDParameter;

            if (parentPageID.HasValue)
            {
                parentPageIDParameter = new ObjectParameter("ParentPageID", parentPageID);
            }
            else
            {
                parentPageIDParameter = new ObjectParameter("ParentPageID", typeof(int));
            }

            return base.ExecuteFunction<MenuTabs>("GetTABUserPermissions", aplicacaoIDParameter, loginParameter, langidParameter, parentPageIDParameter);
        }

        /// <summary>
        /// The parameter names here are lowercase login and appID, unlike Login elsewhere, because
        /// they must match this import's own parameter names. The rows use the default AppendOnly
        /// merge option.
        /// </summary>
        public ObjectResult<VW_UtilizadorPerfis> GetUtilizadorPerfis(string login, Nullable<int> appID)
        {
            ObjectParameter loginParameter;

            if (login != null)
            {
                loginParameter = new ObjectParameter("login", login);
            }
            else
            {
                loginParameter = new ObjectParameter("login", typeof(string));
            }

            ObjectParameter appIDParameter;

            if (appID.HasValue)
            {
                appIDParameter = new ObjectParameter("appID", appID);
            }
            else
            {
                appIDParameter = new ObjectParameter("appID", typeof(int));
            }

            return base.ExecuteFunction<VW_UtilizadorPerfis>("GetUtilizadorPerfis", loginParameter, appIDParameter);
        }

        /// <summary>
        /// Lets the caller choose how the returned VW_UtilizadorPerfis rows merge with entities
        /// this context already tracks. For example, OverwriteChanges replaces tracked values with
        /// database values, and NoTracking leaves the rows untracked.
        /// </summary>
        public ObjectResult<VW_UtilizadorPerfis> GetUtilizadorPerfis(string login, Nullable<int> appID, MergeOption mergeOption)
        {
            ObjectParameter loginParameter;

            if (login != null)
            {
                loginParameter = new ObjectParameter("login", login);
            }
            else
            {
                loginParameter = new ObjectParameter("login", typeof(string));
            }

            ObjectParameter appIDParameter;

            if (appID.HasValue)
            {
                appIDParameter = new ObjectParameter("appID", appID);
            }
            else
            {
                appIDParameter = new ObjectParameter("appID", typeof(int));
            }

            // Passes the merge option ahead of the parameters; everything else matches the
            // overload above.
            return base.ExecuteFunction<VW_UtilizadorPerfis>("GetUtilizadorPerfis", mergeOption, loginParameter, appIDParameter);
        }
    }

}
