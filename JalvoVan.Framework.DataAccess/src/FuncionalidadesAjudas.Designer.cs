namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=FuncionalidadesAjudas
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="FuncionalidadesAjudas")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class FuncionalidadesAjudas : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new FuncionalidadesAjudas object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="funcionalidade">Initial value of the Funcionalidade property.</param>
        /// <param name="textoAjuda">Initial value of the TextoAjuda property.</param>
        public static FuncionalidadesAjudas CreateFuncionalidadesAjudas(global::System.Int32 aplicacaoID, global::System.String funcionalidade, global::System.String textoAjuda)
        {
            FuncionalidadesAjudas funcionalidadesAjudas = new FuncionalidadesAjudas();
            funcionalidadesAjudas.AplicacaoID = aplicacaoID;
            funcionalidadesAjudas.Funcionalidade = funcionalidade;
            funcionalidadesAjudas.TextoAjuda = textoAjuda;
            return funcionalidadesAjudas;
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
        /// No Metadoc provided for Edm.Property Funcionalidade
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String Funcionalidade
        {
            get
            {
                return _Funcionalidade;
            }
            set
            {
                if (_Funcionalidade != value)
                {
                    OnFuncionalidadeChanging(value);
                    ReportPropertyChanging("Funcionalidade");
                    _Funcionalidade = StructuralObject.SetValidValue(value, false, "Funcionalidade");
                    ReportPropertyChanged("Funcionalidade");
                    OnFuncionalidadeChanged();
                }
            }
        }
        private global::System.String _Funcionalidade;
        partial void OnFuncionalidadeChanging(global::System.String value);
        partial void OnFuncionalidadeChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property TextoAjuda
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String TextoAjuda
        {
            get
            {
                return _TextoAjuda;
            }
            set
            {
                OnTextoAjudaChanging(value);
                ReportPropertyChanging("TextoAjuda");
                _TextoAjuda = StructuralObject.SetValidValue(value, false, "TextoAjuda");
                ReportPropertyChanged("TextoAjuda");
                OnTextoAjudaChanged();
            }
        }
        private global::System.String _TextoAjuda;
        partial void OnTextoAjudaChanging(global::System.String value);
        partial void OnTextoAjudaChanged();
        #endregion

    
    }
}
