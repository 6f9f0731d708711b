using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace JalvoVan.Framework.ProfileManager {
    [EdmEntityTypeAttribute(NamespaceName="ProfileManagerDataAccess", Name="VW_UserProfiles")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VW_UserProfiles : EntityObject {

        private string _Login;
        private string _NIF;
        private string _Nome;
        private string _Email;
        private string _Tipo;
        private string _NMecanografico;
        private string _Perfil;
        private string _CodigoProfileEntity;
        private string _CodigoEntidade;
        private string _CodigoEntidadeMae;
        private string _NomeEntidade;
        private string _NomeEntidadeMae;
        private string _CodigoTipoEntidade;
        private string _CodigoTipoEntidadeMae;
        private Nullable<int> _AnoEntidade;
        private Nullable<bool> _Ativo;
        private Nullable<global::System.DateTime> _DataInicioAcesso;
        private Nullable<global::System.DateTime> _DataFimAcesso;
        private string _CodigoProfileEntityUtilizador;
        private string _CodigoEntidadeUtilizador;
        private string _CodigoEntidadeMaeUtilizador;
        private string _NomeEntidadeUtilizador;
        private string _NomeEntidadeMaeUtilizador;
        private string _CodigoTipoEntidadeUtilizador;
        private string _CodigoTipoEntidadeMaeUtilizador;
        private bool _AtivoUtilizador;
        private global::System.DateTime _DataInicioAcessoUtilizador;
        private Nullable<global::System.DateTime> _DataFimAcessoUtilizador;
        private bool _Principal;
        private byte[] _Fotografia;
        private long _NID;
        /// <summary>
        /// Cria um novo objeto VW_UserProfiles.
        /// </summary>
        /// <param name="login">O valor inicial da propriedade Login</param>
        /// <param name="nIF">O valor inicial da propriedade NIF</param>
        /// <param name="nome">O valor inicial da propriedade Nome</param>
        /// <param name="email">O valor inicial da propriedade Email</param>
        /// <param name="tipo">O valor inicial da propriedade Tipo</param>
        /// <param name="nMecanografico">O valor inicial da propriedade NMecanografico</param>
        /// <param name="perfil">O valor inicial da propriedade Perfil</param>
        /// <param name="codigoProfileEntityUtilizador">O valor inicial da propriedade CodigoProfileEntityUtilizador</param>
        /// <param name="codigoEntidadeUtilizador">O valor inicial da propriedade CodigoEntidadeUtilizador</param>
        /// <param name="ativoUtilizador">O valor inicial da propriedade AtivoUtilizador</param>
        /// <param name="dataInicioAcessoUtilizador">O valor inicial da propriedade DataInicioAcessoUtilizador</param>
        /// <param name="principal">O valor inicial da propriedade Principal</param>
        /// <param name="nID">O valor inicial da propriedade NID</param>
        public static VW_UserProfiles CreateVW_UserProfiles(global::System.String login, global::System.String nIF, global::System.String nome, global::System.String email, global::System.String tipo, global::System.String nMecanografico, global::System.String perfil, global::System.String codigoProfileEntityUtilizador, global::System.String codigoEntidadeUtilizador, global::System.Boolean ativoUtilizador, global::System.DateTime dataInicioAcessoUtilizador, global::System.Boolean principal, global::System.Int64 nID) {
            VW_UserProfiles vW_UserProfiles = new VW_UserProfiles();
            vW_UserProfiles.Login = login;
            vW_UserProfiles.NIF = nIF;
            vW_UserProfiles.Nome = nome;
            vW_UserProfiles.Email = email;
            vW_UserProfiles.Tipo = tipo;
            vW_UserProfiles.NMecanografico = nMecanografico;
            vW_UserProfiles.Perfil = perfil;
            vW_UserProfiles.CodigoProfileEntityUtilizador = codigoProfileEntityUtilizador;
            vW_UserProfiles.CodigoEntidadeUtilizador = codigoEntidadeUtilizador;
            vW_UserProfiles.AtivoUtilizador = ativoUtilizador;
            vW_UserProfiles.DataInicioAcessoUtilizador = dataInicioAcessoUtilizador;
            vW_UserProfiles.Principal = principal;
            vW_UserProfiles.NID = nID;
            return vW_UserProfiles;
        }

        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                if (this._Login != value)
                {
                    this.ReportPropertyChanging("Login");
                    this._Login = StructuralObject.SetValidValue(value, false, "Login");
                    this.ReportPropertyChanged("Login");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string NIF
        {
            get
            {
                return this._NIF;
            }
            set
            {
                if (this._NIF != value)
                {
                    this.ReportPropertyChanging("NIF");
                    this._NIF = StructuralObject.SetValidValue(value, false, "NIF");
                    this.ReportPropertyChanged("NIF");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Nome
        {
            get
            {
                return this._Nome;
            }
            set
            {
                if (this._Nome != value)
                {
                    this.ReportPropertyChanging("Nome");
                    this._Nome = StructuralObject.SetValidValue(value, false, "Nome");
                    this.ReportPropertyChanged("Nome");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if (this._Email != value)
                {
                    this.ReportPropertyChanging("Email");
                    this._Email = StructuralObject.SetValidValue(value, false, "Email");
                    this.ReportPropertyChanged("Email");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Tipo
        {
            get
            {
                return this._Tipo;
            }
            set
            {
                if (this._Tipo != value)
                {
                    this.ReportPropertyChanging("Tipo");
                    this._Tipo = StructuralObject.SetValidValue(value, false, "Tipo");
                    this.ReportPropertyChanged("Tipo");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string NMecanografico
        {
            get
            {
                return this._NMecanografico;
            }
            set
            {
                if (this._NMecanografico != value)
                {
                    this.ReportPropertyChanging("NMecanografico");
                    this._NMecanografico = StructuralObject.SetValidValue(value, false, "NMecanografico");
                    this.ReportPropertyChanged("NMecanografico");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string Perfil
        {
            get
            {
                return this._Perfil;
            }
            set
            {
                if (this._Perfil != value)
                {
                    this.ReportPropertyChanging("Perfil");
                    this._Perfil = StructuralObject.SetValidValue(value, false, "Perfil");
                    this.ReportPropertyChanged("Perfil");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoProfileEntity
        {
            get
            {
                return this._CodigoProfileEntity;
            }
            set
            {
                this.ReportPropertyChanging("CodigoProfileEntity");
                this._CodigoProfileEntity = StructuralObject.SetValidValue(value, true, "CodigoProfileEntity");
                this.ReportPropertyChanged("CodigoProfileEntity");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoEntidade
        {
            get
            {
                return this._CodigoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("CodigoEntidade");
                this._CodigoEntidade = StructuralObject.SetValidValue(value, true, "CodigoEntidade");
                this.ReportPropertyChanged("CodigoEntidade");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoEntidadeMae
        {
            get
            {
                return this._CodigoEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoEntidadeMae");
                this._CodigoEntidadeMae = StructuralObject.SetValidValue(value, true, "CodigoEntidadeMae");
                this.ReportPropertyChanged("CodigoEntidadeMae");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string NomeEntidade
        {
            get
            {
                return this._NomeEntidade;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidade");
                this._NomeEntidade = StructuralObject.SetValidValue(value, true, "NomeEntidade");
                this.ReportPropertyChanged("NomeEntidade");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string NomeEntidadeMae
        {
            get
            {
                return this._NomeEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidadeMae");
                this._NomeEntidadeMae = StructuralObject.SetValidValue(value, true, "NomeEntidadeMae");
                this.ReportPropertyChanged("NomeEntidadeMae");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoTipoEntidade
        {
            get
            {
                return this._CodigoTipoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidade");
                this._CodigoTipoEntidade = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                this.ReportPropertyChanged("CodigoTipoEntidade");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoTipoEntidadeMae
        {
            get
            {
                return this._CodigoTipoEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidadeMae");
                this._CodigoTipoEntidadeMae = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeMae");
                this.ReportPropertyChanged("CodigoTipoEntidadeMae");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> AnoEntidade
        {
            get
            {
                return this._AnoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("AnoEntidade");
                this._AnoEntidade = StructuralObject.SetValidValue(value, "AnoEntidade");
                this.ReportPropertyChanged("AnoEntidade");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<bool> Ativo
        {
            get
            {
                return this._Ativo;
            }
            set
            {
                this.ReportPropertyChanging("Ativo");
                this._Ativo = StructuralObject.SetValidValue(value, "Ativo");
                this.ReportPropertyChanged("Ativo");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataInicioAcesso
        {
            get
            {
                return this._DataInicioAcesso;
            }
            set
            {
                this.ReportPropertyChanging("DataInicioAcesso");
                this._DataInicioAcesso = StructuralObject.SetValidValue(value, "DataInicioAcesso");
                this.ReportPropertyChanged("DataInicioAcesso");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataFimAcesso
        {
            get
            {
                return this._DataFimAcesso;
            }
            set
            {
                this.ReportPropertyChanging("DataFimAcesso");
                this._DataFimAcesso = StructuralObject.SetValidValue(value, "DataFimAcesso");
                this.ReportPropertyChanged("DataFimAcesso");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string CodigoProfileEntityUtilizador
        {
            get
            {
                return this._CodigoProfileEntityUtilizador;
            }
            set
            {
                if (this._CodigoProfileEntityUtilizador != value)
                {
                    this.ReportPropertyChanging("CodigoProfileEntityUtilizador");
                    this._CodigoProfileEntityUtilizador = StructuralObject.SetValidValue(value, false, "CodigoProfileEntityUtilizador");
                    this.ReportPropertyChanged("CodigoProfileEntityUtilizador");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string CodigoEntidadeUtilizador
        {
            get
            {
                return this._CodigoEntidadeUtilizador;
            }
            set
            {
                if (this._CodigoEntidadeUtilizador != value)
                {
                    this.ReportPropertyChanging("CodigoEntidadeUtilizador");
                    this._CodigoEntidadeUtilizador = StructuralObject.SetValidValue(value, false, "CodigoEntidadeUtilizador");
                    this.ReportPropertyChanged("CodigoEntidadeUtilizador");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoEntidadeMaeUtilizador
        {
            get
            {
                return this._CodigoEntidadeMaeUtilizador;
            }
            set
            {
                this.ReportPropertyChanging("CodigoEntidadeMaeUtilizador");
                this._CodigoEntidadeMaeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoEntidadeMaeUtilizador");
                this.ReportPropertyChanged("CodigoEntidadeMaeUtilizador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string NomeEntidadeUtilizador
        {
            get
            {
                return this._NomeEntidadeUtilizador;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidadeUtilizador");
                this._NomeEntidadeUtilizador = StructuralObject.SetValidValue(value, true, "NomeEntidadeUtilizador");
                this.ReportPropertyChanged("NomeEntidadeUtilizador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string NomeEntidadeMaeUtilizador
        {
            get
            {
                return this._NomeEntidadeMaeUtilizador;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidadeMaeUtilizador");
                this._NomeEntidadeMaeUtilizador = StructuralObject.SetValidValue(value, true, "NomeEntidadeMaeUtilizador");
                this.ReportPropertyChanged("NomeEntidadeMaeUtilizador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoTipoEntidadeUtilizador
        {
            get
            {
                return this._CodigoTipoEntidadeUtilizador;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidadeUtilizador");
                this._CodigoTipoEntidadeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeUtilizador");
                this.ReportPropertyChanged("CodigoTipoEntidadeUtilizador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CodigoTipoEntidadeMaeUtilizador
        {
            get
            {
                return this._CodigoTipoEntidadeMaeUtilizador;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidadeMaeUtilizador");
                this._CodigoTipoEntidadeMaeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeMaeUtilizador");
                this.ReportPropertyChanged("CodigoTipoEntidadeMaeUtilizador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public bool AtivoUtilizador
        {
            get
            {
                return this._AtivoUtilizador;
            }
            set
            {
                if (this._AtivoUtilizador != value)
                {
                    this.ReportPropertyChanging("AtivoUtilizador");
                    this._AtivoUtilizador = StructuralObject.SetValidValue(value, "AtivoUtilizador");
                    this.ReportPropertyChanged("AtivoUtilizador");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DataInicioAcessoUtilizador
        {
            get
            {
                return this._DataInicioAcessoUtilizador;
            }
            set
            {
                if (this._DataInicioAcessoUtilizador != value)
                {
                    this.ReportPropertyChanging("DataInicioAcessoUtilizador");
                    this._DataInicioAcessoUtilizador = StructuralObject.SetValidValue(value, "DataInicioAcessoUtilizador");
                    this.ReportPropertyChanged("DataInicioAcessoUtilizador");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataFimAcessoUtilizador
        {
            get
            {
                return this._DataFimAcessoUtilizador;
            }
            set
            {
                this.ReportPropertyChanging("DataFimAcessoUtilizador");
                this._DataFimAcessoUtilizador = StructuralObject.SetValidValue(value, "DataFimAcessoUtilizador");
                this.ReportPropertyChanged("DataFimAcessoUtilizador");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Principal
        {
            get
            {
                return this._Principal;
            }
            set
            {
                this.ReportPropertyChanging("Principal");
                this._Principal = StructuralObject.SetValidValue(value, "Principal");
                this.ReportPropertyChanged("Principal");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] Fotografia
        {
            get
            {
                return StructuralObject.GetValidValue(this._Fotografia);
            }
            set
            {
                this.ReportPropertyChanging("Fotografia");
                this._Fotografia = StructuralObject.SetValidValue(value, true, "Fotografia");
                this.ReportPropertyChanged("Fotografia");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public long NID
        {
            get
            {
                return this._NID;
            }
            set
            {
                if (this._NID != value)
                {
                    this.ReportPropertyChanging("NID");
                    this._NID = StructuralObject.SetValidValue(value, "NID");
                    this.ReportPropertyChanged("NID");
                }
            }
        }

        #endregion

    }
}
