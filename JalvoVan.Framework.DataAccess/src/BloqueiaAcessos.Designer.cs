namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=BloqueiaAcessos
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="BloqueiaAcessos")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class BloqueiaAcessos : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new BloqueiaAcessos object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="entidadeUM">Initial value of the EntidadeUM property.</param>
        /// <param name="codigoEntidade">Initial value of the CodigoEntidade property.</param>
        public static BloqueiaAcessos CreateBloqueiaAcessos(global::System.Int32 aplicacaoID, global::System.String login, global::System.String entidadeUM, global::System.String codigoEntidade)
        {
            BloqueiaAcessos bloqueiaAcessos = new BloqueiaAcessos();
            bloqueiaAcessos.AplicacaoID = aplicacaoID;
            bloqueiaAcessos.Login = login;
            bloqueiaAcessos.EntidadeUM = entidadeUM;
            bloqueiaAcessos.CodigoEntidade = codigoEntidade;
            return bloqueiaAcessos;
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
        /// No Metadoc provided for Edm.Property EntidadeUM
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String EntidadeUM
        {
            get
            {
                return _EntidadeUM;
            }
            set
            {
                if (_EntidadeUM != value)
                {
                    OnEntidadeUMChanging(value);
                    ReportPropertyChanging("EntidadeUM");
                    _EntidadeUM = StructuralObject.SetValidValue(value, false, "EntidadeUM");
                    ReportPropertyChanged("EntidadeUM");
                    OnEntidadeUMChanged();
                }
            }
        }
        private global::System.String _EntidadeUM;
        partial void OnEntidadeUMChanging(global::System.String value);
        partial void OnEntidadeUMChanged();
        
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
        #endregion

    
    }
}
