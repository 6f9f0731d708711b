namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=Funcionalidades
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="Funcionalidades")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Funcionalidades : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Funcionalidades object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="codigo">Initial value of the Codigo property.</param>
        /// <param name="nome">Initial value of the Nome property.</param>
        /// <param name="viewControl">Initial value of the ViewControl property.</param>
        public static Funcionalidades CreateFuncionalidades(global::System.Int32 aplicacaoID, global::System.String codigo, global::System.String nome, global::System.String viewControl)
        {
            Funcionalidades funcionalidades = new Funcionalidades();
            funcionalidades.AplicacaoID = aplicacaoID;
            funcionalidades.Codigo = codigo;
            funcionalidades.Nome = nome;
            funcionalidades.ViewControl = viewControl;
            return funcionalidades;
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
        /// No Metadoc provided for Edm.Property Codigo
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Codigo
        {
            get
            {
                return _Codigo;
            }
            set
            {
                if (_Codigo != value)
                {
                    OnCodigoChanging(value);
                    ReportPropertyChanging("Codigo");
                    _Codigo = StructuralObject.SetValidValue(value, false, "Codigo");
                    ReportPropertyChanged("Codigo");
                    OnCodigoChanged();
                }
            }
        }
        private global::System.String _Codigo;
        partial void OnCodigoChanging(global::System.String value);
        partial void OnCodigoChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property Nome
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Nome
        {
            get
            {
                return _Nome;
            }
            set
            {
                OnNomeChanging(value);
                ReportPropertyChanging("Nome");
                _Nome = StructuralObject.SetValidValue(value, false, "Nome");
                ReportPropertyChanged("Nome");
                OnNomeChanged();
            }
        }
        private global::System.String _Nome;
        partial void OnNomeChanging(global::System.String value);
        partial void OnNomeChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property ViewControl
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String ViewControl
        {
            get
            {
                return _ViewControl;
            }
            set
            {
                OnViewControlChanging(value);
                ReportPropertyChanging("ViewControl");
                _ViewControl = StructuralObject.SetValidValue(value, false, "ViewControl");
                ReportPropertyChanged("ViewControl");
                OnViewControlChanged();
            }
        }
        private global::System.String _ViewControl;
        partial void OnViewControlChanging(global::System.String value);
        partial void OnViewControlChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property Params
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Params
        {
            get
            {
                return _Params;
            }
            set
            {
                OnParamsChanging(value);
                ReportPropertyChanging("Params");
                _Params = StructuralObject.SetValidValue(value, true, "Params");
                ReportPropertyChanged("Params");
                OnParamsChanged();
            }
        }
        private global::System.String _Params;
        partial void OnParamsChanging(global::System.String value);
        partial void OnParamsChanged();
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadoc provided for Edm.NavigationProperty BloqueiaAcessosFuncionalidade
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "BloqueiaAcessosFuncionalidade")]
        public EntityCollection<BloqueiaAcessosFuncionalidade> BloqueiaAcessosFuncionalidade
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BloqueiaAcessosFuncionalidade>("BaseModel.FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "BloqueiaAcessosFuncionalidade");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BloqueiaAcessosFuncionalidade>("BaseModel.FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "BloqueiaAcessosFuncionalidade", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadoc provided for Edm.NavigationProperty BloqueiaAcessosFuncionalidadePorEntidade
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "BloqueiaAcessosFuncionalidadePorEntidade")]
        public EntityCollection<BloqueiaAcessosFuncionalidadePorEntidade> BloqueiaAcessosFuncionalidadePorEntidade
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BloqueiaAcessosFuncionalidadePorEntidade>("BaseModel.FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "BloqueiaAcessosFuncionalidadePorEntidade");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BloqueiaAcessosFuncionalidadePorEntidade>("BaseModel.FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "BloqueiaAcessosFuncionalidadePorEntidade", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadoc provided for Edm.NavigationProperty FuncionalidadePerfisPermissoes
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_FuncionalidadePerfisPermissoes_Funcionalidades", "FuncionalidadePerfisPermissoes")]
        public EntityCollection<FuncionalidadePerfisPermissoes> FuncionalidadePerfisPermissoes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FuncionalidadePerfisPermissoes>("BaseModel.FK_FuncionalidadePerfisPermissoes_Funcionalidades", "FuncionalidadePerfisPermissoes");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FuncionalidadePerfisPermissoes>("BaseModel.FK_FuncionalidadePerfisPermissoes_Funcionalidades", "FuncionalidadePerfisPermissoes", value);
                }
            }
        }
        #endregion

    
    }
}
