namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=BloqueiaAcessosFuncionalidadePorEntidade
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="BloqueiaAcessosFuncionalidadePorEntidade")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class BloqueiaAcessosFuncionalidadePorEntidade : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new BloqueiaAcessosFuncionalidadePorEntidade object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="codigoEntidade">Initial value of the CodigoEntidade property.</param>
        /// <param name="codigoFuncionalidade">Initial value of the CodigoFuncionalidade property.</param>
        public static BloqueiaAcessosFuncionalidadePorEntidade CreateBloqueiaAcessosFuncionalidadePorEntidade(global::System.Int32 aplicacaoID, global::System.String login, global::System.String codigoEntidade, global::System.String codigoFuncionalidade)
        {
            BloqueiaAcessosFuncionalidadePorEntidade bloqueiaAcessosFuncionalidadePorEntidade = new BloqueiaAcessosFuncionalidadePorEntidade();
            bloqueiaAcessosFuncionalidadePorEntidade.AplicacaoID = aplicacaoID;
            bloqueiaAcessosFuncionalidadePorEntidade.Login = login;
            bloqueiaAcessosFuncionalidadePorEntidade.CodigoEntidade = codigoEntidade;
            bloqueiaAcessosFuncionalidadePorEntidade.CodigoFuncionalidade = codigoFuncionalidade;
            return bloqueiaAcessosFuncionalidadePorEntidade;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadoc provided for Edm.Property AplicacaoID
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 AplicacaoID
        {
            get
            {
                return _AplicacaoID;
            }
            set
            {
                if (_AplicacaoID != value)
                {
                    OnAplicacaoIDChanging(value);
                    ReportPropertyChanging("AplicacaoID");
                    _AplicacaoID = StructuralObject.SetValidValue(value, "AplicacaoID");
                    ReportPropertyChanged("AplicacaoID");
                    OnAplicacaoIDChanged();
                }
            }
        }
        private global::System.Int32 _AplicacaoID;
        partial void OnAplicacaoIDChanging(global::System.Int32 value);
        partial void OnAplicacaoIDChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property Login
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                if (_Login != value)
                {
                    OnLoginChanging(value);
                    ReportPropertyChanging("Login");
                    _Login = StructuralObject.SetValidValue(value, false, "Login");
                    ReportPropertyChanged("Login");
                    OnLoginChanged();
                }
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property CodigoEntidade
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String CodigoEntidade
        {
            get
            {
                return _CodigoEntidade;
            }
            set
            {
                if (_CodigoEntidade != value)
                {
                    OnCodigoEntidadeChanging(value);
                    ReportPropertyChanging("CodigoEntidade");
                    _CodigoEntidade = StructuralObject.SetValidValue(value, false, "CodigoEntidade");
                    ReportPropertyChanged("CodigoEntidade");
                    OnCodigoEntidadeChanged();
                }
            }
        }
        private global::System.String _CodigoEntidade;
        partial void OnCodigoEntidadeChanging(global::System.String value);
        partial void OnCodigoEntidadeChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property CodigoFuncionalidade
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String CodigoFuncionalidade
        {
            get
            {
                return _CodigoFuncionalidade;
            }
            set
            {
                if (_CodigoFuncionalidade != value)
                {
                    OnCodigoFuncionalidadeChanging(value);
                    ReportPropertyChanging("CodigoFuncionalidade");
                    _CodigoFuncionalidade = StructuralObject.SetValidValue(value, false, "CodigoFuncionalidade");
                    ReportPropertyChanged("CodigoFuncionalidade");
                    OnCodigoFuncionalidadeChanged();
                }
            }
        }
        private global::System.String _CodigoFuncionalidade;
        partial void OnCodigoFuncionalidadeChanging(global::System.String value);
        partial void OnCodigoFuncionalidadeChanged();
        #endregion

    
    }
}
