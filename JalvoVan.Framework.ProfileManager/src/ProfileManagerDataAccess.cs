/*
 * Declares four Entity Framework entity classes, each tied by name to a model type in the
 * ProfileManagerDataAccess namespace so that query results can be materialized into them. Each
 * class has a static factory that assigns exactly the members marked as entity-key properties and
 * leaves every other member at its default. Every setter wraps its write in
 * ReportPropertyChanging, StructuralObject.SetValidValue and ReportPropertyChanged, so an
 * ObjectContext tracking the instance sees each change. Key setters skip that whole sequence when
 * the new value equals the stored one. Nullable non-key setters run it on every assignment, even
 * when the value is unchanged.
 */
namespace JalvoVan.Framework.ProfileManager
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    #region 
    /// <summary>
    /// Entity with a three-member key: two strings and a Boolean. Serializable allows binary
    /// serialization. DataContract with IsReference=true makes the data-contract serializer write
    /// an instance reached twice in one graph once, and refer back to it afterwards instead of
    /// copying it.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ProfileManagerDataAccess", Name="VW_SP_UserImpersonation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VW_SP_UserImpersonation : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new VW_SP_UserImpersonation object.
        /// </summary>
        /// <param name="authUser">Initial value of the AuthUser property.</param>
        /// <param name="impersonateUser">Initial value of the ImpersonateUser property.</param>
        /// <param name="ativo">Initial value of the Ativo property.</param>
        public static VW_SP_UserImpersonation CreateVW_SP_UserImpersonation(global::System.String authUser, global::System.String impersonateUser, global::System.Boolean ativo)
        {
            // Assigns through the public setters rather than the fields, so each argument gets the
            // same checks as any later write. A new object starts with null strings and false, and
            // the key setters skip work when the value is equal. So
            // CreateVW_SP_UserImpersonation(null, "b", false) returns an object whose AuthUser is
            // still null, with no exception and no change notices for AuthUser or Ativo.
            VW_SP_UserImpersonation vW_SP_UserImpersonation = new VW_SP_UserImpersonation();
            vW_SP_UserImpersonation.AuthUser = authUser;
            vW_SP_UserImpersonation.ImpersonateUser = impersonateUser;
            vW_SP_UserImpersonation.Ativo = ativo;
            return vW_SP_UserImpersonation;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// A key member declared non-nullable. Together with ImpersonateUser and Ativo it forms the
        /// identity the context uses for this entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AuthUser
        {
            get
            {
                // Returns the stored field as is. Reading never notifies the change tracker.
                return _AuthUser;
            }
            set
            {
                // String inequality compares content, not reference, so assigning equal text sends
                // no notices and leaves tracking state alone. Null to null also counts as equal,
                // which skips the null check below.
                if (_AuthUser != value)
                {
                    // Must run before the field write, and ReportPropertyChanged must follow with
                    // the same property name. The context treats the two calls as a pair
                    // bracketing one change.
                    this.ReportPropertyChanging("AuthUser");
                    // With isNullable false, SetValidValue throws a ConstraintException for null
                    // before the field is assigned, so the old value survives a rejected write. An
                    // empty string is not null and passes.
                    _AuthUser = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "AuthUser");
                    // Completes the pair. On a tracked entity the property is recorded as
                    // modified, and PropertyChanged listeners are told which member changed.
                    this.ReportPropertyChanged("AuthUser");
                }
            }
        }
        /// <summary>
        /// Written only by the setter above, so that no change escapes reporting. It is null until
        /// the first assignment.
        /// </summary>
        private global::System.String _AuthUser;

        /// <summary>
        /// Second key string. Same non-null rule as AuthUser.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ImpersonateUser
        {
            get
            {
                return _ImpersonateUser;
            }
            set
            {
                // Only a real change of text reaches the tracker. Assigning the same characters
                // held in another string instance does nothing.
                if (_ImpersonateUser != value)
                {
                    this.ReportPropertyChanging("ImpersonateUser");
                    // Null throws here as well. For example, setting "x" on a new instance stores
                    // "x", while a later assignment of null throws and leaves "x".
                    _ImpersonateUser = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "ImpersonateUser");
                    this.ReportPropertyChanged("ImpersonateUser");
                }
            }
        }
        private global::System.String _ImpersonateUser;

        /// <summary>
        /// Boolean key member. Since bool cannot be null, this key member has no null case to
        /// reject.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Ativo
        {
            get
            {
                return _Ativo;
            }
            set
            {
                // A new instance holds false, so assigning false to it sends no notices. Only
                // true, or a switch back from true, passes this guard.
                if (_Ativo != value)
                {
                    this.ReportPropertyChanging("Ativo");
                    // The Boolean overload of SetValidValue has no null case to check and returns
                    // the value unchanged.
                    _Ativo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Ativo");
                    this.ReportPropertyChanged("Ativo");
                }
            }
        }
        /// <summary>
        /// Defaults to false, which is why a false argument to the factory leaves no trace in
        /// change tracking.
        /// </summary>
        private global::System.Boolean _Ativo;

        #endregion

    }

    #endregion
    #region 
    /// <summary>
    /// Entity whose key spans ten members: eight strings, one Boolean and one Int32, matching the
    /// factory parameters one to one. The other members are nullable: a date, several strings and a
    /// byte array. The factory never sets them, so they stay null until the context or a caller
    /// fills them.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ProfileManagerDataAccess", Name="VW_SP_UserPrimaryProfile")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VW_SP_UserPrimaryProfile : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new VW_SP_UserPrimaryProfile object.
        /// </summary>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="nIF">Initial value of the NIF property.</param>
        /// <param name="codigoProfileEntity">Initial value of the CodigoProfileEntity property.</param>
        /// <param name="nome">Initial value of the Nome property.</param>
        /// <param name="documentoIdentificacao">Initial value of the DocumentoIdentificacao property.</param>
        /// <param name="email">Initial value of the Email property.</param>
        /// <param name="perfilPrimario">Initial value of the PerfilPrimario property.</param>
        /// <param name="autorizaDataNascimento">Initial value of the AutorizaDataNascimento property.</param>
        /// <param name="codigoEntidade">Initial value of the CodigoEntidade property.</param>
        /// <param name="ordemImportancia">Initial value of the OrdemImportancia property.</param>
        public static VW_SP_UserPrimaryProfile CreateVW_SP_UserPrimaryProfile(global::System.String login, global::System.String nIF, global::System.String codigoProfileEntity, global::System.String nome, global::System.String documentoIdentificacao, global::System.String email, global::System.String perfilPrimario, global::System.Boolean autorizaDataNascimento, global::System.String codigoEntidade, global::System.Int32 ordemImportancia)
        {
            // Each key setter works on its own, so the order of these assignments has no effect on
            // the result. Null string arguments are stored without a check because they equal the
            // starting nulls. So are false and 0, which match the Boolean and Int32 defaults. Any
            // non-null string, including "", is validated and stored.
            VW_SP_UserPrimaryProfile vW_SP_UserPrimaryProfile = new VW_SP_UserPrimaryProfile();
            vW_SP_UserPrimaryProfile.Login = login;
            vW_SP_UserPrimaryProfile.NIF = nIF;
            vW_SP_UserPrimaryProfile.CodigoProfileEntity = codigoProfileEntity;
            vW_SP_UserPrimaryProfile.Nome = nome;
            vW_SP_UserPrimaryProfile.DocumentoIdentificacao = documentoIdentificacao;
            vW_SP_UserPrimaryProfile.Email = email;
            vW_SP_UserPrimaryProfile.PerfilPrimario = perfilPrimario;
            vW_SP_UserPrimaryProfile.AutorizaDataNascimento = autorizaDataNascimento;
            vW_SP_UserPrimaryProfile.CodigoEntidade = codigoEntidade;
            vW_SP_UserPrimaryProfile.OrdemImportancia = ordemImportancia;
            return vW_SP_UserPrimaryProfile;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// First of the eight key strings in this class. Each rejects null on assignment but
        /// accepts empty text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    this.ReportPropertyChanging("Login");
                    // Runs after ReportPropertyChanging, so a rejected null leaves _Login
                    // unchanged even though the changing notice has already gone out.
                    _Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Login");
                    this.ReportPropertyChanged("Login");
                }
            }
        }
        private global::System.String _Login;

        /// <summary>
        /// The same member name exists on VW_SP_UserSecundaryProfiles, but the two classes keep
        /// separate fields and share no state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NIF
        {
            get
            {
                return _NIF;
            }
            set
            {
                if (_NIF != value)
                {
                    this.ReportPropertyChanging("NIF");
                    _NIF = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "NIF");
                    this.ReportPropertyChanged("NIF");
                }
            }
        }
        private global::System.String _NIF;

        /// <summary>
        /// Key string. Same guard, the same null rule and the same pair of notices as Login.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CodigoProfileEntity
        {
            get
            {
                return _CodigoProfileEntity;
            }
            set
            {
                if (_CodigoProfileEntity != value)
                {
                    this.ReportPropertyChanging("CodigoProfileEntity");
                    _CodigoProfileEntity = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CodigoProfileEntity");
                    this.ReportPropertyChanged("CodigoProfileEntity");
                }
            }
        }
        private global::System.String _CodigoProfileEntity;

        /// <summary>
        /// Key string. Changing it on a new instance changes the key values the instance would be
        /// attached with.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    this.ReportPropertyChanging("Nome");
                    _Nome = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Nome");
                    this.ReportPropertyChanged("Nome");
                }
            }
        }
        private global::System.String _Nome;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DocumentoIdentificacao
        {
            get
            {
                return _DocumentoIdentificacao;
            }
            set
            {
                if (_DocumentoIdentificacao != value)
                {
                    this.ReportPropertyChanging("DocumentoIdentificacao");
                    _DocumentoIdentificacao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "DocumentoIdentificacao");
                    this.ReportPropertyChanged("DocumentoIdentificacao");
                }
            }
        }
        private global::System.String _DocumentoIdentificacao;

        /// <summary>
        /// Key string. Only the null check applies, so any non-null text, in any format, is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Email
        {
            get
            {
                return _Email;
            }
            set
            {
                if (_Email != value)
                {
                    this.ReportPropertyChanging("Email");
                    _Email = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Email");
                    this.ReportPropertyChanged("Email");
                }
            }
        }
        private global::System.String _Email;

        /// <summary>
        /// Last key string before the nullable members start. Same rules as the other key strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PerfilPrimario
        {
            get
            {
                return _PerfilPrimario;
            }
            set
            {
                if (_PerfilPrimario != value)
                {
                    this.ReportPropertyChanging("PerfilPrimario");
                    _PerfilPrimario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PerfilPrimario");
                    this.ReportPropertyChanged("PerfilPrimario");
                }
            }
        }
        private global::System.String _PerfilPrimario;

        /// <summary>
        /// Nullable date, outside the key and not set by the factory.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DataNascimento
        {
            get
            {
                return _DataNascimento;
            }
            set
            {
                // No equality guard here, so every assignment, even of the current value, sends
                // both notices and, on a tracked entity, marks the property modified.
                this.ReportPropertyChanging("DataNascimento");
                // The Nullable<DateTime> overload accepts null and returns the value unchanged, so
                // clearing the date never throws.
                _DataNascimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataNascimento");
                this.ReportPropertyChanged("DataNascimento");
            }
        }
        /// <summary>
        /// Defaults to null; HasValue is false until something assigns a date.
        /// </summary>
        private Nullable<global::System.DateTime> _DataNascimento;

        /// <summary>
        /// Boolean key member. False is its default, so the factory only sends notices for it when
        /// given true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AutorizaDataNascimento
        {
            get
            {
                return _AutorizaDataNascimento;
            }
            set
            {
                // A plain Boolean comparison. Repeating the current value is a no-op.
                if (_AutorizaDataNascimento != value)
                {
                    this.ReportPropertyChanging("AutorizaDataNascimento");
                    _AutorizaDataNascimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AutorizaDataNascimento");
                    this.ReportPropertyChanged("AutorizaDataNascimento");
                }
            }
        }
        private global::System.Boolean _AutorizaDataNascimento;

        /// <summary>
        /// Key string that closes the run of key members begun at Login, apart from
        /// OrdemImportancia further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _CodigoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CodigoEntidade");
                    this.ReportPropertyChanged("CodigoEntidade");
                }
            }
        }
        private global::System.String _CodigoEntidade;

        /// <summary>
        /// First of the nullable detail strings. It is outside the key, so it does not affect the
        /// entity's identity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoEntidadeMae
        {
            get
            {
                return _CodigoEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoEntidadeMae");
                // isNullable true lets null through, so assigning null clears the value, unlike
                // the key strings, where null throws.
                _CodigoEntidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoEntidadeMae");
                this.ReportPropertyChanged("CodigoEntidadeMae");
            }
        }
        private global::System.String _CodigoEntidadeMae;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NomeEntidade
        {
            get
            {
                return _NomeEntidade;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidade");
                // No guard, so assigning the same text again still counts as a change for a
                // tracked entity.
                _NomeEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "NomeEntidade");
                this.ReportPropertyChanged("NomeEntidade");
            }
        }
        private global::System.String _NomeEntidade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NomeEntidadeMae
        {
            get
            {
                return _NomeEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidadeMae");
                _NomeEntidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "NomeEntidadeMae");
                this.ReportPropertyChanged("NomeEntidadeMae");
            }
        }
        private global::System.String _NomeEntidadeMae;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoTipoEntidade
        {
            get
            {
                return _CodigoTipoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidade");
                // Same pattern as the other nullable strings: always sends notices, accepts null
                // and empty text.
                _CodigoTipoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                this.ReportPropertyChanged("CodigoTipoEntidade");
            }
        }
        private global::System.String _CodigoTipoEntidade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoTipoEntidadeMae
        {
            get
            {
                return _CodigoTipoEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidadeMae");
                _CodigoTipoEntidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeMae");
                this.ReportPropertyChanged("CodigoTipoEntidadeMae");
            }
        }
        private global::System.String _CodigoTipoEntidadeMae;

        /// <summary>
        /// Held as text, not a number, so comparing two values uses string order. For example, "10"
        /// sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AnoEntidade
        {
            get
            {
                return _AnoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("AnoEntidade");
                _AnoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "AnoEntidade");
                this.ReportPropertyChanged("AnoEntidade");
            }
        }
        private global::System.String _AnoEntidade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Telefone1
        {
            get
            {
                return _Telefone1;
            }
            set
            {
                this.ReportPropertyChanging("Telefone1");
                // Nullable text with no format check. Any string or null is stored as given.
                _Telefone1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Telefone1");
                this.ReportPropertyChanged("Telefone1");
            }
        }
        private global::System.String _Telefone1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Telefone2
        {
            get
            {
                return _Telefone2;
            }
            set
            {
                this.ReportPropertyChanging("Telefone2");
                // Independent of Telefone1. Each has its own field, and each assignment sends its
                // own pair of notices.
                _Telefone2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Telefone2");
                this.ReportPropertyChanged("Telefone2");
            }
        }
        private global::System.String _Telefone2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Carreira
        {
            get
            {
                return _Carreira;
            }
            set
            {
                this.ReportPropertyChanging("Carreira");
                // Sends notices on every write, including a write of the current value.
                _Carreira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Carreira");
                this.ReportPropertyChanged("Carreira");
            }
        }
        private global::System.String _Carreira;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Categoria
        {
            get
            {
                return _Categoria;
            }
            set
            {
                this.ReportPropertyChanging("Categoria");
                _Categoria = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Categoria");
                this.ReportPropertyChanged("Categoria");
            }
        }
        private global::System.String _Categoria;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LocalTrabalho
        {
            get
            {
                return _LocalTrabalho;
            }
            set
            {
                this.ReportPropertyChanging("LocalTrabalho");
                _LocalTrabalho = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LocalTrabalho");
                this.ReportPropertyChanged("LocalTrabalho");
            }
        }
        private global::System.String _LocalTrabalho;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Gabinete
        {
            get
            {
                return _Gabinete;
            }
            set
            {
                this.ReportPropertyChanging("Gabinete");
                _Gabinete = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Gabinete");
                this.ReportPropertyChanged("Gabinete");
            }
        }
        private global::System.String _Gabinete;

        /// <summary>
        /// Int32 key member. Its default is 0, so a factory argument of 0 is stored without notices
        /// because of the guard below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OrdemImportancia
        {
            get
            {
                return _OrdemImportancia;
            }
            set
            {
                // For example, a value of 3 assigned while 3 is stored is skipped, while 4 sends
                // both notices and stores 4.
                if (_OrdemImportancia != value)
                {
                    this.ReportPropertyChanging("OrdemImportancia");
                    // The Int32 overload has no range or null check. Negative numbers and 0 pass
                    // unchanged.
                    _OrdemImportancia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OrdemImportancia");
                    this.ReportPropertyChanged("OrdemImportancia");
                }
            }
        }
        private global::System.Int32 _OrdemImportancia;

        /// <summary>
        /// Nullable byte array outside the key. It has no equality guard, so every assignment is
        /// reported as a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] Fotografia
        {
            get
            {
                // The only getter in this file that goes through a StructuralObject helper instead
                // of returning its field directly. It pairs with the byte[] overload of
                // SetValidValue used by the setter.
                return StructuralObject.GetValidValue(_Fotografia);
            }
            set
            {
                this.ReportPropertyChanging("Fotografia");
                // isNullable true, so null is accepted and clears the stored bytes.
                _Fotografia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Fotografia");
                this.ReportPropertyChanged("Fotografia");
            }
        }
        private global::System.Byte[] _Fotografia;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DisplayUnidade
        {
            get
            {
                return _DisplayUnidade;
            }
            set
            {
                this.ReportPropertyChanging("DisplayUnidade");
                // Last member of this class: nullable text with no guard, following the pattern of
                // the other detail strings.
                _DisplayUnidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DisplayUnidade");
                this.ReportPropertyChanged("DisplayUnidade");
            }
        }
        private global::System.String _DisplayUnidade;

        #endregion

    }

    #endregion
    #region 
    /// <summary>
    /// Entity with a four-string key, matching the factory's four parameters. Its two other
    /// members, a string and a three-state flag, are nullable and left unset by the factory.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ProfileManagerDataAccess", Name="VW_SP_UserSecundaryProfiles")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VW_SP_UserSecundaryProfiles : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new VW_SP_UserSecundaryProfiles object.
        /// </summary>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="nIF">Initial value of the NIF property.</param>
        /// <param name="documentoIdentificacao">Initial value of the DocumentoIdentificacao property.</param>
        /// <param name="designacaoPerfilSecundario">Initial value of the DesignacaoPerfilSecundario property.</param>
        public static VW_SP_UserSecundaryProfiles CreateVW_SP_UserSecundaryProfiles(global::System.String login, global::System.String nIF, global::System.String documentoIdentificacao, global::System.String designacaoPerfilSecundario)
        {
            // Same scheme as the other factories: null key arguments equal the starting nulls and
            // go unchecked, and any non-null string is validated and stored.
            VW_SP_UserSecundaryProfiles vW_SP_UserSecundaryProfiles = new VW_SP_UserSecundaryProfiles();
            vW_SP_UserSecundaryProfiles.Login = login;
            vW_SP_UserSecundaryProfiles.NIF = nIF;
            vW_SP_UserSecundaryProfiles.DocumentoIdentificacao = documentoIdentificacao;
            vW_SP_UserSecundaryProfiles.DesignacaoPerfilSecundario = designacaoPerfilSecundario;
            return vW_SP_UserSecundaryProfiles;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// Key string. Its value is independent of the Login member on VW_SP_UserPrimaryProfile.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    this.ReportPropertyChanging("Login");
                    _Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Login");
                    this.ReportPropertyChanged("Login");
                }
            }
        }
        private global::System.String _Login;

        /// <summary>
        /// Declared between key members but not part of the key. Nullable, and it sends notices on
        /// every write.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PerfilSecundario
        {
            get
            {
                return _PerfilSecundario;
            }
            set
            {
                this.ReportPropertyChanging("PerfilSecundario");
                // isNullable true, so null is stored without an exception.
                _PerfilSecundario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PerfilSecundario");
                this.ReportPropertyChanged("PerfilSecundario");
            }
        }
        private global::System.String _PerfilSecundario;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NIF
        {
            get
            {
                return _NIF;
            }
            set
            {
                // Key guard: only a change in content passes.
                if (_NIF != value)
                {
                    this.ReportPropertyChanging("NIF");
                    _NIF = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "NIF");
                    this.ReportPropertyChanged("NIF");
                }
            }
        }
        private global::System.String _NIF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DocumentoIdentificacao
        {
            get
            {
                return _DocumentoIdentificacao;
            }
            set
            {
                if (_DocumentoIdentificacao != value)
                {
                    this.ReportPropertyChanging("DocumentoIdentificacao");
                    _DocumentoIdentificacao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "DocumentoIdentificacao");
                    this.ReportPropertyChanged("DocumentoIdentificacao");
                }
            }
        }
        private global::System.String _DocumentoIdentificacao;

        /// <summary>
        /// Fourth key string. Null throws, and empty text is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DesignacaoPerfilSecundario
        {
            get
            {
                return _DesignacaoPerfilSecundario;
            }
            set
            {
                if (_DesignacaoPerfilSecundario != value)
                {
                    this.ReportPropertyChanging("DesignacaoPerfilSecundario");
                    _DesignacaoPerfilSecundario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "DesignacaoPerfilSecundario");
                    this.ReportPropertyChanged("DesignacaoPerfilSecundario");
                }
            }
        }
        private global::System.String _DesignacaoPerfilSecundario;

        /// <summary>
        /// Three-state flag: null, true or false. Code that reads it must handle null. For example,
        /// MostraDesignacao == true evaluates to false when the value is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MostraDesignacao
        {
            get
            {
                return _MostraDesignacao;
            }
            set
            {
                this.ReportPropertyChanging("MostraDesignacao");
                // The Nullable<Boolean> overload passes null through, so the flag can be cleared
                // without an exception.
                _MostraDesignacao = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "MostraDesignacao");
                this.ReportPropertyChanged("MostraDesignacao");
            }
        }
        private Nullable<global::System.Boolean> _MostraDesignacao;

        #endregion

    }

    #endregion
    #region 
    /// <summary>
    /// Entity with a four-string key, matching the factory's four parameters. A nullable string and
    /// two nullable flags stay at null unless assigned.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ProfileManagerDataAccess", Name="VW_Unidades")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VW_Unidades : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new VW_Unidades object.
        /// </summary>
        /// <param name="codigoUnidade">Initial value of the CodigoUnidade property.</param>
        /// <param name="nomeUnidade">Initial value of the NomeUnidade property.</param>
        /// <param name="sigla">Initial value of the Sigla property.</param>
        /// <param name="tipo">Initial value of the Tipo property.</param>
        public static VW_Unidades CreateVW_Unidades(global::System.String codigoUnidade, global::System.String nomeUnidade, global::System.String sigla, global::System.String tipo)
        {
            // As with the other factories, a null argument leaves its member null without a check,
            // because it matches the starting value.
            VW_Unidades vW_Unidades = new VW_Unidades();
            vW_Unidades.CodigoUnidade = codigoUnidade;
            vW_Unidades.NomeUnidade = nomeUnidade;
            vW_Unidades.Sigla = sigla;
            vW_Unidades.Tipo = tipo;
            return vW_Unidades;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// Key string. Null throws a ConstraintException, and empty text is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CodigoUnidade
        {
            get
            {
                return _CodigoUnidade;
            }
            set
            {
                if (_CodigoUnidade != value)
                {
                    this.ReportPropertyChanging("CodigoUnidade");
                    _CodigoUnidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CodigoUnidade");
                    this.ReportPropertyChanged("CodigoUnidade");
                }
            }
        }
        private global::System.String _CodigoUnidade;

        /// <summary>
        /// Nullable string outside the key. It always sends notices and accepts null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoUnidadeMae
        {
            get
            {
                return _CodigoUnidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoUnidadeMae");
                // isNullable true, unlike CodigoUnidade, so a null here is stored as given.
                _CodigoUnidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoUnidadeMae");
                this.ReportPropertyChanged("CodigoUnidadeMae");
            }
        }
        private global::System.String _CodigoUnidadeMae;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NomeUnidade
        {
            get
            {
                return _NomeUnidade;
            }
            set
            {
                // Content comparison: assigning equal text does nothing.
                if (_NomeUnidade != value)
                {
                    this.ReportPropertyChanging("NomeUnidade");
                    _NomeUnidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "NomeUnidade");
                    this.ReportPropertyChanged("NomeUnidade");
                }
            }
        }
        private global::System.String _NomeUnidade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Sigla
        {
            get
            {
                return _Sigla;
            }
            set
            {
                if (_Sigla != value)
                {
                    this.ReportPropertyChanging("Sigla");
                    // Null throws here; any non-null text is stored.
                    _Sigla = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Sigla");
                    this.ReportPropertyChanged("Sigla");
                }
            }
        }
        private global::System.String _Sigla;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Tipo
        {
            get
            {
                return _Tipo;
            }
            set
            {
                if (_Tipo != value)
                {
                    this.ReportPropertyChanging("Tipo");
                    // Key guard and null check as for the other key strings of this class.
                    _Tipo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Tipo");
                    this.ReportPropertyChanged("Tipo");
                }
            }
        }
        private global::System.String _Tipo;

        /// <summary>
        /// Nullable Boolean outside the key. Tests such as Terminal == true are false for null, and
        /// so is Terminal == false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Terminal
        {
            get
            {
                return _Terminal;
            }
            set
            {
                this.ReportPropertyChanging("Terminal");
                // The nullable overload returns the value unchanged, null included.
                _Terminal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Terminal");
                this.ReportPropertyChanged("Terminal");
            }
        }
        private Nullable<global::System.Boolean> _Terminal;

        /// <summary>
        /// Another three-state flag. Code that needs a plain bool has to pick a value for null, for
        /// example with Activa ?? false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Activa
        {
            get
            {
                return _Activa;
            }
            set
            {
                this.ReportPropertyChanging("Activa");
                _Activa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Activa");
                this.ReportPropertyChanged("Activa");
            }
        }
        /// <summary>
        /// Starts as null, so a new instance reports neither true nor false until assigned.
        /// </summary>
        private Nullable<global::System.Boolean> _Activa;

        #endregion

    }

    #endregion
}
