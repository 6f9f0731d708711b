namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=UtilizadorPerfis
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="UtilizadorPerfis")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UtilizadorPerfis : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new UtilizadorPerfis object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="perfilID">Initial value of the PerfilID property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="entidadeUM">Initial value of the EntidadeUM property.</param>
        /// <param name="codigoEntidade">Initial value of the CodigoEntidade property.</param>
        /// <param name="ativo">Initial value of the Ativo property.</param>
        /// <param name="dataInicioAcesso">Initial value of the DataInicioAcesso property.</param>
        /// <param name="porDelegacao">Initial value of the PorDelegacao property.</param>
        public static UtilizadorPerfis CreateUtilizadorPerfis(global::System.Int32 aplicacaoID, global::System.String perfilID, global::System.String login, global::System.String entidadeUM, global::System.String codigoEntidade, global::System.Boolean ativo, global::System.DateTime dataInicioAcesso, global::System.Boolean porDelegacao)
        {
            UtilizadorPerfis utilizadorPerfis = new UtilizadorPerfis();
            utilizadorPerfis.AplicacaoID = aplicacaoID;
            utilizadorPerfis.PerfilID = perfilID;
            utilizadorPerfis.Login = login;
            utilizadorPerfis.EntidadeUM = entidadeUM;
            utilizadorPerfis.CodigoEntidade = codigoEntidade;
            utilizadorPerfis.Ativo = ativo;
            utilizadorPerfis.DataInicioAcesso = dataInicioAcesso;
            utilizadorPerfis.PorDelegacao = porDelegacao;
            return utilizadorPerfis;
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
        /// No Metadoc provided for Edm.Property PerfilID
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String PerfilID
        {
            get
            {
                return _PerfilID;
            }
            set
            {
                if (_PerfilID != value)
                {
                    OnPerfilIDChanging(value);
                    ReportPropertyChanging("PerfilID");
                    _PerfilID = StructuralObject.SetValidValue(value, false, "PerfilID");
                    ReportPropertyChanged("PerfilID");
                    OnPerfilIDChanged();
                }
            }
        }
        private global::System.String _PerfilID;
        partial void OnPerfilIDChanging(global::System.String value);
        partial void OnPerfilIDChanged();
        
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
        
        /// <summary>
        /// No Metadoc provided for Edm.Property CodigoTipoEntidade
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _CodigoTipoEntidade = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                ReportPropertyChanged("CodigoTipoEntidade");
                OnCodigoTipoEntidadeChanged();
            }
        }
        private global::System.String _CodigoTipoEntidade;
        partial void OnCodigoTipoEntidadeChanging(global::System.String value);
        partial void OnCodigoTipoEntidadeChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property Ativo
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean Ativo
        {
            get
            {
                return _Ativo;
            }
            set
            {
                OnAtivoChanging(value);
                ReportPropertyChanging("Ativo");
                _Ativo = StructuralObject.SetValidValue(value, "Ativo");
                ReportPropertyChanged("Ativo");
                OnAtivoChanged();
            }
        }
        private global::System.Boolean _Ativo;
        partial void OnAtivoChanging(global::System.Boolean value);
        partial void OnAtivoChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property DataInicioAcesso
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime DataInicioAcesso
        {
            get
            {
                return _DataInicioAcesso;
            }
            set
            {
                OnDataInicioAcessoChanging(value);
                ReportPropertyChanging("DataInicioAcesso");
                _DataInicioAcesso = StructuralObject.SetValidValue(value, "DataInicioAcesso");
                ReportPropertyChanged("DataInicioAcesso");
                OnDataInicioAcessoChanged();
            }
        }
        private global::System.DateTime _DataInicioAcesso;
        partial void OnDataInicioAcessoChanging(global::System.DateTime value);
        partial void OnDataInicioAcessoChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property DataFimAcesso
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> DataFimAcesso
        {
            get
            {
                return _DataFimAcesso;
            }
            set
            {
                OnDataFimAcessoChanging(value);
                ReportPropertyChanging("DataFimAcesso");
                _DataFimAcesso = StructuralObject.SetValidValue(value, "DataFimAcesso");
                ReportPropertyChanged("DataFimAcesso");
                OnDataFimAcessoChanged();
            }
        }
        private Nullable<global::System.DateTime> _DataFimAcesso;
        partial void OnDataFimAcessoChanging(Nullable<global::System.DateTime> value);
        partial void OnDataFimAcessoChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property PorDelegacao
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean PorDelegacao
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
        private global::System.Boolean _PorDelegacao;
        partial void OnPorDelegacaoChanging(global::System.Boolean value);
        partial void OnPorDelegacaoChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property DelegadoPor
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String DelegadoPor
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
        private global::System.String _DelegadoPor;
        partial void OnDelegadoPorChanging(global::System.String value);
        partial void OnDelegadoPorChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property DelegadoEm
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> DelegadoEm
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
        private Nullable<global::System.DateTime> _DelegadoEm;
        partial void OnDelegadoEmChanging(Nullable<global::System.DateTime> value);
        partial void OnDelegadoEmChanged();
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadoc provided for Edm.NavigationProperty AplicacaoPerfis
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_UtilizadorPerfis_AplicacaoPerfis", "AplicacaoPerfis")]
        public AplicacaoPerfis AplicacaoPerfis
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AplicacaoPerfis>("BaseModel.FK_UtilizadorPerfis_AplicacaoPerfis", "AplicacaoPerfis").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AplicacaoPerfis>("BaseModel.FK_UtilizadorPerfis_AplicacaoPerfis", "AplicacaoPerfis").Value = value;
            }
        }
        /// <summary>
        /// No Metadoc provided for Edm.NavigationProperty AplicacaoPerfis
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<AplicacaoPerfis> AplicacaoPerfisReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AplicacaoPerfis>("BaseModel.FK_UtilizadorPerfis_AplicacaoPerfis", "AplicacaoPerfis");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AplicacaoPerfis>("BaseModel.FK_UtilizadorPerfis_AplicacaoPerfis", "AplicacaoPerfis", value);
                }
            }
        }
        #endregion

    
    }
}
