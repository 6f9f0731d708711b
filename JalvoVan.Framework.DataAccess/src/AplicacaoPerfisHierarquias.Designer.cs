namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=AplicacaoPerfisHierarquias
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="AplicacaoPerfisHierarquias")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class AplicacaoPerfisHierarquias : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new AplicacaoPerfisHierarquias object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="perfilID">Initial value of the PerfilID property.</param>
        /// <param name="perfilHierarquiaID">Initial value of the PerfilHierarquiaID property.</param>
        /// <param name="ativo">Initial value of the Ativo property.</param>
        public static AplicacaoPerfisHierarquias CreateAplicacaoPerfisHierarquias(global::System.Int32 aplicacaoID, global::System.String perfilID, global::System.String perfilHierarquiaID, global::System.Boolean ativo)
        {
            AplicacaoPerfisHierarquias aplicacaoPerfisHierarquias = new AplicacaoPerfisHierarquias();
            aplicacaoPerfisHierarquias.AplicacaoID = aplicacaoID;
            aplicacaoPerfisHierarquias.PerfilID = perfilID;
            aplicacaoPerfisHierarquias.PerfilHierarquiaID = perfilHierarquiaID;
            aplicacaoPerfisHierarquias.Ativo = ativo;
            return aplicacaoPerfisHierarquias;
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
        /// No Metadoc provided for Edm.Property PerfilHierarquiaID
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.String PerfilHierarquiaID
        {
            get
            {
                return _PerfilHierarquiaID;
            }
            set
            {
                if (_PerfilHierarquiaID != value)
                {
                    OnPerfilHierarquiaIDChanging(value);
                    ReportPropertyChanging("PerfilHierarquiaID");
                    _PerfilHierarquiaID = StructuralObject.SetValidValue(value, false, "PerfilHierarquiaID");
                    ReportPropertyChanged("PerfilHierarquiaID");
                    OnPerfilHierarquiaIDChanged();
                }
            }
        }
        private global::System.String _PerfilHierarquiaID;
        partial void OnPerfilHierarquiaIDChanging(global::System.String value);
        partial void OnPerfilHierarquiaIDChanged();
        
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
        
        #endregion

    
    }
}
