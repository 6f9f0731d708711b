using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
            
namespace JalvoVan.Framework.DataAccess
{
    #region Complex Types
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="MenuPages")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class MenuPages : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new MenuPages object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        /// <param name="nivel">Initial value of the Nivel property.</param>
        /// <param name="lang">Initial value of the Lang property.</param>
        public static MenuPages CreateMenuPages(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem, global::System.Int32 nivel, global::System.String lang)
        {
            return new MenuPages
			{
                AplicacaoID = aplicacaoID,
                PageID = pageID,
                ParentPageID = parentPageID,
                PageTitle = pageTitle,
                Visible = visible,
                Ordem = ordem,
                Nivel = nivel,
                Lang = lang,
            };
        }
        #endregion
        #region Primitive Properties
    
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
                OnAplicacaoIDChanging(value);
                ReportPropertyChanging("AplicacaoID");
                _AplicacaoID = StructuralObject.SetValidValue(value, "AplicacaoID");
                ReportPropertyChanged("AplicacaoID");
                OnAplicacaoIDChanged();
            }
        }
        private global::System.Int32 _AplicacaoID;
        partial void OnAplicacaoIDChanging(global::System.Int32 value);
        partial void OnAplicacaoIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PageID
        {
            get
            {
                return _PageID;
            }
            set
            {
                OnPageIDChanging(value);
                ReportPropertyChanging("PageID");
                _PageID = StructuralObject.SetValidValue(value, "PageID");
                ReportPropertyChanged("PageID");
                OnPageIDChanged();
            }
        }
        private global::System.Int32 _PageID;
        partial void OnPageIDChanging(global::System.Int32 value);
        partial void OnPageIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ParentPageID
        {
            get
            {
                return _ParentPageID;
            }
            set
            {
                OnParentPageIDChanging(value);
                ReportPropertyChanging("ParentPageID");
                _ParentPageID = StructuralObject.SetValidValue(value, "ParentPageID");
                ReportPropertyChanged("ParentPageID");
                OnParentPageIDChanged();
            }
        }
        private global::System.Int32 _ParentPageID;
        partial void OnParentPageIDChanging(global::System.Int32 value);
        partial void OnParentPageIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PageTitle
        {
            get
            {
                return _PageTitle;
            }
            set
            {
                OnPageTitleChanging(value);
                ReportPropertyChanging("PageTitle");
                _PageTitle = StructuralObject.SetValidValue(value, false, "PageTitle");
                ReportPropertyChanged("PageTitle");
                OnPageTitleChanged();
            }
        }
        private global::System.String _PageTitle;
        partial void OnPageTitleChanging(global::System.String value);
        partial void OnPageTitleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                OnVisibleChanging(value);
                ReportPropertyChanging("Visible");
                _Visible = StructuralObject.SetValidValue(value, "Visible");
                ReportPropertyChanged("Visible");
                OnVisibleChanged();
            }
        }
        private global::System.Boolean _Visible;
        partial void OnVisibleChanging(global::System.Boolean value);
        partial void OnVisibleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Ordem
        {
            get
            {
                return _Ordem;
            }
            set
            {
                OnOrdemChanging(value);
                ReportPropertyChanging("Ordem");
                _Ordem = StructuralObject.SetValidValue(value, "Ordem");
                ReportPropertyChanged("Ordem");
                OnOrdemChanged();
            }
        }
        private global::System.Int32 _Ordem;
        partial void OnOrdemChanging(global::System.Int32 value);
        partial void OnOrdemChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                OnIconChanging(value);
                ReportPropertyChanging("Icon");
                _Icon = StructuralObject.SetValidValue(value, true, "Icon");
                ReportPropertyChanged("Icon");
                OnIconChanged();
            }
        }
        private global::System.String _Icon;
        partial void OnIconChanging(global::System.String value);
        partial void OnIconChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _FuncionalidadeID = StructuralObject.SetValidValue(value, true, "FuncionalidadeID");
                ReportPropertyChanged("FuncionalidadeID");
                OnFuncionalidadeIDChanged();
            }
        }
        private global::System.String _FuncionalidadeID;
        partial void OnFuncionalidadeIDChanging(global::System.String value);
        partial void OnFuncionalidadeIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Nivel
        {
            get
            {
                return _Nivel;
            }
            set
            {
                OnNivelChanging(value);
                ReportPropertyChanging("Nivel");
                _Nivel = StructuralObject.SetValidValue(value, "Nivel");
                ReportPropertyChanged("Nivel");
                OnNivelChanged();
            }
        }
        private global::System.Int32 _Nivel;
        partial void OnNivelChanging(global::System.Int32 value);
        partial void OnNivelChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Lang
        {
            get
            {
                return _Lang;
            }
            set
            {
                OnLangChanging(value);
                ReportPropertyChanging("Lang");
                _Lang = StructuralObject.SetValidValue(value, false, "Lang");
                ReportPropertyChanged("Lang");
                OnLangChanged();
            }
        }
        private global::System.String _Lang;
        partial void OnLangChanging(global::System.String value);
        partial void OnLangChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UrlExt
        {
            get
            {
                return _UrlExt;
            }
            set
            {
                OnUrlExtChanging(value);
                ReportPropertyChanging("UrlExt");
                _UrlExt = StructuralObject.SetValidValue(value, true, "UrlExt");
                ReportPropertyChanged("UrlExt");
                OnUrlExtChanged();
            }
        }
        private global::System.String _UrlExt;
        partial void OnUrlExtChanging(global::System.String value);
        partial void OnUrlExtChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="MenuTabs")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class MenuTabs : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new MenuTabs object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="lang">Initial value of the Lang property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        public static MenuTabs CreateMenuTabs(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.String lang, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem)
        {
            return new MenuTabs
			{
                AplicacaoID = aplicacaoID,
                PageID = pageID,
                Lang = lang,
                ParentPageID = parentPageID,
                PageTitle = pageTitle,
                Visible = visible,
                Ordem = ordem,
            };
        }
        #endregion
        #region Primitive Properties
        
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
                OnAplicacaoIDChanging(value);
                ReportPropertyChanging("AplicacaoID");
                _AplicacaoID = StructuralObject.SetValidValue(value, "AplicacaoID");
                ReportPropertyChanged("AplicacaoID");
                OnAplicacaoIDChanged();
            }
        }
        private global::System.Int32 _AplicacaoID;
        partial void OnAplicacaoIDChanging(global::System.Int32 value);
        partial void OnAplicacaoIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PageID
        {
            get
            {
                return _PageID;
            }
            set
            {
                OnPageIDChanging(value);
                ReportPropertyChanging("PageID");
                _PageID = StructuralObject.SetValidValue(value, "PageID");
                ReportPropertyChanged("PageID");
                OnPageIDChanged();
            }
        }
        private global::System.Int32 _PageID;
        partial void OnPageIDChanging(global::System.Int32 value);
        partial void OnPageIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Lang
        {
            get
            {
                return _Lang;
            }
            set
            {
                OnLangChanging(value);
                ReportPropertyChanging("Lang");
                _Lang = StructuralObject.SetValidValue(value, false, "Lang");
                ReportPropertyChanged("Lang");
                OnLangChanged();
            }
        }
        private global::System.String _Lang;
        partial void OnLangChanging(global::System.String value);
        partial void OnLangChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ParentPageID
        {
            get
            {
                return _ParentPageID;
            }
            set
            {
                OnParentPageIDChanging(value);
                ReportPropertyChanging("ParentPageID");
                _ParentPageID = StructuralObject.SetValidValue(value, "ParentPageID");
                ReportPropertyChanged("ParentPageID");
                OnParentPageIDChanged();
            }
        }
        private global::System.Int32 _ParentPageID;
        partial void OnParentPageIDChanging(global::System.Int32 value);
        partial void OnParentPageIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PageTitle
        {
            get
            {
                return _PageTitle;
            }
            set
            {
                OnPageTitleChanging(value);
                ReportPropertyChanging("PageTitle");
                _PageTitle = StructuralObject.SetValidValue(value, false, "PageTitle");
                ReportPropertyChanged("PageTitle");
                OnPageTitleChanged();
            }
        }
        private global::System.String _PageTitle;
        partial void OnPageTitleChanging(global::System.String value);
        partial void OnPageTitleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                OnVisibleChanging(value);
                ReportPropertyChanging("Visible");
                _Visible = StructuralObject.SetValidValue(value, "Visible");
                ReportPropertyChanged("Visible");
                OnVisibleChanged();
            }
        }
        private global::System.Boolean _Visible;
        partial void OnVisibleChanging(global::System.Boolean value);
        partial void OnVisibleChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Ordem
        {
            get
            {
                return _Ordem;
            }
            set
            {
                OnOrdemChanging(value);
                ReportPropertyChanging("Ordem");
                _Ordem = StructuralObject.SetValidValue(value, "Ordem");
                ReportPropertyChanged("Ordem");
                OnOrdemChanged();
            }
        }
        private global::System.Int32 _Ordem;
        partial void OnOrdemChanging(global::System.Int32 value);
        partial void OnOrdemChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Icon
        {
            get
            {
                return _Icon;
            }
            set
            {
                OnIconChanging(value);
                ReportPropertyChanging("Icon");
                _Icon = StructuralObject.SetValidValue(value, true, "Icon");
                ReportPropertyChanged("Icon");
                OnIconChanged();
            }
        }
        private global::System.String _Icon;
        partial void OnIconChanging(global::System.String value);
        partial void OnIconChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _FuncionalidadeID = StructuralObject.SetValidValue(value, true, "FuncionalidadeID");
                ReportPropertyChanged("FuncionalidadeID");
                OnFuncionalidadeIDChanged();
            }
        }
        private global::System.String _FuncionalidadeID;
        partial void OnFuncionalidadeIDChanging(global::System.String value);
        partial void OnFuncionalidadeIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String URLExt
        {
            get
            {
                return _URLExt;
            }
            set
            {
                OnURLExtChanging(value);
                ReportPropertyChanging("URLExt");
                _URLExt = StructuralObject.SetValidValue(value, true, "URLExt");
                ReportPropertyChanged("URLExt");
                OnURLExtChanged();
            }
        }
        private global::System.String _URLExt;
        partial void OnURLExtChanging(global::System.String value);
        partial void OnURLExtChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="sp_helpdiagramdefinition_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class sp_helpdiagramdefinition_Result : ComplexObject
    {
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> version
        {
            get
            {
                return _version;
            }
            set
            {
                OnversionChanging(value);
                ReportPropertyChanging("version");
                _version = StructuralObject.SetValidValue(value, "version");
                ReportPropertyChanged("version");
                OnversionChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _version;
        partial void OnversionChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnversionChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] definition
        {
            get
            {
                return StructuralObject.GetValidValue(_definition);
            }
            set
            {
                OndefinitionChanging(value);
                ReportPropertyChanging("definition");
                _definition = StructuralObject.SetValidValue(value, true, "definition");
                ReportPropertyChanged("definition");
                OndefinitionChanged();
            }
        }
        private global::System.Byte[] _definition;
        partial void OndefinitionChanging(global::System.Byte[] value);
        partial void OndefinitionChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="sp_helpdiagrams_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class sp_helpdiagrams_Result : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new sp_helpdiagrams_Result object.
        /// </summary>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="ownerID">Initial value of the OwnerID property.</param>
        public static sp_helpdiagrams_Result Createsp_helpdiagrams_Result(global::System.String name, global::System.Int32 id, global::System.Int32 ownerID)
        {
            return new sp_helpdiagrams_Result
			{
                Name = name,
                ID = id,
                OwnerID = ownerID,
            };
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Database
        {
            get
            {
                return _Database;
            }
            set
            {
                OnDatabaseChanging(value);
                ReportPropertyChanging("Database");
                _Database = StructuralObject.SetValidValue(value, true, "Database");
                ReportPropertyChanged("Database");
                OnDatabaseChanged();
            }
        }
        private global::System.String _Database;
        partial void OnDatabaseChanging(global::System.String value);
        partial void OnDatabaseChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                OnIDChanging(value);
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value, "ID");
                ReportPropertyChanged("ID");
                OnIDChanged();
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                OnOwnerChanging(value);
                ReportPropertyChanging("Owner");
                _Owner = StructuralObject.SetValidValue(value, true, "Owner");
                ReportPropertyChanged("Owner");
                OnOwnerChanged();
            }
        }
        private global::System.String _Owner;
        partial void OnOwnerChanging(global::System.String value);
        partial void OnOwnerChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OwnerID
        {
            get
            {
                return _OwnerID;
            }
            set
            {
                OnOwnerIDChanging(value);
                ReportPropertyChanging("OwnerID");
                _OwnerID = StructuralObject.SetValidValue(value, "OwnerID");
                ReportPropertyChanged("OwnerID");
                OnOwnerIDChanged();
            }
        }
        private global::System.Int32 _OwnerID;
        partial void OnOwnerIDChanging(global::System.Int32 value);
        partial void OnOwnerIDChanged();

        #endregion

    }
    
    #endregion

}
