namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=VW_FuncionalidadesEVistas
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="VW_FuncionalidadesEVistas")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VW_FuncionalidadesEVistas : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new VW_FuncionalidadesEVistas object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="funcionalidadeID">Initial value of the FuncionalidadeID property.</param>
        /// <param name="vistaID">Initial value of the VistaID property.</param>
        /// <param name="nome">Initial value of the Nome property.</param>
        /// <param name="viewControl">Initial value of the ViewControl property.</param>
        public static VW_FuncionalidadesEVistas CreateVW_FuncionalidadesEVistas(global::System.Int32 aplicacaoID, global::System.String funcionalidadeID, global::System.String vistaID, global::System.String nome, global::System.String viewControl)
        {
            VW_FuncionalidadesEVistas vW_FuncionalidadesEVistas = new VW_FuncionalidadesEVistas();
            vW_FuncionalidadesEVistas.AplicacaoID = aplicacaoID;
            vW_FuncionalidadesEVistas.FuncionalidadeID = funcionalidadeID;
            vW_FuncionalidadesEVistas.VistaID = vistaID;
            vW_FuncionalidadesEVistas.Nome = nome;
            vW_FuncionalidadesEVistas.ViewControl = viewControl;
            return vW_FuncionalidadesEVistas;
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
        /// No Metadoc provided for Edm.Property FuncionalidadeID
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String FuncionalidadeID
        {
            get
            {
                return _FuncionalidadeID;
            }
            set
            {
                if (_FuncionalidadeID != value)
                {
                    OnFuncionalidadeIDChanging(value);
                    ReportPropertyChanging("FuncionalidadeID");
                    _FuncionalidadeID = StructuralObject.SetValidValue(value, false, "FuncionalidadeID");
                    ReportPropertyChanged("FuncionalidadeID");
                    OnFuncionalidadeIDChanged();
                }
            }
        }
        private global::System.String _FuncionalidadeID;
        partial void OnFuncionalidadeIDChanging(global::System.String value);
        partial void OnFuncionalidadeIDChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property VistaID
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String VistaID
        {
            get
            {
                return _VistaID;
            }
            set
            {
                if (_VistaID != value)
                {
                    OnVistaIDChanging(value);
                    ReportPropertyChanging("VistaID");
                    _VistaID = StructuralObject.SetValidValue(value, false, "VistaID");
                    ReportPropertyChanged("VistaID");
                    OnVistaIDChanged();
                }
            }
        }
        private global::System.String _VistaID;
        partial void OnVistaIDChanging(global::System.String value);
        partial void OnVistaIDChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property Nome
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Nome
        {
            get
            {
                return _Nome;
            }
            set
            {
                if (_Nome != value)
                {
                    OnNomeChanging(value);
                    ReportPropertyChanging("Nome");
                    _Nome = StructuralObject.SetValidValue(value, false, "Nome");
                    ReportPropertyChanged("Nome");
                    OnNomeChanged();
                }
            }
        }
        private global::System.String _Nome;
        partial void OnNomeChanging(global::System.String value);
        partial void OnNomeChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property ViewControl
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String ViewControl
        {
            get
            {
                return _ViewControl;
            }
            set
            {
                if (_ViewControl != value)
                {
                    OnViewControlChanging(value);
                    ReportPropertyChanging("ViewControl");
                    _ViewControl = StructuralObject.SetValidValue(value, false, "ViewControl");
                    ReportPropertyChanged("ViewControl");
                    OnViewControlChanged();
                }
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
        
        /// <summary>
        /// No Metadoc provided for Edm.Property EVista
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Boolean> EVista
        {
            get
            {
                return _EVista;
            }
            set
            {
                OnEVistaChanging(value);
                ReportPropertyChanging("EVista");
                _EVista = StructuralObject.SetValidValue(value, "EVista");
                ReportPropertyChanged("EVista");
                OnEVistaChanged();
            }
        }
        private Nullable<global::System.Boolean> _EVista;
        partial void OnEVistaChanging(Nullable<global::System.Boolean> value);
        partial void OnEVistaChanged();
        #endregion

    
    }
}
