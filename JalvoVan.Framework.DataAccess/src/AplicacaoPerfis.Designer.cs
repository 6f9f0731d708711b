namespace JalvoVan.Framework.DataAccess
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadoc provided for Edm.EntityType NamespaceName=BaseModel, Name=AplicacaoPerfis
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="AplicacaoPerfis")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class AplicacaoPerfis : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new AplicacaoPerfis object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="perfilID">Initial value of the PerfilID property.</param>
        /// <param name="descricaoPerfil">Initial value of the DescricaoPerfil property.</param>
        /// <param name="ativo">Initial value of the Ativo property.</param>
        /// <param name="consultaLeitura">Initial value of the ConsultaLeitura property.</param>
        /// <param name="atribuicaoConsultaLeitura">Initial value of the AtribuicaoConsultaLeitura property.</param>
        /// <param name="entidadeAplicacao">Initial value of the EntidadeAplicacao property.</param>
        public static AplicacaoPerfis CreateAplicacaoPerfis(global::System.Int32 aplicacaoID, global::System.String perfilID, global::System.String descricaoPerfil, global::System.Boolean ativo, global::System.Boolean consultaLeitura, global::System.Boolean atribuicaoConsultaLeitura, global::System.Boolean entidadeAplicacao)
        {
            AplicacaoPerfis aplicacaoPerfis = new AplicacaoPerfis();
            aplicacaoPerfis.AplicacaoID = aplicacaoID;
            aplicacaoPerfis.PerfilID = perfilID;
            aplicacaoPerfis.DescricaoPerfil = descricaoPerfil;
            aplicacaoPerfis.Ativo = ativo;
            aplicacaoPerfis.ConsultaLeitura = consultaLeitura;
            aplicacaoPerfis.AtribuicaoConsultaLeitura = atribuicaoConsultaLeitura;
            aplicacaoPerfis.EntidadeAplicacao = entidadeAplicacao;
            return aplicacaoPerfis;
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
        /// No Metadoc provided for Edm.Property DescricaoPerfil
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String DescricaoPerfil
        {
            get
            {
                return _DescricaoPerfil;
            }
            set
            {
                OnDescricaoPerfilChanging(value);
                ReportPropertyChanging("DescricaoPerfil");
                _DescricaoPerfil = StructuralObject.SetValidValue(value, false, "DescricaoPerfil");
                ReportPropertyChanged("DescricaoPerfil");
                OnDescricaoPerfilChanged();
            }
        }
        private global::System.String _DescricaoPerfil;
        partial void OnDescricaoPerfilChanging(global::System.String value);
        partial void OnDescricaoPerfilChanged();
        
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
        /// No Metadoc provided for Edm.Property ConsultaLeitura
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean ConsultaLeitura
        {
            get
            {
                return _ConsultaLeitura;
            }
            set
            {
                OnConsultaLeituraChanging(value);
                ReportPropertyChanging("ConsultaLeitura");
                _ConsultaLeitura = StructuralObject.SetValidValue(value, "ConsultaLeitura");
                ReportPropertyChanged("ConsultaLeitura");
                OnConsultaLeituraChanged();
            }
        }
        private global::System.Boolean _ConsultaLeitura;
        partial void OnConsultaLeituraChanging(global::System.Boolean value);
        partial void OnConsultaLeituraChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property AtribuicaoConsultaLeitura
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean AtribuicaoConsultaLeitura
        {
            get
            {
                return _AtribuicaoConsultaLeitura;
            }
            set
            {
                OnAtribuicaoConsultaLeituraChanging(value);
                ReportPropertyChanging("AtribuicaoConsultaLeitura");
                _AtribuicaoConsultaLeitura = StructuralObject.SetValidValue(value, "AtribuicaoConsultaLeitura");
                ReportPropertyChanged("AtribuicaoConsultaLeitura");
                OnAtribuicaoConsultaLeituraChanged();
            }
        }
        private global::System.Boolean _AtribuicaoConsultaLeitura;
        partial void OnAtribuicaoConsultaLeituraChanging(global::System.Boolean value);
        partial void OnAtribuicaoConsultaLeituraChanged();
        
        /// <summary>
        /// No Metadoc provided for Edm.Property EntidadeAplicacao
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean EntidadeAplicacao
        {
            get
            {
                return _EntidadeAplicacao;
            }
            set
            {
                OnEntidadeAplicacaoChanging(value);
                ReportPropertyChanging("EntidadeAplicacao");
                _EntidadeAplicacao = StructuralObject.SetValidValue(value, "EntidadeAplicacao");
                ReportPropertyChanged("EntidadeAplicacao");
                OnEntidadeAplicacaoChanged();
            }
        }
        private global::System.Boolean _EntidadeAplicacao;
        partial void OnEntidadeAplicacaoChanging(global::System.Boolean value);
        partial void OnEntidadeAplicacaoChanged();
        
        #endregion

    
    }
}
