/*
 * Maps the VW_UserActiveProfiles entity type of the ProfileManagerDataAccess conceptual model onto
 * an Entity Framework EntityObject, so an object context can materialize, track and serialize
 * instances. Each property wraps a private field and routes every write through one sequence: a
 * partial OnChanging hook, ReportPropertyChanging, validation by StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial OnChanged hook. Ten properties form the composite entity
 * key, and their setters run that sequence only when the new value differs from the stored one.
 * The non-key setters run it on every assignment. The static factory sets every non-nullable
 * property and leaves the nullable ones at null.
 */
namespace JalvoVan.Framework.ProfileManager
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="ProfileManagerDataAccess", Name="VW_UserActiveProfiles")]
    public partial class VW_UserActiveProfiles : EntityObject
    {
        /// <summary>
        /// Builds a new instance that is not yet attached to any context, with every non-nullable
        /// column filled. Values go through the property setters rather than straight into the
        /// fields. Whenever a value differs from the field's default, it raises the hooks and
        /// change notifications and passes through SetValidValue. Nullable columns such as
        /// AnoEntidade, Fotografia and the Codigo/Nome entity strings stay null until they are
        /// assigned separately.
        /// </summary>
        public static VW_UserActiveProfiles CreateVW_UserActiveProfiles(string login, string nIF, string nome, string email, string tipo, string nMecanografico, string perfil, string codigoProfileEntityUtilizador, string codigoEntidadeUtilizador, bool principal, long nID)
        {
            VW_UserActiveProfiles vW_UserActiveProfiles = new VW_UserActiveProfiles();
            vW_UserActiveProfiles.Login = login;
            vW_UserActiveProfiles.NIF = nIF;
            vW_UserActiveProfiles.Nome = nome;
            vW_UserActiveProfiles.Email = email;
            vW_UserActiveProfiles.Tipo = tipo;
            vW_UserActiveProfiles.NMecanografico = nMecanografico;
            vW_UserActiveProfiles.Perfil = perfil;
            vW_UserActiveProfiles.CodigoProfileEntityUtilizador = codigoProfileEntityUtilizador;
            vW_UserActiveProfiles.CodigoEntidadeUtilizador = codigoEntidadeUtilizador;
            vW_UserActiveProfiles.Principal = principal;
            // _NID starts at 0. Passing 0 makes the key setter's inequality check false, so it
            // returns without hooks, notifications or a SetValidValue call, and the stored value
            // is 0 either way.
            vW_UserActiveProfiles.NID = nID;
            return vW_UserActiveProfiles;
        }
    
        /// <summary>
        /// First of the ten key columns. IsNullable=false matches the false passed to SetValidValue
        /// below, which throws on null. EntityKeyProperty=true makes this column part of the
        /// entity's identity in the model.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Login
        {
            get
            {
                return _Login;
            }
            set
            {
                // Assigning the value already held is a no-op: no hooks, no notifications, no
                // validation. For strings, != compares contents, so an equal but separate string
                // instance counts as unchanged.
                if (_Login != value)
                {
                    // The hook receives the incoming value while _Login still holds the old one.
                    // Because it runs before anything is reported, an exception thrown there
                    // leaves the entity and its change tracking untouched.
                    OnLoginChanging(value);
                    // Must come before the field write so change tracking can capture the original
                    // value before it is overwritten.
                    ReportPropertyChanging("Login");
                    // SetValidValue returns the value it checked, so the field is written only
                    // after validation passes. A null throws here and leaves _Login as it was.
                    _Login = StructuralObject.SetValidValue(value, false, "Login");
                    // Raised only after the field holds the new value, so change tracking and
                    // PropertyChanged listeners read the updated value.
                    ReportPropertyChanged("Login");
                    OnLoginChanged();
                }
            }
        }
        private string _Login;
        /// <summary>
        /// Partial hooks. A partial method with no implementing declaration elsewhere in the
        /// partial class is dropped along with its calls, so these cost nothing unless another part
        /// implements them.
        /// </summary>
        partial void OnLoginChanging(string value);
        partial void OnLoginChanged();
    
        /// <summary>
        /// Second key column, with the same guarded, non-nullable setter as Login; the hook and
        /// notification order described there applies unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string NIF
        {
            get
            {
                return _NIF;
            }
            set
            {
                // Reassigning the same NIF text returns at once, skipping validation and both
                // notifications.
                if (_NIF != value)
                {
                    OnNIFChanging(value);
                    ReportPropertyChanging("NIF");
                    _NIF = StructuralObject.SetValidValue(value, false, "NIF");
                    ReportPropertyChanged("NIF");
                    OnNIFChanged();
                }
            }
        }
        private string _NIF;
        partial void OnNIFChanging(string value);
        partial void OnNIFChanged();
    
        /// <summary>
        /// Key column, non-nullable, with a guarded setter like the other key strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Nome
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
                    // A null that differs from the current value makes this throw, so
                    // ReportPropertyChanged and OnNomeChanged are not reached for that assignment.
                    _Nome = StructuralObject.SetValidValue(value, false, "Nome");
                    ReportPropertyChanged("Nome");
                    OnNomeChanged();
                }
            }
        }
        private string _Nome;
        partial void OnNomeChanging(string value);
        partial void OnNomeChanged();
    
        /// <summary>
        /// Key column; same guarded, non-nullable pattern.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                if (_Email != value)
                {
                    OnEmailChanging(value);
                    ReportPropertyChanging("Email");
                    _Email = StructuralObject.SetValidValue(value, false, "Email");
                    ReportPropertyChanged("Email");
                    OnEmailChanged();
                }
            }
        }
        private string _Email;
        partial void OnEmailChanging(string value);
        partial void OnEmailChanged();
    
        /// <summary>
        /// Key column; same guarded, non-nullable pattern.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Tipo
        {
            get
            {
                return _Tipo;
            }
            set
            {
                if (_Tipo != value)
                {
                    OnTipoChanging(value);
                    ReportPropertyChanging("Tipo");
                    _Tipo = StructuralObject.SetValidValue(value, false, "Tipo");
                    ReportPropertyChanged("Tipo");
                    OnTipoChanged();
                }
            }
        }
        private string _Tipo;
        partial void OnTipoChanging(string value);
        partial void OnTipoChanged();
    
        /// <summary>
        /// Key column; same guarded, non-nullable pattern.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string NMecanografico
        {
            get
            {
                return _NMecanografico;
            }
            set
            {
                if (_NMecanografico != value)
                {
                    OnNMecanograficoChanging(value);
                    ReportPropertyChanging("NMecanografico");
                    _NMecanografico = StructuralObject.SetValidValue(value, false, "NMecanografico");
                    ReportPropertyChanged("NMecanografico");
                    OnNMecanograficoChanged();
                }
            }
        }
        private string _NMecanografico;
        partial void OnNMecanograficoChanging(string value);
        partial void OnNMecanograficoChanged();
    
        /// <summary>
        /// Key column; the last string key before the nullable block, with the same guarded setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string Perfil
        {
            get
            {
                return _Perfil;
            }
            set
            {
                if (_Perfil != value)
                {
                    OnPerfilChanging(value);
                    ReportPropertyChanging("Perfil");
                    _Perfil = StructuralObject.SetValidValue(value, false, "Perfil");
                    ReportPropertyChanged("Perfil");
                    OnPerfilChanged();
                }
            }
        }
        private string _Perfil;
        partial void OnPerfilChanging(string value);
        partial void OnPerfilChanged();
    
        /// <summary>
        /// First of the nullable non-key columns. Its setter has no equality guard, and
        /// SetValidValue is called with true, so null is stored without error.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoProfileEntity
        {
            get
            {
                return _CodigoProfileEntity;
            }
            set
            {
                // With no guard, both hooks and both notifications fire even when the value is
                // unchanged. For example, setting "A" over "A" still reports a change of
                // CodigoProfileEntity.
                OnCodigoProfileEntityChanging(value);
                ReportPropertyChanging("CodigoProfileEntity");
                // true allows null, so assigning null clears the column instead of throwing.
                _CodigoProfileEntity = StructuralObject.SetValidValue(value, true, "CodigoProfileEntity");
                ReportPropertyChanged("CodigoProfileEntity");
                OnCodigoProfileEntityChanged();
            }
        }
        private string _CodigoProfileEntity;
        partial void OnCodigoProfileEntityChanging(string value);
        partial void OnCodigoProfileEntityChanged();
    
        /// <summary>
        /// Nullable, unguarded column handled exactly like CodigoProfileEntity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoEntidade
        {
            get
            {
                return _CodigoEntidade;
            }
            set
            {
                OnCodigoEntidadeChanging(value);
                ReportPropertyChanging("CodigoEntidade");
                _CodigoEntidade = StructuralObject.SetValidValue(value, true, "CodigoEntidade");
                ReportPropertyChanged("CodigoEntidade");
                OnCodigoEntidadeChanged();
            }
        }
        private string _CodigoEntidade;
        partial void OnCodigoEntidadeChanging(string value);
        partial void OnCodigoEntidadeChanged();
    
        /// <summary>
        /// Nullable, unguarded; every assignment reports a change and null is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoEntidadeMae
        {
            get
            {
                return _CodigoEntidadeMae;
            }
            set
            {
                OnCodigoEntidadeMaeChanging(value);
                ReportPropertyChanging("CodigoEntidadeMae");
                _CodigoEntidadeMae = StructuralObject.SetValidValue(value, true, "CodigoEntidadeMae");
                ReportPropertyChanged("CodigoEntidadeMae");
                OnCodigoEntidadeMaeChanged();
            }
        }
        private string _CodigoEntidadeMae;
        partial void OnCodigoEntidadeMaeChanging(string value);
        partial void OnCodigoEntidadeMaeChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; same sequence as the other non-key strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string NomeEntidade
        {
            get
            {
                return _NomeEntidade;
            }
            set
            {
                OnNomeEntidadeChanging(value);
                ReportPropertyChanging("NomeEntidade");
                _NomeEntidade = StructuralObject.SetValidValue(value, true, "NomeEntidade");
                ReportPropertyChanged("NomeEntidade");
                OnNomeEntidadeChanged();
            }
        }
        private string _NomeEntidade;
        partial void OnNomeEntidadeChanging(string value);
        partial void OnNomeEntidadeChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; null is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string NomeEntidadeMae
        {
            get
            {
                return _NomeEntidadeMae;
            }
            set
            {
                OnNomeEntidadeMaeChanging(value);
                ReportPropertyChanging("NomeEntidadeMae");
                _NomeEntidadeMae = StructuralObject.SetValidValue(value, true, "NomeEntidadeMae");
                ReportPropertyChanged("NomeEntidadeMae");
                OnNomeEntidadeMaeChanged();
            }
        }
        private string _NomeEntidadeMae;
        partial void OnNomeEntidadeMaeChanging(string value);
        partial void OnNomeEntidadeMaeChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; every assignment raises both hooks and notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoTipoEntidade
        {
            get
            {
                return _CodigoTipoEntidade;
            }
            set
            {
                OnCodigoTipoEntidadeChanging(value);
                ReportPropertyChanging("CodigoTipoEntidade");
                _CodigoTipoEntidade = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                ReportPropertyChanged("CodigoTipoEntidade");
                OnCodigoTipoEntidadeChanged();
            }
        }
        private string _CodigoTipoEntidade;
        partial void OnCodigoTipoEntidadeChanging(string value);
        partial void OnCodigoTipoEntidadeChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; same handling as CodigoTipoEntidade.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoTipoEntidadeMae
        {
            get
            {
                return _CodigoTipoEntidadeMae;
            }
            set
            {
                OnCodigoTipoEntidadeMaeChanging(value);
                ReportPropertyChanging("CodigoTipoEntidadeMae");
                _CodigoTipoEntidadeMae = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeMae");
                ReportPropertyChanged("CodigoTipoEntidadeMae");
                OnCodigoTipoEntidadeMaeChanged();
            }
        }
        private string _CodigoTipoEntidadeMae;
        partial void OnCodigoTipoEntidadeMaeChanging(string value);
        partial void OnCodigoTipoEntidadeMaeChanged();
    
        /// <summary>
        /// Nullable integer column outside the key. Its setter is unguarded, like the other non-key
        /// properties.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> AnoEntidade
        {
            get
            {
                return _AnoEntidade;
            }
            set
            {
                OnAnoEntidadeChanging(value);
                ReportPropertyChanging("AnoEntidade");
                // The Nullable<int> overload of SetValidValue takes no nullability flag, because
                // null is carried by the type itself.
                _AnoEntidade = StructuralObject.SetValidValue(value, "AnoEntidade");
                ReportPropertyChanged("AnoEntidade");
                OnAnoEntidadeChanged();
            }
        }
        private Nullable<int> _AnoEntidade;
        partial void OnAnoEntidadeChanging(Nullable<int> value);
        partial void OnAnoEntidadeChanged();
    
        /// <summary>
        /// Key column. It is one of the two Utilizador codes the factory requires, and its setter
        /// is guarded like the other key setters.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string CodigoProfileEntityUtilizador
        {
            get
            {
                return _CodigoProfileEntityUtilizador;
            }
            set
            {
                // Only a differing value passes. Because the field starts null, the factory's
                // first assignment of a non-null code always passes this check.
                if (_CodigoProfileEntityUtilizador != value)
                {
                    OnCodigoProfileEntityUtilizadorChanging(value);
                    ReportPropertyChanging("CodigoProfileEntityUtilizador");
                    _CodigoProfileEntityUtilizador = StructuralObject.SetValidValue(value, false, "CodigoProfileEntityUtilizador");
                    ReportPropertyChanged("CodigoProfileEntityUtilizador");
                    OnCodigoProfileEntityUtilizadorChanged();
                }
            }
        }
        private string _CodigoProfileEntityUtilizador;
        partial void OnCodigoProfileEntityUtilizadorChanging(string value);
        partial void OnCodigoProfileEntityUtilizadorChanged();
    
        /// <summary>
        /// Key column, non-nullable, with a guarded setter; set by the factory alongside
        /// CodigoProfileEntityUtilizador.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public string CodigoEntidadeUtilizador
        {
            get
            {
                return _CodigoEntidadeUtilizador;
            }
            set
            {
                if (_CodigoEntidadeUtilizador != value)
                {
                    OnCodigoEntidadeUtilizadorChanging(value);
                    ReportPropertyChanging("CodigoEntidadeUtilizador");
                    // false rejects null, so a differing null throws before ReportPropertyChanged.
                    _CodigoEntidadeUtilizador = StructuralObject.SetValidValue(value, false, "CodigoEntidadeUtilizador");
                    ReportPropertyChanged("CodigoEntidadeUtilizador");
                    OnCodigoEntidadeUtilizadorChanged();
                }
            }
        }
        private string _CodigoEntidadeUtilizador;
        partial void OnCodigoEntidadeUtilizadorChanging(string value);
        partial void OnCodigoEntidadeUtilizadorChanged();
    
        /// <summary>
        /// Nullable, unguarded column outside the key, unlike the two Utilizador codes above it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoEntidadeMaeUtilizador
        {
            get
            {
                return _CodigoEntidadeMaeUtilizador;
            }
            set
            {
                OnCodigoEntidadeMaeUtilizadorChanging(value);
                ReportPropertyChanging("CodigoEntidadeMaeUtilizador");
                _CodigoEntidadeMaeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoEntidadeMaeUtilizador");
                ReportPropertyChanged("CodigoEntidadeMaeUtilizador");
                OnCodigoEntidadeMaeUtilizadorChanged();
            }
        }
        private string _CodigoEntidadeMaeUtilizador;
        partial void OnCodigoEntidadeMaeUtilizadorChanging(string value);
        partial void OnCodigoEntidadeMaeUtilizadorChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; null is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string NomeEntidadeUtilizador
        {
            get
            {
                return _NomeEntidadeUtilizador;
            }
            set
            {
                OnNomeEntidadeUtilizadorChanging(value);
                ReportPropertyChanging("NomeEntidadeUtilizador");
                _NomeEntidadeUtilizador = StructuralObject.SetValidValue(value, true, "NomeEntidadeUtilizador");
                ReportPropertyChanged("NomeEntidadeUtilizador");
                OnNomeEntidadeUtilizadorChanged();
            }
        }
        private string _NomeEntidadeUtilizador;
        partial void OnNomeEntidadeUtilizadorChanging(string value);
        partial void OnNomeEntidadeUtilizadorChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; same sequence as the other non-key strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string NomeEntidadeMaeUtilizador
        {
            get
            {
                return _NomeEntidadeMaeUtilizador;
            }
            set
            {
                OnNomeEntidadeMaeUtilizadorChanging(value);
                ReportPropertyChanging("NomeEntidadeMaeUtilizador");
                _NomeEntidadeMaeUtilizador = StructuralObject.SetValidValue(value, true, "NomeEntidadeMaeUtilizador");
                ReportPropertyChanged("NomeEntidadeMaeUtilizador");
                OnNomeEntidadeMaeUtilizadorChanged();
            }
        }
        private string _NomeEntidadeMaeUtilizador;
        partial void OnNomeEntidadeMaeUtilizadorChanging(string value);
        partial void OnNomeEntidadeMaeUtilizadorChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; every assignment reports a change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoTipoEntidadeUtilizador
        {
            get
            {
                return _CodigoTipoEntidadeUtilizador;
            }
            set
            {
                OnCodigoTipoEntidadeUtilizadorChanging(value);
                ReportPropertyChanging("CodigoTipoEntidadeUtilizador");
                _CodigoTipoEntidadeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeUtilizador");
                ReportPropertyChanged("CodigoTipoEntidadeUtilizador");
                OnCodigoTipoEntidadeUtilizadorChanged();
            }
        }
        private string _CodigoTipoEntidadeUtilizador;
        partial void OnCodigoTipoEntidadeUtilizadorChanging(string value);
        partial void OnCodigoTipoEntidadeUtilizadorChanged();
    
        /// <summary>
        /// Nullable, unguarded string column; the last string property of the entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CodigoTipoEntidadeMaeUtilizador
        {
            get
            {
                return _CodigoTipoEntidadeMaeUtilizador;
            }
            set
            {
                OnCodigoTipoEntidadeMaeUtilizadorChanging(value);
                ReportPropertyChanging("CodigoTipoEntidadeMaeUtilizador");
                _CodigoTipoEntidadeMaeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeMaeUtilizador");
                ReportPropertyChanged("CodigoTipoEntidadeMaeUtilizador");
                OnCodigoTipoEntidadeMaeUtilizadorChanged();
            }
        }
        private string _CodigoTipoEntidadeMaeUtilizador;
        partial void OnCodigoTipoEntidadeMaeUtilizadorChanging(string value);
        partial void OnCodigoTipoEntidadeMaeUtilizadorChanged();
    
        /// <summary>
        /// Non-nullable but not part of the key, so the factory sets it even though bool already
        /// defaults to false. Because the setter is unguarded, assigning false there still raises
        /// the hooks and notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Principal
        {
            get
            {
                return _Principal;
            }
            set
            {
                OnPrincipalChanging(value);
                ReportPropertyChanging("Principal");
                // The bool overload of SetValidValue takes no nullability flag, since a bool
                // cannot be null.
                _Principal = StructuralObject.SetValidValue(value, "Principal");
                ReportPropertyChanged("Principal");
                OnPrincipalChanged();
            }
        }
        private bool _Principal;
        partial void OnPrincipalChanging(bool value);
        partial void OnPrincipalChanged();
    
        /// <summary>
        /// Nullable binary column outside the key. The setter has no BinaryEquals check, so every
        /// assignment, even one with an identical array, raises the change notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public byte[] Fotografia
        {
            get
            {
                // Reads through StructuralObject.GetValidValue, which for byte arrays returns a
                // copy. Editing the returned array does not alter the entity; assign a new array
                // to change it.
                return StructuralObject.GetValidValue(_Fotografia);
            }
            set
            {
                OnFotografiaChanging(value);
                ReportPropertyChanging("Fotografia");
                // true allows null, so the photo can be cleared.
                _Fotografia = StructuralObject.SetValidValue(value, true, "Fotografia");
                ReportPropertyChanged("Fotografia");
                OnFotografiaChanged();
            }
        }
        private byte[] _Fotografia;
        partial void OnFotografiaChanging(byte[] value);
        partial void OnFotografiaChanged();
    
        /// <summary>
        /// Last key column and the only numeric one. The != check compares the long values
        /// directly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public long NID
        {
            get
            {
                return _NID;
            }
            set
            {
                if (_NID != value)
                {
                    OnNIDChanging(value);
                    ReportPropertyChanging("NID");
                    // The long overload of SetValidValue takes no nullability flag, because a long
                    // cannot be null.
                    _NID = StructuralObject.SetValidValue(value, "NID");
                    ReportPropertyChanged("NID");
                    OnNIDChanged();
                }
            }
        }
        private long _NID;
        partial void OnNIDChanging(long value);
        partial void OnNIDChanged();
    
    }
}
