/*
 * Holds one row of access data as an Entity Framework complex object of the BaseModel model. It
 * joins the AplicacaoID, FuncionalidadeID, VistaID, Login and PermissaoID columns with optional
 * profile, entity and ordering columns. Every property setter runs the same five steps: a partial
 * Changing hook, ReportPropertyChanging, validation through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook, so change tracking sees each assignment. The
 * static factory fills only the six columns declared non-nullable, and the nine nullable ones stay
 * null until assigned. The DataContract (IsReference=true) and Serializable attributes let
 * instances cross service and binary serialization boundaries while keeping shared references
 * intact.
 */
namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.Entity;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="SSP_GetAcessosUtilizador_Todos_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class SSP_GetAcessosUtilizador_Todos_Result : ComplexObject
    {
        #region Factory Methods
    
        /// <summary>
        /// Create a new SSP_GetAcessosUtilizador_Todos_Result object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="funcionalidadeID">Initial value of the FuncionalidadeID property.</param>
        /// <param name="vistaID">Initial value of the VistaID property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="negarAcessoPermissao">Initial value of the NegarAcessoPermissao property.</param>
        /// <param name="permissaoID">Initial value of the PermissaoID property.</param>
        public static SSP_GetAcessosUtilizador_Todos_Result CreateSSP_GetAcessosUtilizador_Todos_Result(global::System.Int32 aplicacaoID, global::System.String funcionalidadeID, global::System.String vistaID, global::System.String login, global::System.Boolean negarAcessoPermissao, global::System.String permissaoID)
        {
            // The factory assigns through the public setters rather than the fields, so each
            // argument passes SetValidValue. A null funcionalidadeID, vistaID, login or
            // permissaoID therefore throws a ConstraintException before any object is returned.
            // Empty strings are accepted.
            SSP_GetAcessosUtilizador_Todos_Result ssp_GetAcessosUtilizador_Todos_Result = new SSP_GetAcessosUtilizador_Todos_Result();
            ssp_GetAcessosUtilizador_Todos_Result.AplicacaoID = aplicacaoID;
            ssp_GetAcessosUtilizador_Todos_Result.FuncionalidadeID = funcionalidadeID;
            ssp_GetAcessosUtilizador_Todos_Result.VistaID = vistaID;
            ssp_GetAcessosUtilizador_Todos_Result.Login = login;
            ssp_GetAcessosUtilizador_Todos_Result.NegarAcessoPermissao = negarAcessoPermissao;
            ssp_GetAcessosUtilizador_Todos_Result.PermissaoID = permissaoID;
            return ssp_GetAcessosUtilizador_Todos_Result;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// IsNullable=false matches the non-nullable Int32 type. The value-type overload of
        /// SetValidValue has no null to reject, so any int, including 0 or a negative number, is
        /// stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 AplicacaoID
        {
            get
            {
                return _AplicacaoID;
            }
            set
            {
                // The order matters. ReportPropertyChanging must come before the field write and
                // ReportPropertyChanged after it, so a parent entity holding this complex object
                // can record the old and new state. The Changing hook sees the incoming value
                // while the field still holds the old one.
                OnAplicacaoIDChanging(value);
                ReportPropertyChanging("AplicacaoID");
                // SetValidValue returns the value unchanged for an Int32. The property name is
                // passed only so that errors and notifications can identify the member.
                _AplicacaoID = StructuralObject.SetValidValue(value, "AplicacaoID");
                ReportPropertyChanged("AplicacaoID");
                OnAplicacaoIDChanged();
            }
        }
        /// <summary>
        /// Starts at 0 when an instance is made with new and this property is never set.
        /// </summary>
        private global::System.Int32 _AplicacaoID;
        /// <summary>
        /// Partial hooks with no body elsewhere in the partial class are removed by the language
        /// together with their calls, so they cost nothing unless another part of
        /// SSP_GetAcessosUtilizador_Todos_Result implements them. An implementation of a Changing
        /// hook can throw to veto the assignment, because it runs before the field is touched.
        /// </summary>
        partial void OnAplicacaoIDChanging(global::System.Int32 value);
        partial void OnAplicacaoIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FuncionalidadeID
        {
            get
            {
                return _FuncionalidadeID;
            }
            set
            {
                OnFuncionalidadeIDChanging(value);
                ReportPropertyChanging("FuncionalidadeID");
                // The false argument marks the column as required. Assigning null throws a
                // ConstraintException after ReportPropertyChanging has already fired, but before
                // the field write and ReportPropertyChanged, so _FuncionalidadeID keeps its
                // previous value.
                _FuncionalidadeID = StructuralObject.SetValidValue(value, false, "FuncionalidadeID");
                ReportPropertyChanged("FuncionalidadeID");
                OnFuncionalidadeIDChanged();
            }
        }
        private global::System.String _FuncionalidadeID;
        partial void OnFuncionalidadeIDChanging(global::System.String value);
        partial void OnFuncionalidadeIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String VistaID
        {
            get
            {
                return _VistaID;
            }
            set
            {
                OnVistaIDChanging(value);
                ReportPropertyChanging("VistaID");
                // Same required-string rule as FuncionalidadeID: null throws and the old VistaID
                // is kept, while "" is stored.
                _VistaID = StructuralObject.SetValidValue(value, false, "VistaID");
                ReportPropertyChanged("VistaID");
                OnVistaIDChanged();
            }
        }
        private global::System.String _VistaID;
        partial void OnVistaIDChanging(global::System.String value);
        partial void OnVistaIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                // Login is required as well, so null throws here. Callers that build rows with new
                // instead of the factory must still set this before relying on a non-null Login.
                _Login = StructuralObject.SetValidValue(value, false, "Login");
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PerfilID
        {
            get
            {
                return _PerfilID;
            }
            set
            {
                OnPerfilIDChanging(value);
                ReportPropertyChanging("PerfilID");
                // The true argument allows null, so PerfilID may hold null, "" or any other string
                // without an exception.
                _PerfilID = StructuralObject.SetValidValue(value, true, "PerfilID");
                ReportPropertyChanged("PerfilID");
                OnPerfilIDChanged();
            }
        }
        private global::System.String _PerfilID;
        partial void OnPerfilIDChanging(global::System.String value);
        partial void OnPerfilIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Boolean? NegarAcessoPerfil
        {
            get
            {
                return _NegarAcessoPerfil;
            }
            set
            {
                OnNegarAcessoPerfilChanging(value);
                ReportPropertyChanging("NegarAcessoPerfil");
                // The Nullable<bool> overload stores all three states as given. Callers must
                // handle null separately from false, because null is not treated as false here.
                _NegarAcessoPerfil = StructuralObject.SetValidValue(value, "NegarAcessoPerfil");
                ReportPropertyChanged("NegarAcessoPerfil");
                OnNegarAcessoPerfilChanged();
            }
        }
        private global::System.Boolean? _NegarAcessoPerfil;
        partial void OnNegarAcessoPerfilChanging(global::System.Boolean? value);
        partial void OnNegarAcessoPerfilChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Boolean? PerfilAtivo
        {
            get
            {
                return _PerfilAtivo;
            }
            set
            {
                OnPerfilAtivoChanging(value);
                ReportPropertyChanging("PerfilAtivo");
                // PerfilAtivo follows the same three-state rule: null, true and false are all kept
                // as distinct values.
                _PerfilAtivo = StructuralObject.SetValidValue(value, "PerfilAtivo");
                ReportPropertyChanged("PerfilAtivo");
                OnPerfilAtivoChanged();
            }
        }
        private global::System.Boolean? _PerfilAtivo;
        partial void OnPerfilAtivoChanging(global::System.Boolean? value);
        partial void OnPerfilAtivoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Boolean? UtilizadorPermissaoAtivo
        {
            get
            {
                return _UtilizadorPermissaoAtivo;
            }
            set
            {
                OnUtilizadorPermissaoAtivoChanging(value);
                ReportPropertyChanging("UtilizadorPermissaoAtivo");
                // UtilizadorPermissaoAtivo is three-state too, and it starts at null until it is
                // assigned.
                _UtilizadorPermissaoAtivo = StructuralObject.SetValidValue(value, "UtilizadorPermissaoAtivo");
                ReportPropertyChanged("UtilizadorPermissaoAtivo");
                OnUtilizadorPermissaoAtivoChanged();
            }
        }
        private global::System.Boolean? _UtilizadorPermissaoAtivo;
        partial void OnUtilizadorPermissaoAtivoChanging(global::System.Boolean? value);
        partial void OnUtilizadorPermissaoAtivoChanged();
    
        /// <summary>
        /// Unlike NegarAcessoPerfil, this flag is non-nullable. A row created with new and never
        /// assigned reads false here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean NegarAcessoPermissao
        {
            get
            {
                return _NegarAcessoPermissao;
            }
            set
            {
                OnNegarAcessoPermissaoChanging(value);
                ReportPropertyChanging("NegarAcessoPermissao");
                // SetValidValue has no invalid Boolean to reject, so the assignment always
                // succeeds once the Changing hook returns.
                _NegarAcessoPermissao = StructuralObject.SetValidValue(value, "NegarAcessoPermissao");
                ReportPropertyChanged("NegarAcessoPermissao");
                OnNegarAcessoPermissaoChanged();
            }
        }
        private global::System.Boolean _NegarAcessoPermissao;
        partial void OnNegarAcessoPermissaoChanging(global::System.Boolean value);
        partial void OnNegarAcessoPermissaoChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PermissaoID
        {
            get
            {
                return _PermissaoID;
            }
            set
            {
                OnPermissaoIDChanging(value);
                ReportPropertyChanging("PermissaoID");
                // The false argument makes PermissaoID required: null throws after the change
                // notification has started and leaves _PermissaoID as it was.
                _PermissaoID = StructuralObject.SetValidValue(value, false, "PermissaoID");
                ReportPropertyChanged("PermissaoID");
                OnPermissaoIDChanged();
            }
        }
        private global::System.String _PermissaoID;
        partial void OnPermissaoIDChanging(global::System.String value);
        partial void OnPermissaoIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoEntidade
        {
            get
            {
                return _CodigoEntidade;
            }
            set
            {
                OnCodigoEntidadeChanging(value);
                ReportPropertyChanging("CodigoEntidade");
                // The nullable string columns from here on accept null, so setting CodigoEntidade
                // never throws from validation.
                _CodigoEntidade = StructuralObject.SetValidValue(value, true, "CodigoEntidade");
                ReportPropertyChanged("CodigoEntidade");
                OnCodigoEntidadeChanged();
            }
        }
        private global::System.String _CodigoEntidade;
        partial void OnCodigoEntidadeChanging(global::System.String value);
        partial void OnCodigoEntidadeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoTipoEntidade
        {
            get
            {
                return _CodigoTipoEntidade;
            }
            set
            {
                OnCodigoTipoEntidadeChanging(value);
                ReportPropertyChanging("CodigoTipoEntidade");
                // CodigoTipoEntidade is optional and stored unchanged, including null or "".
                _CodigoTipoEntidade = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                ReportPropertyChanged("CodigoTipoEntidade");
                OnCodigoTipoEntidadeChanged();
            }
        }
        private global::System.String _CodigoTipoEntidade;
        partial void OnCodigoTipoEntidadeChanging(global::System.String value);
        partial void OnCodigoTipoEntidadeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EntidadeUM
        {
            get
            {
                return _EntidadeUM;
            }
            set
            {
                OnEntidadeUMChanging(value);
                ReportPropertyChanging("EntidadeUM");
                // EntidadeUM is optional in the same way. The factory never sets it, so it stays
                // null unless assigned.
                _EntidadeUM = StructuralObject.SetValidValue(value, true, "EntidadeUM");
                ReportPropertyChanged("EntidadeUM");
                OnEntidadeUMChanged();
            }
        }
        private global::System.String _EntidadeUM;
        partial void OnEntidadeUMChanging(global::System.String value);
        partial void OnEntidadeUMChanged();
    
        /// <summary>
        /// Int32? keeps null apart from 0. For example, a row whose OrdemNivel was never set reads
        /// null, not 0, so sorting or comparison code must decide where null falls.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int32? OrdemNivel
        {
            get
            {
                return _OrdemNivel;
            }
            set
            {
                OnOrdemNivelChanging(value);
                ReportPropertyChanging("OrdemNivel");
                // The Nullable<int> overload performs no range check, so any int or null is stored
                // as given.
                _OrdemNivel = StructuralObject.SetValidValue(value, "OrdemNivel");
                ReportPropertyChanged("OrdemNivel");
                OnOrdemNivelChanged();
            }
        }
        private global::System.Int32? _OrdemNivel;
        partial void OnOrdemNivelChanging(global::System.Int32? value);
        partial void OnOrdemNivelChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FuncionalidadeEntradaID
        {
            get
            {
                return _FuncionalidadeEntradaID;
            }
            set
            {
                OnFuncionalidadeEntradaIDChanging(value);
                ReportPropertyChanging("FuncionalidadeEntradaID");
                // FuncionalidadeEntradaID is the last optional string. The true argument lets null
                // through, and the factory leaves it unset.
                _FuncionalidadeEntradaID = StructuralObject.SetValidValue(value, true, "FuncionalidadeEntradaID");
                ReportPropertyChanged("FuncionalidadeEntradaID");
                OnFuncionalidadeEntradaIDChanged();
            }
        }
        private global::System.String _FuncionalidadeEntradaID;
        partial void OnFuncionalidadeEntradaIDChanging(global::System.String value);
        partial void OnFuncionalidadeEntradaIDChanged();

        #endregion

    }
}
