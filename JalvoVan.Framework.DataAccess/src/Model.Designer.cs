namespace JalvoVan.Framework.DataAccess {
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// No Metadoc provided for Entity Type SSP_MENU_GetPagesHier_Result
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="SSP_MENU_GetPagesHier_Result")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public partial class SSP_MENU_GetPagesHier_Result : ComplexObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new SSP_MENU_GetPagesHier_Result object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        /// <param name="nivel">Initial value of the Nivel property.</param>
        public static SSP_MENU_GetPagesHier_Result CreateSSP_MENU_GetPagesHier_Result(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem, global::System.Int32 nivel) {
            SSP_MENU_GetPagesHier_Result ssP_MENU_GetPagesHier_Result = new SSP_MENU_GetPagesHier_Result();
            ssP_MENU_GetPagesHier_Result.AplicacaoID = aplicacaoID;
            ssP_MENU_GetPagesHier_Result.PageID = pageID;
            ssP_MENU_GetPagesHier_Result.ParentPageID = parentPageID;
            ssP_MENU_GetPagesHier_Result.PageTitle = pageTitle;
            ssP_MENU_GetPagesHier_Result.Visible = visible;
            ssP_MENU_GetPagesHier_Result.Ordem = ordem;
            ssP_MENU_GetPagesHier_Result.Nivel = nivel;
            return ssP_MENU_GetPagesHier_Result;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 AplicacaoID {
            get {
                return _AplicacaoID;
            }
            set {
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
        public global::System.Int32 PageID {
            get {
                return _PageID;
            }
            set {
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String lang {
            get {
                return _lang;
            }
            set {
                Onlang_Changing(value);
                ReportPropertyChanging("lang");
                _lang = StructuralObject.SetValidValue(value, true, "lang");
                ReportPropertyChanged("lang");
                Onlang_Changed();
            }
        }
        private global::System.String _lang;
        partial void Onlang_Changing(global::System.String value);
        partial void Onlang_Changed();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ParentPageID {
            get {
                return _ParentPageID;
            }
            set {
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
        public global::System.String PageTitle {
            get {
                return _PageTitle;
            }
            set {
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
        public global::System.Boolean Visible {
            get {
                return _Visible;
            }
            set {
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
        public global::System.Int32 Ordem {
            get {
                return _Ordem;
            }
            set {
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
        public global::System.String Icon {
            get {
                return _Icon;
            }
            set {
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
        public global::System.String FuncionalidadeID {
            get {
                return _FuncionalidadeID;
            }
            set {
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
        public global::System.String UrlExt {
            get {
                return _UrlExt;
            }
            set {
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Nivel {
            get {
                return _Nivel;
            }
            set {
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

        #endregion

    }
    
    /// <summary>
    /// No Metadoc provided for Entity Type SSP_MENU_GetPageUserPermissions_Result
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="SSP_MENU_GetPageUserPermissions_Result")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public partial class SSP_MENU_GetPageUserPermissions_Result : ComplexObject {
        #region Factory Method
    	
        /// <summary>
        /// Create a new SSP_MENU_GetPageUserPermissions_Result object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="lang">Initial value of the Lang property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        public static SSP_MENU_GetPageUserPermissions_Result CreateSSP_MENU_GetPageUserPermissions_Result(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.String lang, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem)
        {
            SSP_MENU_GetPageUserPermissions_Result sSP_MENU_GetPageUserPermissions_Result = new SSP_MENU_GetPageUserPermissions_Result();
            sSP_MENU_GetPageUserPermissions_Result.AplicacaoID = aplicacaoID;
            sSP_MENU_GetPageUserPermissions_Result.PageID = pageID;
            sSP_MENU_GetPageUserPermissions_Result.Lang = lang;
            sSP_MENU_GetPageUserPermissions_Result.ParentPageID = parentPageID;
            sSP_MENU_GetPageUserPermissions_Result.PageTitle = pageTitle;
            sSP_MENU_GetPageUserPermissions_Result.Visible = visible;
            sSP_MENU_GetPageUserPermissions_Result.Ordem = ordem;
            return sSP_MENU_GetPageUserPermissions_Result;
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
    /// No Metadoc provided for Entity Type SSP_MENU_GetPageUserPermissions_Result1
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="SSP_MENU_GetPageUserPermissions_Result1")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public partial class SSP_MENU_GetPageUserPermissions_Result1 : ComplexObject {
        #region Factory Method
        /// <summary>
        /// Create a new SSP_MENU_GetPageUserPermissions_Result1 object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="lang">Initial value of the Lang property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        public static SSP_MENU_GetPageUserPermissions_Result1 CreateSSP_MENU_GetPageUserPermissions_Result1(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.String lang, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem)
        {
            SSP_MENU_GetPageUserPermissions_Result1 sSP_MENU_GetPageUserPermissions_Result1 = new SSP_MENU_GetPageUserPermissions_Result1();
            sSP_MENU_GetPageUserPermissions_Result1.AplicacaoID = aplicacaoID;
            sSP_MENU_GetPageUserPermissions_Result1.PageID = pageID;
            sSP_MENU_GetPageUserPermissions_Result1.Lang = lang;
            sSP_MENU_GetPageUserPermissions_Result1.ParentPageID = parentPageID;
            sSP_MENU_GetPageUserPermissions_Result1.PageTitle = pageTitle;
            sSP_MENU_GetPageUserPermissions_Result1.Visible = visible;
            sSP_MENU_GetPageUserPermissions_Result1.Ordem = ordem;
            return sSP_MENU_GetPageUserPermissions_Result1;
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
    /// No Metadoc provided for Entity Type SSP_MENU_GetTabs_Result
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="SSP_MENU_GetTabs_Result")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public partial class SSP_MENU_GetTabs_Result : ComplexObject {
        #region Factory Method
    	
        /// <summary>
        /// Create a new SSP_MENU_GetTabs_Result object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="lang">Initial value of the Lang property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        public static SSP_MENU_GetTabs_Result CreateSSP_MENU_GetTabs_Result(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.String lang, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem)
        {
            SSP_MENU_GetTabs_Result sSP_MENU_GetTabs_Result = new SSP_MENU_GetTabs_Result();
            sSP_MENU_GetTabs_Result.AplicacaoID = aplicacaoID;
            sSP_MENU_GetTabs_Result.PageID = pageID;
            sSP_MENU_GetTabs_Result.Lang = lang;
            sSP_MENU_GetTabs_Result.ParentPageID = parentPageID;
            sSP_MENU_GetTabs_Result.PageTitle = pageTitle;
            sSP_MENU_GetTabs_Result.Visible = visible;
            sSP_MENU_GetTabs_Result.Ordem = ordem;
            return sSP_MENU_GetTabs_Result;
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
    /// No Metadoc provided for Entity Type SSP_MENU_GetTABUserPermissions_Result
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="BaseModel", Name="SSP_MENU_GetTABUserPermissions_Result")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public partial class SSP_MENU_GetTABUserPermissions_Result : ComplexObject {
        #region Factory Method
    	
        /// <summary>
        /// Create a new SSP_MENU_GetTABUserPermissions_Result object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="pageID">Initial value of the PageID property.</param>
        /// <param name="lang">Initial value of the Lang property.</param>
        /// <param name="parentPageID">Initial value of the ParentPageID property.</param>
        /// <param name="pageTitle">Initial value of the PageTitle property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        /// <param name="ordem">Initial value of the Ordem property.</param>
        public static SSP_MENU_GetTABUserPermissions_Result CreateSSP_MENU_GetTABUserPermissions_Result(global::System.Int32 aplicacaoID, global::System.Int32 pageID, global::System.String lang, global::System.Int32 parentPageID, global::System.String pageTitle, global::System.Boolean visible, global::System.Int32 ordem)
        {
            SSP_MENU_GetTABUserPermissions_Result sSP_MENU_GetTABUserPermissions_Result = new SSP_MENU_GetTABUserPermissions_Result();
            sSP_MENU_GetTABUserPermissions_Result.AplicacaoID = aplicacaoID;
            sSP_MENU_GetTABUserPermissions_Result.PageID = pageID;
            sSP_MENU_GetTABUserPermissions_Result.Lang = lang;
            sSP_MENU_GetTABUserPermissions_Result.ParentPageID = parentPageID;
            sSP_MENU_GetTABUserPermissions_Result.PageTitle = pageTitle;
            sSP_MENU_GetTABUserPermissions_Result.Visible = visible;
            sSP_MENU_GetTABUserPermissions_Result.Ordem = ordem;
            return sSP_MENU_GetTABUserPermissions_Result;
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
}
