/*
 * Defines an Entity Framework entity object whose members map, one to one, onto the columns of the
 * conceptual type VW_UserPrimaryProfile in the ProfileManagerDataAccess model. Instances come
 * either from the object context when it materialises query rows or from the static factory, which
 * fills every column that may not be null. Every setter wraps its field write in the inherited
 * ReportPropertyChanging and ReportPropertyChanged pair, so the context that tracks the object can
 * record original and current values. The eleven properties marked EntityKeyProperty=true together
 * form a composite key, and all other columns accept null.
 */
namespace JalvoVan.Framework.ProfileManager
{
    /// <summary>
    /// IsReference=true makes DataContractSerializer write each instance once and emit references
    /// for repeats, so graphs that reach the same entity twice keep a single object after
    /// deserialisation. Serializable also allows binary serialisation of the fields below.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ProfileManagerDataAccess", Name="VW_UserPrimaryProfile")]
    public class VW_UserPrimaryProfile : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Takes exactly the eleven key properties, which are also the only non-nullable ones, and
        /// assigns each through its public setter so the same validation applies as for any later
        /// write. A null for any of the seven string arguments makes SetValidValue throw a
        /// ConstraintException before the object is returned. Optional columns such as
        /// DataNascimento or Fotografia stay null and can be assigned afterwards.
        /// </summary>
        public static VW_UserPrimaryProfile CreateVW_UserPrimaryProfile(string login, string nIF, string codigoProfileEntity, string nome, string email, string perfilPrimario, bool autorizaDataNascimento, string codigoEntidade, int ordemImportancia, bool ativo, global::System.DateTime dataInicioAcesso)
        {
            // The new object belongs to no context yet, so the change notifications raised by the
            // assignments below are not recorded by any tracker until the object is added or
            // attached.
            VW_UserPrimaryProfile vW_UserPrimaryProfile = new VW_UserPrimaryProfile();
            vW_UserPrimaryProfile.Login = login;
            vW_UserPrimaryProfile.NIF = nIF;
            vW_UserPrimaryProfile.CodigoProfileEntity = codigoProfileEntity;
            vW_UserPrimaryProfile.Nome = nome;
            vW_UserPrimaryProfile.Email = email;
            vW_UserPrimaryProfile.PerfilPrimario = perfilPrimario;
            vW_UserPrimaryProfile.AutorizaDataNascimento = autorizaDataNascimento;
            vW_UserPrimaryProfile.CodigoEntidade = codigoEntidade;
            vW_UserPrimaryProfile.OrdemImportancia = ordemImportancia;
            vW_UserPrimaryProfile.Ativo = ativo;
            vW_UserPrimaryProfile.DataInicioAcesso = dataInicioAcesso;
            return vW_UserPrimaryProfile;
        }
        /// <summary>
        /// Backing fields hold whatever the setters accept. An instance made with new instead of
        /// the factory starts with null strings, false booleans, zero for OrdemImportancia and
        /// DateTime.MinValue for DataInicioAcesso, even though the key setters would reject a null
        /// string.
        /// </summary>
        private string _Login;
        private string _NIF;
        private string _CodigoProfileEntity;
        private string _Nome;
        private string _Email;
        private string _PerfilPrimario;
        /// <summary>
        /// Nullable fields such as this one start with no value, and null is a legal stored value
        /// because the matching property is declared IsNullable=true.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> _DataNascimento;
        private bool _AutorizaDataNascimento;
        private string _CodigoEntidade;
        private string _CodigoEntidadeMae;
        private string _NomeEntidade;
        private string _NomeEntidadeMae;
        private string _CodigoTipoEntidade;
        private string _CodigoTipoEntidadeMae;
        private global::System.Nullable<int> _AnoEntidade;
        private string _Telefone1;
        private string _Telefone2;
        private string _Carreira;
        private string _Categoria;
        private string _LocalTrabalho;
        private string _Gabinete;
        private int _OrdemImportancia;
        /// <summary>
        /// Holds the raw photo bytes. The property accessors below hand out and take in copies
        /// instead of exposing this array directly.
        /// </summary>
        private byte[] _Fotografia;
        private string _DisplayUnidade;
        private bool _Ativo;
        private global::System.DateTime _DataInicioAcesso;
        private string _CodigoPessoa;
        private global::System.Nullable<global::System.DateTime> _DataFimAcesso;
        /// <summary>
        /// Marked as a key member, so the context tells entities apart by comparing this value
        /// together with the other ten key properties. Two rows that differ only in a non-key
        /// column resolve to the same tracked object.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                // The equality guard means assigning the current value raises no notifications at
                // all. Without it, re-assigning a key value on an attached entity would still go
                // through the change-tracking path, which refuses key modifications on tracked
                // entities.
                if ((this._Login != value))
                {
                    // ReportPropertyChanging must come before the field write and
                    // ReportPropertyChanged after it. The tracker reads the old value on the first
                    // call and the new value on the second, and calling Changed without a
                    // preceding Changing throws.
                    this.ReportPropertyChanging("Login");
                    // The false argument declares the column non-nullable: a null value throws a
                    // ConstraintException here, after Changing has been raised but before the
                    // field is overwritten, so the old value survives.
                    this._Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Login");
                    this.ReportPropertyChanged("Login");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern as Login, including the null rejection from passing false to
        /// SetValidValue. Changing NIF on a tracked entity changes its key.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NIF
        {
            get
            {
                return this._NIF;
            }
            set
            {
                if ((this._NIF != value))
                {
                    this.ReportPropertyChanging("NIF");
                    this._NIF = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "NIF");
                    this.ReportPropertyChanged("NIF");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoProfileEntity
        {
            get
            {
                return this._CodigoProfileEntity;
            }
            set
            {
                if ((this._CodigoProfileEntity != value))
                {
                    this.ReportPropertyChanging("CodigoProfileEntity");
                    this._CodigoProfileEntity = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CodigoProfileEntity");
                    this.ReportPropertyChanged("CodigoProfileEntity");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nome
        {
            get
            {
                return this._Nome;
            }
            set
            {
                if ((this._Nome != value))
                {
                    this.ReportPropertyChanging("Nome");
                    this._Nome = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Nome");
                    this.ReportPropertyChanged("Nome");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if ((this._Email != value))
                {
                    this.ReportPropertyChanging("Email");
                    this._Email = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Email");
                    this.ReportPropertyChanged("Email");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PerfilPrimario
        {
            get
            {
                return this._PerfilPrimario;
            }
            set
            {
                if ((this._PerfilPrimario != value))
                {
                    this.ReportPropertyChanging("PerfilPrimario");
                    this._PerfilPrimario = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PerfilPrimario");
                    this.ReportPropertyChanged("PerfilPrimario");
                }
            }
        }

        /// <summary>
        /// Non-key setters have no equality guard, so every assignment raises both notifications
        /// even when the new value equals the old one, and the tracker is told of a change each
        /// time.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DataNascimento
        {
            get
            {
                return this._DataNascimento;
            }
            set
            {
                this.ReportPropertyChanging("DataNascimento");
                // For a nullable value type SetValidValue performs no null check and returns the
                // value as given, so both a date and null are stored unchanged.
                this._DataNascimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataNascimento");
                this.ReportPropertyChanged("DataNascimento");
            }
        }

        /// <summary>
        /// A boolean key member: false and true give different key values, so two rows that differ
        /// only here are tracked as separate objects.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AutorizaDataNascimento
        {
            get
            {
                return this._AutorizaDataNascimento;
            }
            set
            {
                if ((this._AutorizaDataNascimento != value))
                {
                    this.ReportPropertyChanging("AutorizaDataNascimento");
                    // The overload used for bool has no nullability flag because a bool can never
                    // be null. It returns the value unchanged.
                    this._AutorizaDataNascimento = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AutorizaDataNascimento");
                    this.ReportPropertyChanged("AutorizaDataNascimento");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoEntidade
        {
            get
            {
                return this._CodigoEntidade;
            }
            set
            {
                if ((this._CodigoEntidade != value))
                {
                    this.ReportPropertyChanging("CodigoEntidade");
                    this._CodigoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CodigoEntidade");
                    this.ReportPropertyChanged("CodigoEntidade");
                }
            }
        }

        /// <summary>
        /// Passing true to SetValidValue allows null, so clearing this column is legal. An empty
        /// string and null remain different stored values.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoEntidadeMae
        {
            get
            {
                return this._CodigoEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoEntidadeMae");
                // As with the other optional strings, this assignment raises notifications even
                // when value equals the current field.
                this._CodigoEntidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoEntidadeMae");
                this.ReportPropertyChanged("CodigoEntidadeMae");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeEntidade
        {
            get
            {
                return this._NomeEntidade;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidade");
                this._NomeEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "NomeEntidade");
                this.ReportPropertyChanged("NomeEntidade");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeEntidadeMae
        {
            get
            {
                return this._NomeEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("NomeEntidadeMae");
                this._NomeEntidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "NomeEntidadeMae");
                this.ReportPropertyChanged("NomeEntidadeMae");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoTipoEntidade
        {
            get
            {
                return this._CodigoTipoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidade");
                this._CodigoTipoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                this.ReportPropertyChanged("CodigoTipoEntidade");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoTipoEntidadeMae
        {
            get
            {
                return this._CodigoTipoEntidadeMae;
            }
            set
            {
                this.ReportPropertyChanging("CodigoTipoEntidadeMae");
                this._CodigoTipoEntidadeMae = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeMae");
                this.ReportPropertyChanged("CodigoTipoEntidadeMae");
            }
        }

        /// <summary>
        /// A nullable integer column. The unguarded setter stores null or any int without range
        /// checks.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> AnoEntidade
        {
            get
            {
                return this._AnoEntidade;
            }
            set
            {
                this.ReportPropertyChanging("AnoEntidade");
                this._AnoEntidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AnoEntidade");
                this.ReportPropertyChanged("AnoEntidade");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefone1
        {
            get
            {
                return this._Telefone1;
            }
            set
            {
                this.ReportPropertyChanging("Telefone1");
                this._Telefone1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Telefone1");
                this.ReportPropertyChanged("Telefone1");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefone2
        {
            get
            {
                return this._Telefone2;
            }
            set
            {
                this.ReportPropertyChanging("Telefone2");
                this._Telefone2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Telefone2");
                this.ReportPropertyChanged("Telefone2");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Carreira
        {
            get
            {
                return this._Carreira;
            }
            set
            {
                this.ReportPropertyChanging("Carreira");
                this._Carreira = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Carreira");
                this.ReportPropertyChanged("Carreira");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Categoria
        {
            get
            {
                return this._Categoria;
            }
            set
            {
                this.ReportPropertyChanging("Categoria");
                this._Categoria = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Categoria");
                this.ReportPropertyChanged("Categoria");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LocalTrabalho
        {
            get
            {
                return this._LocalTrabalho;
            }
            set
            {
                this.ReportPropertyChanging("LocalTrabalho");
                this._LocalTrabalho = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LocalTrabalho");
                this.ReportPropertyChanged("LocalTrabalho");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Gabinete
        {
            get
            {
                return this._Gabinete;
            }
            set
            {
                this.ReportPropertyChanging("Gabinete");
                this._Gabinete = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Gabinete");
                this.ReportPropertyChanged("Gabinete");
            }
        }

        /// <summary>
        /// An int key member. An object created with new and never passed through the factory or
        /// this setter keeps 0 here, which takes part in the key like any other value.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OrdemImportancia
        {
            get
            {
                return this._OrdemImportancia;
            }
            set
            {
                if ((this._OrdemImportancia != value))
                {
                    this.ReportPropertyChanging("OrdemImportancia");
                    this._OrdemImportancia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OrdemImportancia");
                    this.ReportPropertyChanged("OrdemImportancia");
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Fotografia
        {
            get
            {
                // GetValidValue returns a copy of the stored array, so changing the bytes of the
                // returned array does not alter the entity or notify the tracker. To change the
                // photo, assign a whole new array.
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(this._Fotografia);
            }
            set
            {
                this.ReportPropertyChanging("Fotografia");
                // SetValidValue copies the incoming array and accepts null because of the true
                // argument, so later edits to the caller's array do not reach the stored field.
                this._Fotografia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Fotografia");
                this.ReportPropertyChanged("Fotografia");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayUnidade
        {
            get
            {
                // Returns the stored string as is. Null is possible because the column is
                // nullable.
                return this._DisplayUnidade;
            }
            set
            {
                this.ReportPropertyChanging("DisplayUnidade");
                this._DisplayUnidade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DisplayUnidade");
                this.ReportPropertyChanged("DisplayUnidade");
            }
        }

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Ativo
        {
            get
            {
                return this._Ativo;
            }
            set
            {
                // DateTime-free boolean guard: assigning the current value of Ativo does nothing,
                // so toggling it back and forth within one call sequence still raises
                // notifications for each real change.
                if ((this._Ativo != value))
                {
                    this.ReportPropertyChanging("Ativo");
                    this._Ativo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Ativo");
                    this.ReportPropertyChanged("Ativo");
                }
            }
        }

        /// <summary>
        /// A non-nullable DateTime key member. Left unset, it holds DateTime.MinValue and that
        /// value becomes part of the key.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime DataInicioAcesso
        {
            get
            {
                return this._DataInicioAcesso;
            }
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so assigning the same
                // instant with a different Kind is treated as no change and raises no
                // notifications.
                if ((this._DataInicioAcesso != value))
                {
                    this.ReportPropertyChanging("DataInicioAcesso");
                    this._DataInicioAcesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataInicioAcesso");
                    this.ReportPropertyChanged("DataInicioAcesso");
                }
            }
        }

        /// <summary>
        /// Nullable end of the access period. Nothing here checks it against DataInicioAcesso, so
        /// any date or null is stored.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DataFimAcesso
        {
            get
            {
                return this._DataFimAcesso;
            }
            set
            {
                this.ReportPropertyChanging("DataFimAcesso");
                // Unguarded like the other optional columns: setting null twice still reports two
                // changes.
                this._DataFimAcesso = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataFimAcesso");
                this.ReportPropertyChanged("DataFimAcesso");
            }
        }

        /// <summary>
        /// The person's code used for the photo handler; null when the person has none.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodigoPessoa
        {
            get
            {
                return this._CodigoPessoa;
            }
            set
            {
                // Null is accepted because SetValidValue receives true. The value is not checked
                // against any other property of this object.
                this.ReportPropertyChanging("CodigoPessoa");
                this._CodigoPessoa = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CodigoPessoa");
                this.ReportPropertyChanged("CodigoPessoa");
            }
        }
    }
}
