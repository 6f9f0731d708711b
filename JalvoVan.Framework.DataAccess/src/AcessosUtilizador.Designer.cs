using System.Data.Objects.DataClasses;

namespace JalvoVan.Framework.DataAccess
{
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.SerializableAttribute()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="AcessosUtilizador")]
    public partial class AcessosUtilizador : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new AcessosUtilizador object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="funcionalidadeID">Initial value of the FuncionalidadeID property.</param>
        /// <param name="vistaID">Initial value of the VistaID property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="negarAcessoPerfil">Initial value of the NegarAcessoPerfil property.</param>
        /// <param name="perfilAtivo">Initial value of the PerfilAtivo property.</param>
        /// <param name="utilizadorPermissaoAtivo">Initial value of the UtilizadorPermissaoAtivo property.</param>
        /// <param name="negarAcessoPermissao">Initial value of the NegarAcessoPermissao property.</param>
        /// <param name="permissaoID">Initial value of the PermissaoID property.</param>
        /// <param name="funcionalidadeBloqueada">Initial value of the FuncionalidadeBloqueada property.</param>
        /// <param name="porDelegacao">Initial value of the PorDelegacao property.</param>
        /// <param name="nomeEntidade">Initial value of the NomeEntidade property.</param>
        public static AcessosUtilizador CreateAcessosUtilizador(int aplicacaoID, string funcionalidadeID, string vistaID, string login, bool negarAcessoPerfil, bool perfilAtivo, bool utilizadorPermissaoAtivo, bool negarAcessoPermissao, string permissaoID, bool funcionalidadeBloqueada, bool porDelegacao, string nomeEntidade)
        {
            return new AcessosUtilizador
            {
                AplicacaoID = aplicacaoID,
                FuncionalidadeID = funcionalidadeID,
                VistaID = vistaID,
                Login = login,
                NegarAcessoPerfil = negarAcessoPerfil,
                PerfilAtivo = perfilAtivo,
                UtilizadorPermissaoAtivo = utilizadorPermissaoAtivo,
                NegarAcessoPermissao = negarAcessoPermissao,
                PermissaoID = permissaoID,
                FuncionalidadeBloqueada = funcionalidadeBloqueada,
                PorDelegacao = porDelegacao,
                NomeEntidade = nomeEntidade
            };
        }

        #endregion
        #region Primitive Properties
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int AplicacaoID
        {
            get
            {
                return _AplicacaoID;
            }
            set
            {
                OnAplicacaoIDChanging(value);
                ReportPropertyChanging("AplicacaoID");
                _AplicacaoID = StructuralObject.SetValidValue(value, "AplicacaoID");
                ReportPropertyChanged("AplicacaoID");
                OnAplicacaoIDChanged();
            }
        }
        private int _AplicacaoID;
        partial void OnAplicacaoIDChanging(int value);
        partial void OnAplicacaoIDChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string FuncionalidadeID
        {
            get
            {
                return _FuncionalidadeID;
            }
            set
            {
                OnFuncionalidadeIDChanging(value);
                ReportPropertyChanging("FuncionalidadeID");
                _FuncionalidadeID = StructuralObject.SetValidValue(value, false, "FuncionalidadeID");
                ReportPropertyChanged("FuncionalidadeID");
                OnFuncionalidadeIDChanged();
            }
        }
        private string _FuncionalidadeID;
        partial void OnFuncionalidadeIDChanging(string value);
        partial void OnFuncionalidadeIDChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string VistaID
        {
            get
            {
                return _VistaID;
            }
            set
            {
                OnVistaIDChanging(value);
                ReportPropertyChanging("VistaID");
                _VistaID = StructuralObject.SetValidValue(value, false, "VistaID");
                ReportPropertyChanged("VistaID");
                OnVistaIDChanged();
            }
        }
        private string _VistaID;
        partial void OnVistaIDChanging(string value);
        partial void OnVistaIDChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                _Login = StructuralObject.SetValidValue(value, false, "Login");
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private string _Login;
        partial void OnLoginChanging(string value);
        partial void OnLoginChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string PerfilID
        {
            get
            {
                return _PerfilID;
            }
            set
            {
                OnPerfilIDChanging(value);
                ReportPropertyChanging("PerfilID");
                _PerfilID = StructuralObject.SetValidValue(value, true, "PerfilID");
                ReportPropertyChanged("PerfilID");
                OnPerfilIDChanged();
            }
        }
        private string _PerfilID;
        partial void OnPerfilIDChanging(string value);
        partial void OnPerfilIDChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool NegarAcessoPerfil
        {
            get
            {
                return _NegarAcessoPerfil;
            }
            set
            {
                OnNegarAcessoPerfilChanging(value);
                ReportPropertyChanging("NegarAcessoPerfil");
                _NegarAcessoPerfil = StructuralObject.SetValidValue(value, "NegarAcessoPerfil");
                ReportPropertyChanged("NegarAcessoPerfil");
                OnNegarAcessoPerfilChanged();
            }
        }
        private bool _NegarAcessoPerfil;
        partial void OnNegarAcessoPerfilChanging(bool value);
        partial void OnNegarAcessoPerfilChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool PerfilAtivo
        {
            get
            {
                return _PerfilAtivo;
            }
            set
            {
                OnPerfilAtivoChanging(value);
                ReportPropertyChanging("PerfilAtivo");
                _PerfilAtivo = StructuralObject.SetValidValue(value, "PerfilAtivo");
                ReportPropertyChanged("PerfilAtivo");
                OnPerfilAtivoChanged();
            }
        }
        private bool _PerfilAtivo;
        partial void OnPerfilAtivoChanging(bool value);
        partial void OnPerfilAtivoChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool UtilizadorPermissaoAtivo
        {
            get
            {
                return _UtilizadorPermissaoAtivo;
            }
            set
            {
                OnUtilizadorPermissaoAtivoChanging(value);
                ReportPropertyChanging("UtilizadorPermissaoAtivo");
                _UtilizadorPermissaoAtivo = StructuralObject.SetValidValue(value, "UtilizadorPermissaoAtivo");
                ReportPropertyChanged("UtilizadorPermissaoAtivo");
                OnUtilizadorPermissaoAtivoChanged();
            }
        }
        private bool _UtilizadorPermissaoAtivo;
        partial void OnUtilizadorPermissaoAtivoChanging(bool value);
        partial void OnUtilizadorPermissaoAtivoChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool NegarAcessoPermissao
        {
            get
            {
                return _NegarAcessoPermissao;
            }
            set
            {
                OnNegarAcessoPermissaoChanging(value);
                ReportPropertyChanging("NegarAcessoPermissao");
                _NegarAcessoPermissao = StructuralObject.SetValidValue(value, "NegarAcessoPermissao");
                ReportPropertyChanged("NegarAcessoPermissao");
                OnNegarAcessoPermissaoChanged();
            }
        }
        private bool _NegarAcessoPermissao;
        partial void OnNegarAcessoPermissaoChanging(bool value);
        partial void OnNegarAcessoPermissaoChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string PermissaoID
        {
            get
            {
                return _PermissaoID;
            }
            set
            {
                OnPermissaoIDChanging(value);
                ReportPropertyChanging("PermissaoID");
                _PermissaoID = StructuralObject.SetValidValue(value, false, "PermissaoID");
                ReportPropertyChanged("PermissaoID");
                OnPermissaoIDChanged();
            }
        }
        private string _PermissaoID;
        partial void OnPermissaoIDChanging(string value);
        partial void OnPermissaoIDChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string CodigoEntidade
        {
            get
            {
                return _CodigoEntidade;
            }
            set
            {
                OnCodigoEntidadeChanging(value);
                ReportPropertyChanging("CodigoEntidade");
                _CodigoEntidade = StructuralObject.SetValidValue(value, true, "CodigoEntidade");
                ReportPropertyChanged("CodigoEntidade");
                OnCodigoEntidadeChanged();
            }
        }
        private string _CodigoEntidade;
        partial void OnCodigoEntidadeChanging(string value);
        partial void OnCodigoEntidadeChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string CodigoTipoEntidade
        {
            get
            {
                return _CodigoTipoEntidade;
            }
            set
            {
                OnCodigoTipoEntidadeChanging(value);
                ReportPropertyChanging("CodigoTipoEntidade");
                _CodigoTipoEntidade = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                ReportPropertyChanged("CodigoTipoEntidade");
                OnCodigoTipoEntidadeChanged();
            }
        }
        private string _CodigoTipoEntidade;
        partial void OnCodigoTipoEntidadeChanging(string value);
        partial void OnCodigoTipoEntidadeChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string EntidadeUM
        {
            get
            {
                return _EntidadeUM;
            }
            set
            {
                OnEntidadeUMChanging(value);
                ReportPropertyChanging("EntidadeUM");
                _EntidadeUM = StructuralObject.SetValidValue(value, true, "EntidadeUM");
                ReportPropertyChanged("EntidadeUM");
                OnEntidadeUMChanged();
            }
        }
        private string _EntidadeUM;
        partial void OnEntidadeUMChanging(string value);
        partial void OnEntidadeUMChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<int> OrdemNivel
        {
            get
            {
                return _OrdemNivel;
            }
            set
            {
                OnOrdemNivelChanging(value);
                ReportPropertyChanging("OrdemNivel");
                _OrdemNivel = StructuralObject.SetValidValue(value, "OrdemNivel");
                ReportPropertyChanged("OrdemNivel");
                OnOrdemNivelChanged();
            }
        }
        private global::System.Nullable<int> _OrdemNivel;
        partial void OnOrdemNivelChanging(global::System.Nullable<int> value);
        partial void OnOrdemNivelChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string FuncionalidadeEntradaID
        {
            get
            {
                return _FuncionalidadeEntradaID;
            }
            set
            {
                OnFuncionalidadeEntradaIDChanging(value);
                ReportPropertyChanging("FuncionalidadeEntradaID");
                _FuncionalidadeEntradaID = StructuralObject.SetValidValue(value, true, "FuncionalidadeEntradaID");
                ReportPropertyChanged("FuncionalidadeEntradaID");
                OnFuncionalidadeEntradaIDChanged();
            }
        }
        private string _FuncionalidadeEntradaID;
        partial void OnFuncionalidadeEntradaIDChanging(string value);
        partial void OnFuncionalidadeEntradaIDChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool FuncionalidadeBloqueada
        {
            get
            {
                return _FuncionalidadeBloqueada;
            }
            set
            {
                OnFuncionalidadeBloqueadaChanging(value);
                ReportPropertyChanging("FuncionalidadeBloqueada");
                _FuncionalidadeBloqueada = StructuralObject.SetValidValue(value, "FuncionalidadeBloqueada");
                ReportPropertyChanged("FuncionalidadeBloqueada");
                OnFuncionalidadeBloqueadaChanged();
            }
        }
        private bool _FuncionalidadeBloqueada;
        partial void OnFuncionalidadeBloqueadaChanging(bool value);
        partial void OnFuncionalidadeBloqueadaChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> DelegadoEm
        {
            get
            {
                return _DelegadoEm;
            }
            set
            {
                OnDelegadoEmChanging(value);
                ReportPropertyChanging("DelegadoEm");
                _DelegadoEm = StructuralObject.SetValidValue(value, "DelegadoEm");
                ReportPropertyChanged("DelegadoEm");
                OnDelegadoEmChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _DelegadoEm;
        partial void OnDelegadoEmChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnDelegadoEmChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string DelegadoPor
        {
            get
            {
                return _DelegadoPor;
            }
            set
            {
                OnDelegadoPorChanging(value);
                ReportPropertyChanging("DelegadoPor");
                _DelegadoPor = StructuralObject.SetValidValue(value, true, "DelegadoPor");
                ReportPropertyChanged("DelegadoPor");
                OnDelegadoPorChanged();
            }
        }
        private string _DelegadoPor;
        partial void OnDelegadoPorChanging(string value);
        partial void OnDelegadoPorChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool PorDelegacao
        {
            get
            {
                return _PorDelegacao;
            }
            set
            {
                OnPorDelegacaoChanging(value);
                ReportPropertyChanging("PorDelegacao");
                _PorDelegacao = StructuralObject.SetValidValue(value, "PorDelegacao");
                ReportPropertyChanged("PorDelegacao");
                OnPorDelegacaoChanged();
            }
        }
        private bool _PorDelegacao;
        partial void OnPorDelegacaoChanging(bool value);
        partial void OnPorDelegacaoChanged();
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string NomeEntidade
        {
            get
            {
                return _NomeEntidade;
            }
            set
            {
                OnNomeEntidadeChanging(value);
                ReportPropertyChanging("NomeEntidade");
                _NomeEntidade = StructuralObject.SetValidValue(value, false, "NomeEntidade");
                ReportPropertyChanged("NomeEntidade");
                OnNomeEntidadeChanged();
            }
        }
        private string _NomeEntidade;
        partial void OnNomeEntidadeChanging(string value);
        partial void OnNomeEntidadeChanged();
        
        #endregion
    }
}
