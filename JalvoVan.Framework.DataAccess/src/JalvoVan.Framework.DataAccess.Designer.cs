namespace JalvoVan.Framework.DataAccess
{
		[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="AplicacaoPerfis")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class AplicacaoPerfis : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new AplicacaoPerfis object.
		/// </summary>
				public static AplicacaoPerfis CreateAplicacaoPerfis(global::System.Int32 aplicacaoID, global::System.String codigo, global::System.String nome, global::System.Boolean ativo, global::System.Boolean automatico, global::System.Boolean podeSerDelegado, global::System.Boolean podeDelegar)
		{
			AplicacaoPerfis aplicacaoPerfis = new AplicacaoPerfis();
			aplicacaoPerfis.AplicacaoID = aplicacaoID;
			aplicacaoPerfis.Codigo = codigo;
			aplicacaoPerfis.Nome = nome;
			aplicacaoPerfis.Ativo = ativo;
			aplicacaoPerfis.Automatico = automatico;
			aplicacaoPerfis.PodeSerDelegado = podeSerDelegado;
			aplicacaoPerfis.PodeDelegar = podeDelegar;
			return aplicacaoPerfis;
		}

        #endregion

        #region Primitive Properties
	
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("AplicacaoID");
					this._AplicacaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AplicacaoID");
					this.ReportPropertyChanged("AplicacaoID");
				}
			}
		}
		private global::System.Int32 _AplicacaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("Codigo");
					this._Codigo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Codigo");
					this.ReportPropertyChanged("Codigo");
				}
			}
		}
		private global::System.String _Codigo;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Nome
		{
			get
			{
				return _Nome;
			}
			set
			{
				this.ReportPropertyChanging("Nome");
				this._Nome = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Nome");
				this.ReportPropertyChanged("Nome");
			}
		}
		private global::System.String _Nome;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean Ativo
		{
			get
			{
				return _Ativo;
			}
			set
			{
				this.ReportPropertyChanging("Ativo");
				this._Ativo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Ativo");
				this.ReportPropertyChanged("Ativo");
			}
		}
		private global::System.Boolean _Ativo;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean Automatico
		{
			get
			{
				return _Automatico;
			}
			set
			{
				this.ReportPropertyChanging("Automatico");
				this._Automatico = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Automatico");
				this.ReportPropertyChanged("Automatico");
			}
		}
		private global::System.Boolean _Automatico;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String EntidadeUMID
		{
			get
			{
				return _EntidadeUMID;
			}
			set
			{
				this.ReportPropertyChanging("EntidadeUMID");
				this._EntidadeUMID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "EntidadeUMID");
				this.ReportPropertyChanged("EntidadeUMID");
			}
		}
		private global::System.String _EntidadeUMID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String Descricao
		{
			get
			{
				return _Descricao;
			}
			set
			{
				this.ReportPropertyChanging("Descricao");
				this._Descricao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Descricao");
				this.ReportPropertyChanged("Descricao");
			}
		}
		private global::System.String _Descricao;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String FuncionalidadeEntradaID
		{
			get
			{
				return _FuncionalidadeEntradaID;
			}
			set
			{
				this.ReportPropertyChanging("FuncionalidadeEntradaID");
				this._FuncionalidadeEntradaID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "FuncionalidadeEntradaID");
				this.ReportPropertyChanged("FuncionalidadeEntradaID");
			}
		}
		private global::System.String _FuncionalidadeEntradaID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean PodeSerDelegado
		{
			get
			{
				return _PodeSerDelegado;
			}
			set
			{
				this.ReportPropertyChanging("PodeSerDelegado");
				this._PodeSerDelegado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PodeSerDelegado");
				this.ReportPropertyChanged("PodeSerDelegado");
			}
		}
		private global::System.Boolean _PodeSerDelegado;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean PodeDelegar
		{
			get
			{
				return _PodeDelegar;
			}
			set
			{
				this.ReportPropertyChanging("PodeDelegar");
				this._PodeDelegar = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PodeDelegar");
				this.ReportPropertyChanged("PodeDelegar");
			}
		}
		private global::System.Boolean _PodeDelegar;

        #endregion

        #region Navigation Properties
	
				[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "FuncionalidadePerfisPermissoes")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityCollection<global::JalvoVan.Framework.DataAccess.FuncionalidadePerfisPermissoes> FuncionalidadePerfisPermissoes
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::JalvoVan.Framework.DataAccess.FuncionalidadePerfisPermissoes>("BaseModel.FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "FuncionalidadePerfisPermissoes");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::JalvoVan.Framework.DataAccess.FuncionalidadePerfisPermissoes>("BaseModel.FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "FuncionalidadePerfisPermissoes", value);
				}
			}
		}
		
				[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_UtilizadorPerfis_AplicacaoPerfis", "UtilizadorPerfis")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityCollection<global::JalvoVan.Framework.DataAccess.UtilizadorPerfis> UtilizadorPerfis
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::JalvoVan.Framework.DataAccess.UtilizadorPerfis>("BaseModel.FK_UtilizadorPerfis_AplicacaoPerfis", "UtilizadorPerfis");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::JalvoVan.Framework.DataAccess.UtilizadorPerfis>("BaseModel.FK_UtilizadorPerfis_AplicacaoPerfis", "UtilizadorPerfis", value);
				}
			}
		}

        #endregion

    }
		[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="BloqueiaAcessosFuncionalidade")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class BloqueiaAcessosFuncionalidade : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new BloqueiaAcessosFuncionalidade object.
		/// </summary>
				public static BloqueiaAcessosFuncionalidade CreateBloqueiaAcessosFuncionalidade(global::System.Int32 aplicacaoID, global::System.String funcionalidadeID, global::System.String permissaoID, global::System.DateTime dataInicio, global::System.DateTime dataFim)
		{
			BloqueiaAcessosFuncionalidade bloqueiaAcessosFuncionalidade = new BloqueiaAcessosFuncionalidade();
			bloqueiaAcessosFuncionalidade.AplicacaoID = aplicacaoID;
			bloqueiaAcessosFuncionalidade.FuncionalidadeID = funcionalidadeID;
			bloqueiaAcessosFuncionalidade.PermissaoID = permissaoID;
			bloqueiaAcessosFuncionalidade.DataInicio = dataInicio;
			bloqueiaAcessosFuncionalidade.DataFim = dataFim;
			return bloqueiaAcessosFuncionalidade;
		}

        #endregion

        #region Primitive Properties
	
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("AplicacaoID");
					this._AplicacaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AplicacaoID");
					this.ReportPropertyChanged("AplicacaoID");
				}
			}
		}
		private global::System.Int32 _AplicacaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("FuncionalidadeID");
					this._FuncionalidadeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "FuncionalidadeID");
					this.ReportPropertyChanged("FuncionalidadeID");
				}
			}
		}
		private global::System.String _FuncionalidadeID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String PermissaoID
		{
			get
			{
				return _PermissaoID;
			}
			set
			{
				if (_PermissaoID != value)
				{
					this.ReportPropertyChanging("PermissaoID");
					this._PermissaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PermissaoID");
					this.ReportPropertyChanged("PermissaoID");
				}
			}
		}
		private global::System.String _PermissaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataInicio
		{
			get
			{
				return _DataInicio;
			}
			set
			{
				this.ReportPropertyChanging("DataInicio");
				this._DataInicio = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataInicio");
				this.ReportPropertyChanged("DataInicio");
			}
		}
		private global::System.DateTime _DataInicio;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataFim
		{
			get
			{
				return _DataFim;
			}
			set
			{
				this.ReportPropertyChanging("DataFim");
				this._DataFim = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataFim");
				this.ReportPropertyChanged("DataFim");
			}
		}
		private global::System.DateTime _DataFim;

        #endregion

        #region Navigation Properties
	
				[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "Funcionalidades")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::JalvoVan.Framework.DataAccess.Funcionalidades Funcionalidades
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "Funcionalidades").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "Funcionalidades").Value = value;
			}
		}
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Browsable(false)]
		public global::System.Data.Objects.DataClasses.EntityReference<global::JalvoVan.Framework.DataAccess.Funcionalidades> FuncionalidadesReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "Funcionalidades");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidade_Funcionalidades", "Funcionalidades", value);
				}
			}
		}

        #endregion

    }
		[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="BloqueiaAcessosFuncionalidadePorEntidade")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class BloqueiaAcessosFuncionalidadePorEntidade : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new BloqueiaAcessosFuncionalidadePorEntidade object.
		/// </summary>
				public static BloqueiaAcessosFuncionalidadePorEntidade CreateBloqueiaAcessosFuncionalidadePorEntidade(global::System.Int32 aplicacaoID, global::System.String funcionalidadeID, global::System.String permissaoID, global::System.String entidadeUM, global::System.String codigoEntidade, global::System.DateTime dataInicio, global::System.DateTime dataFim)
		{
			BloqueiaAcessosFuncionalidadePorEntidade bloqueiaAcessosFuncionalidadePorEntidade = new BloqueiaAcessosFuncionalidadePorEntidade();
			bloqueiaAcessosFuncionalidadePorEntidade.AplicacaoID = aplicacaoID;
			bloqueiaAcessosFuncionalidadePorEntidade.FuncionalidadeID = funcionalidadeID;
			bloqueiaAcessosFuncionalidadePorEntidade.PermissaoID = permissaoID;
			bloqueiaAcessosFuncionalidadePorEntidade.EntidadeUM = entidadeUM;
			bloqueiaAcessosFuncionalidadePorEntidade.CodigoEntidade = codigoEntidade;
			bloqueiaAcessosFuncionalidadePorEntidade.DataInicio = dataInicio;
			bloqueiaAcessosFuncionalidadePorEntidade.DataFim = dataFim;
			return bloqueiaAcessosFuncionalidadePorEntidade;
		}

        #endregion

        #region Primitive Properties
	
				[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
					this.ReportPropertyChanging("AplicacaoID");
					this._AplicacaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AplicacaoID");
					this.ReportPropertyChanged("AplicacaoID");
				}
			}
		}
		private global::System.Int32 _AplicacaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("FuncionalidadeID");
					this._FuncionalidadeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "FuncionalidadeID");
					this.ReportPropertyChanged("FuncionalidadeID");
				}
			}
		}
		private global::System.String _FuncionalidadeID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String PermissaoID
		{
			get
			{
				return _PermissaoID;
			}
			set
			{
				if (_PermissaoID != value)
				{
					this.ReportPropertyChanging("PermissaoID");
					this._PermissaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PermissaoID");
					this.ReportPropertyChanged("PermissaoID");
				}
			}
		}
		private global::System.String _PermissaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("EntidadeUM");
					this._EntidadeUM = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "EntidadeUM");
					this.ReportPropertyChanged("EntidadeUM");
				}
			}
		}
		private global::System.String _EntidadeUM;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("CodigoEntidade");
					this._CodigoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CodigoEntidade");
					this.ReportPropertyChanged("CodigoEntidade");
				}
			}
		}
		private global::System.String _CodigoEntidade;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataInicio
		{
			get
			{
				return _DataInicio;
			}
			set
			{
				this.ReportPropertyChanging("DataInicio");
				this._DataInicio = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataInicio");
				this.ReportPropertyChanged("DataInicio");
			}
		}
		private global::System.DateTime _DataInicio;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime DataFim
		{
			get
			{
				return _DataFim;
			}
			set
			{
				this.ReportPropertyChanging("DataFim");
				this._DataFim = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataFim");
				this.ReportPropertyChanged("DataFim");
			}
		}
		private global::System.DateTime _DataFim;

        #endregion

        #region Navigation Properties
	
				[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "Funcionalidades")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::JalvoVan.Framework.DataAccess.Funcionalidades Funcionalidades
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "Funcionalidades").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "Funcionalidades").Value = value;
			}
		}
    	[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<global::JalvoVan.Framework.DataAccess.Funcionalidades> FuncionalidadesReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "Funcionalidades");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_BloqueiaAcessosFuncionalidadePorEntidade_Funcionalidades", "Funcionalidades", value);
				}
			}
		}

        #endregion

    }
		[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="FuncionalidadePerfisPermissoes")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Serializable()]
	public partial class FuncionalidadePerfisPermissoes : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new FuncionalidadePerfisPermissoes object.
		/// </summary>
				public static FuncionalidadePerfisPermissoes CreateFuncionalidadePerfisPermissoes(global::System.Int32 aplicacaoID, global::System.String funcionalidadeID, global::System.String perfilID, global::System.String permissaoID, global::System.Boolean negarAcesso)
		{
			FuncionalidadePerfisPermissoes funcionalidadePerfisPermissoes = new FuncionalidadePerfisPermissoes();
			funcionalidadePerfisPermissoes.AplicacaoID = aplicacaoID;
			funcionalidadePerfisPermissoes.FuncionalidadeID = funcionalidadeID;
			funcionalidadePerfisPermissoes.PerfilID = perfilID;
			funcionalidadePerfisPermissoes.PermissaoID = permissaoID;
			funcionalidadePerfisPermissoes.NegarAcesso = negarAcesso;
			return funcionalidadePerfisPermissoes;
		}

        #endregion

        #region Primitive Properties
	
				[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
					this.ReportPropertyChanging("AplicacaoID");
					this._AplicacaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AplicacaoID");
					this.ReportPropertyChanged("AplicacaoID");
				}
			}
		}
		private global::System.Int32 _AplicacaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("FuncionalidadeID");
					this._FuncionalidadeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "FuncionalidadeID");
					this.ReportPropertyChanged("FuncionalidadeID");
				}
			}
		}
		private global::System.String _FuncionalidadeID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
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
					this.ReportPropertyChanging("PerfilID");
					this._PerfilID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PerfilID");
					this.ReportPropertyChanged("PerfilID");
				}
			}
		}
		private global::System.String _PerfilID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String PermissaoID
		{
			get
			{
				return _PermissaoID;
			}
			set
			{
				if (_PermissaoID != value)
				{
					this.ReportPropertyChanging("PermissaoID");
					this._PermissaoID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PermissaoID");
					this.ReportPropertyChanged("PermissaoID");
				}
			}
		}
		private global::System.String _PermissaoID;
		
				[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean NegarAcesso
		{
			get
			{
				return _NegarAcesso;
			}
			set
			{
				this.ReportPropertyChanging("NegarAcesso");
				this._NegarAcesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NegarAcesso");
				this.ReportPropertyChanged("NegarAcesso");
			}
		}
		private global::System.Boolean _NegarAcesso;

        #endregion

        #region Navigation Properties
	
				[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "AplicacaoPerfis")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::JalvoVan.Framework.DataAccess.AplicacaoPerfis AplicacaoPerfis
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.AplicacaoPerfis>("BaseModel.FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "AplicacaoPerfis").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.AplicacaoPerfis>("BaseModel.FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "AplicacaoPerfis").Value = value;
			}
		}
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Browsable(false)]
		public global::System.Data.Objects.DataClasses.EntityReference<global::JalvoVan.Framework.DataAccess.AplicacaoPerfis> AplicacaoPerfisReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.AplicacaoPerfis>("BaseModel.FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "AplicacaoPerfis");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::JalvoVan.Framework.DataAccess.AplicacaoPerfis>("BaseModel.FK_FuncionalidadePerfisPermissoes_AplicacaoPerfis", "AplicacaoPerfis", value);
				}
			}
		}
		
				[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("BaseModel", "FK_FuncionalidadePerfisPermissoes_Funcionalidades", "Funcionalidades")]
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::JalvoVan.Framework.DataAccess.Funcionalidades Funcionalidades
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_FuncionalidadePerfisPermissoes_Funcionalidades", "Funcionalidades").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_FuncionalidadePerfisPermissoes_Funcionalidades", "Funcionalidades").Value = value;
			}
		}
    	[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<global::JalvoVan.Framework.DataAccess.Funcionalidades> FuncionalidadesReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_FuncionalidadePerfisPermissoes_Funcionalidades", "Funcionalidades");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::JalvoVan.Framework.DataAccess.Funcionalidades>("BaseModel.FK_FuncionalidadePerfisPermissoes_Funcionalidades", "Funcionalidades", value);
				}
			}
		}

        #endregion

    }
}
