/*
 * Maps one row of the BaseModel entity type VW_UtilizadorPerfis onto an Entity Framework
 * EntityObject, so an object context can materialize, track and serialize it. Fourteen scalar
 * properties form the entity key: two integers, one boolean and eleven strings. The other ten
 * properties are optional columns. The static factory fills exactly the fourteen key values
 * through their public setters and leaves the optional ones at null. Every setter wraps the field
 * write between ReportPropertyChanging and ReportPropertyChanged, so the change tracker and
 * PropertyChanged listeners see it. Key setters skip that whole sequence when the new value equals
 * the stored one.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace JalvoVan.Framework.DataAccess
{
    #region Entities

    /// <summary>
    /// No Metadoc available
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="BaseModel", Name="VW_UtilizadorPerfis")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VW_UtilizadorPerfis : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VW_UtilizadorPerfis object.
        /// </summary>
        /// <param name="aplicacaoID">Initial value of the AplicacaoID property.</param>
        /// <param name="perfilID">Initial value of the PerfilID property.</param>
        /// <param name="nomePerfil">Initial value of the NomePerfil property.</param>
        /// <param name="perfilAtivo">Initial value of the PerfilAtivo property.</param>
        /// <param name="nivelPerfil">Initial value of the NivelPerfil property.</param>
        /// <param name="fontePerfil">Initial value of the FontePerfil property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="tipo">Initial value of the Tipo property.</param>
        /// <param name="nMecanografico">Initial value of the NMecanografico property.</param>
        /// <param name="nome">Initial value of the Nome property.</param>
        /// <param name="codigoProfileEntityUtilizador">Initial value of the CodigoProfileEntityUtilizador property.</param>
        /// <param name="codigoEntidadeUtilizador">Initial value of the CodigoEntidadeUtilizador property.</param>
        /// <param name="email">Initial value of the Email property.</param>
        /// <param name="nID">Initial value of the NID property.</param>
        public static VW_UtilizadorPerfis CreateVW_UtilizadorPerfis(global::System.Int32 aplicacaoID, global::System.String perfilID, global::System.String nomePerfil, global::System.Boolean perfilAtivo, global::System.String nivelPerfil, global::System.String fontePerfil, global::System.String login, global::System.String tipo, global::System.String nMecanografico, global::System.String nome, global::System.String codigoProfileEntityUtilizador, global::System.String codigoEntidadeUtilizador, global::System.String email, global::System.Int64 nID)
        {
            // The new instance belongs to no object context yet, so assigning key properties here
            // is allowed. Once the context tracks it in a state other than Added, changing any of
            // these same values through the setters makes the context throw, because they form its
            // identity.
            VW_UtilizadorPerfis vW_UtilizadorPerfis = new VW_UtilizadorPerfis();
            // Each assignment goes through the public setter rather than the field, so the
            // equality guard and the null validation both apply. New fields start at 0, false or
            // null, so passing one of those defaults makes the guard see no change. For example,
            // nomePerfil = null leaves _NomePerfil null, and SetValidValue never gets the chance
            // to reject it.
            vW_UtilizadorPerfis.AplicacaoID = aplicacaoID;
            vW_UtilizadorPerfis.PerfilID = perfilID;
            vW_UtilizadorPerfis.NomePerfil = nomePerfil;
            vW_UtilizadorPerfis.PerfilAtivo = perfilAtivo;
            vW_UtilizadorPerfis.NivelPerfil = nivelPerfil;
            vW_UtilizadorPerfis.FontePerfil = fontePerfil;
            vW_UtilizadorPerfis.Login = login;
            vW_UtilizadorPerfis.Tipo = tipo;
            vW_UtilizadorPerfis.NMecanografico = nMecanografico;
            vW_UtilizadorPerfis.Nome = nome;
            vW_UtilizadorPerfis.CodigoProfileEntityUtilizador = codigoProfileEntityUtilizador;
            vW_UtilizadorPerfis.CodigoEntidadeUtilizador = codigoEntidadeUtilizador;
            vW_UtilizadorPerfis.Email = email;
            vW_UtilizadorPerfis.NID = nID;
            // Optional columns such as OrdemNivel, DelegadoEm or CodigoEntidade are not
            // parameters, so they remain null on the returned object until the caller assigns them
            // separately.
            return vW_UtilizadorPerfis;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 AplicacaoID
        {
            get
            {
                return _AplicacaoID;
            }
            set
            {
                // Comparing before reporting matters for key members. Re-assigning the current
                // value to a tracked entity raises no notification. A real change reaches
                // ReportPropertyChanging, which the context rejects for a key member of a tracked
                // entity that is not in the Added state.
                if (_AplicacaoID != value)
                {
                    // ReportPropertyChanging has to run before the field write so the tracker sees
                    // the member before it changes. ReportPropertyChanged afterwards records the
                    // modification and raises PropertyChanged, so the two calls must stay paired
                    // around the assignment.
                    ReportPropertyChanging("AplicacaoID");
                    // For value types, SetValidValue has nothing to reject and returns the value
                    // unchanged. That is why this overload takes no nullability flag, unlike the
                    // string properties.
                    _AplicacaoID = StructuralObject.SetValidValue(value, "AplicacaoID");
                    ReportPropertyChanged("AplicacaoID");
                }
            }
        }
        /// <summary>
        /// Backing field for AplicacaoID. It is 0 on a fresh instance, so a factory argument of 0
        /// is skipped by the guard but ends in the same stored value.
        /// </summary>
        private global::System.Int32 _AplicacaoID;
        /// <summary>
        /// Backing field read by the PerfilID getter. It stays null until a non-null value passes
        /// through the setter, because assigning null to a null field never reaches validation.
        /// </summary>
        private global::System.String _PerfilID;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PerfilID
        {
            get
            {
                return _PerfilID;
            }
            set
            {
                // String != compares contents ordinally, not references. An equal string from
                // another source counts as no change, while "A" and "a" count as different and
                // trigger a key change.
                if (_PerfilID != value)
                {
                    ReportPropertyChanging("PerfilID");
                    // The false argument marks the column as non-nullable, so SetValidValue throws
                    // a ConstraintException when value is null. That can only happen when the
                    // stored value is not already null, because otherwise the guard above skips
                    // this line entirely.
                    _PerfilID = StructuralObject.SetValidValue(value, false, "PerfilID");
                    ReportPropertyChanged("PerfilID");
                }
            }
        }
        private global::System.String _NomePerfil;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NomePerfil
        {
            get
            {
                return _NomePerfil;
            }
            set
            {
                if (_NomePerfil != value)
                {
                    ReportPropertyChanging("NomePerfil");
                    _NomePerfil = StructuralObject.SetValidValue(value, false, "NomePerfil");
                    ReportPropertyChanged("NomePerfil");
                }
            }
        }
        private global::System.Boolean _PerfilAtivo;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean PerfilAtivo
        {
            get
            {
                return _PerfilAtivo;
            }
            set
            {
                // PerfilAtivo is a boolean key member, so flipping it on a tracked entity changes
                // the row's identity rather than just a column value. It is subject to the same
                // restriction as the string keys.
                if (_PerfilAtivo != value)
                {
                    ReportPropertyChanging("PerfilAtivo");
                    _PerfilAtivo = StructuralObject.SetValidValue(value, "PerfilAtivo");
                    ReportPropertyChanged("PerfilAtivo");
                }
            }
        }
        /// <summary>
        /// Backing field of the first optional column. FuncionalidadeEntradaID is outside the key
        /// and the factory never sets it, so it stays null unless assigned after creation.
        /// </summary>
        private global::System.String _FuncionalidadeEntradaID;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FuncionalidadeEntradaID
        {
            get
            {
                return _FuncionalidadeEntradaID;
            }
            set
            {
                // Optional columns have no equality guard. Every assignment raises both
                // notifications, even one that stores the current value, so PropertyChanged fires
                // and the tracker is informed each time.
                ReportPropertyChanging("FuncionalidadeEntradaID");
                // The true flag lets null through: SetValidValue returns null unchanged instead of
                // throwing, which matches IsNullable=true in the attribute above.
                _FuncionalidadeEntradaID = StructuralObject.SetValidValue(value, true, "FuncionalidadeEntradaID");
                ReportPropertyChanged("FuncionalidadeEntradaID");
            }
        }
        private global::System.String _NivelPerfil;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NivelPerfil
        {
            get
            {
                return _NivelPerfil;
            }
            set
            {
                if (_NivelPerfil != value)
                {
                    ReportPropertyChanging("NivelPerfil");
                    _NivelPerfil = StructuralObject.SetValidValue(value, false, "NivelPerfil");
                    ReportPropertyChanged("NivelPerfil");
                }
            }
        }
        private global::System.String _FontePerfil;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FontePerfil
        {
            get
            {
                return _FontePerfil;
            }
            set
            {
                if (_FontePerfil != value)
                {
                    ReportPropertyChanging("FontePerfil");
                    _FontePerfil = StructuralObject.SetValidValue(value, false, "FontePerfil");
                    ReportPropertyChanged("FontePerfil");
                }
            }
        }
        /// <summary>
        /// Nullable integer. Null here means the column holds no value, which callers must treat as
        /// distinct from 0.
        /// </summary>
        private Nullable<global::System.Int32> _OrdemNivel;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OrdemNivel
        {
            get
            {
                return _OrdemNivel;
            }
            set
            {
                ReportPropertyChanging("OrdemNivel");
                // The Nullable<int> overload of SetValidValue accepts null as a valid value, so,
                // unlike the strings, no nullability flag is passed.
                _OrdemNivel = StructuralObject.SetValidValue(value, "OrdemNivel");
                ReportPropertyChanged("OrdemNivel");
            }
        }
        private global::System.String _Login;
    
        /// <summary>
        /// No Metadoc available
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
                // Login is a key member like the others. Changing it on a tracked entity is
                // treated as an identity change, not an ordinary column update, and follows the
                // same guarded path as PerfilID.
                if (_Login != value)
                {
                    ReportPropertyChanging("Login");
                    _Login = StructuralObject.SetValidValue(value, false, "Login");
                    ReportPropertyChanged("Login");
                }
            }
        }
        private global::System.String _Tipo;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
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
                    ReportPropertyChanging("Tipo");
                    _Tipo = StructuralObject.SetValidValue(value, false, "Tipo");
                    ReportPropertyChanged("Tipo");
                }
            }
        }
        private global::System.String _NMecanografico;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NMecanografico
        {
            get
            {
                return _NMecanografico;
            }
            set
            {
                if (_NMecanografico != value)
                {
                    ReportPropertyChanging("NMecanografico");
                    _NMecanografico = StructuralObject.SetValidValue(value, false, "NMecanografico");
                    ReportPropertyChanged("NMecanografico");
                }
            }
        }
        private global::System.String _Nome;
    
        /// <summary>
        /// No Metadoc available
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
                    ReportPropertyChanging("Nome");
                    _Nome = StructuralObject.SetValidValue(value, false, "Nome");
                    ReportPropertyChanged("Nome");
                }
            }
        }
        /// <summary>
        /// UtilizadorAtivo is nullable and sits outside the key, while PerfilAtivo is non-nullable
        /// and part of the key. They are separate columns, so the value of one says nothing about
        /// the other.
        /// </summary>
        private Nullable<global::System.Boolean> _UtilizadorAtivo;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UtilizadorAtivo
        {
            get
            {
                return _UtilizadorAtivo;
            }
            set
            {
                // Because there is no guard, assigning null to an already-null UtilizadorAtivo
                // still raises both notifications.
                ReportPropertyChanging("UtilizadorAtivo");
                _UtilizadorAtivo = StructuralObject.SetValidValue(value, "UtilizadorAtivo");
                ReportPropertyChanged("UtilizadorAtivo");
            }
        }
        private Nullable<global::System.Boolean> _PorDelegacao;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PorDelegacao
        {
            get
            {
                return _PorDelegacao;
            }
            set
            {
                ReportPropertyChanging("PorDelegacao");
                _PorDelegacao = StructuralObject.SetValidValue(value, "PorDelegacao");
                ReportPropertyChanged("PorDelegacao");
            }
        }
        /// <summary>
        /// Backing field for DelegadoEm. It is null when the column is empty, and the setter below
        /// stores whatever value it receives after SetValidValue.
        /// </summary>
        private Nullable<global::System.DateTime> _DelegadoEm;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DelegadoEm
        {
            get
            {
                return _DelegadoEm;
            }
            set
            {
                ReportPropertyChanging("DelegadoEm");
                _DelegadoEm = StructuralObject.SetValidValue(value, "DelegadoEm");
                ReportPropertyChanged("DelegadoEm");
            }
        }
        /// <summary>
        /// DelegadoPor, PorDelegacao and DelegadoEm are three independent nullable columns. Nothing
        /// in this class keeps them consistent, so setting one leaves the others exactly as they
        /// were.
        /// </summary>
        private global::System.String _DelegadoPor;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DelegadoPor
        {
            get
            {
                return _DelegadoPor;
            }
            set
            {
                ReportPropertyChanging("DelegadoPor");
                // Nullable string column: null and the empty string are both accepted, and they
                // remain distinct stored values.
                _DelegadoPor = StructuralObject.SetValidValue(value, true, "DelegadoPor");
                ReportPropertyChanged("DelegadoPor");
            }
        }
        /// <summary>
        /// CodigoProfileEntityUtilizador is a key member, while the similarly named
        /// CodigoProfileEntity further down is optional. The same split holds for
        /// CodigoEntidadeUtilizador, which is a key member, and CodigoEntidade, which is optional.
        /// </summary>
        private global::System.String _CodigoProfileEntityUtilizador;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CodigoProfileEntityUtilizador
        {
            get
            {
                return _CodigoProfileEntityUtilizador;
            }
            set
            {
                // Same ordinal content comparison as the other string keys. Only an actual
                // difference reaches the notifications and the non-null check.
                if (_CodigoProfileEntityUtilizador != value)
                {
                    ReportPropertyChanging("CodigoProfileEntityUtilizador");
                    _CodigoProfileEntityUtilizador = StructuralObject.SetValidValue(value, false, "CodigoProfileEntityUtilizador");
                    ReportPropertyChanged("CodigoProfileEntityUtilizador");
                }
            }
        }
        private global::System.String _CodigoEntidadeUtilizador;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CodigoEntidadeUtilizador
        {
            get
            {
                return _CodigoEntidadeUtilizador;
            }
            set
            {
                if (_CodigoEntidadeUtilizador != value)
                {
                    ReportPropertyChanging("CodigoEntidadeUtilizador");
                    _CodigoEntidadeUtilizador = StructuralObject.SetValidValue(value, false, "CodigoEntidadeUtilizador");
                    ReportPropertyChanged("CodigoEntidadeUtilizador");
                }
            }
        }
        /// <summary>
        /// CodigoTipoEntidadeUtilizador is optional even though the related
        /// CodigoEntidadeUtilizador is a key member, so an instance may carry an entity code with
        /// no type code.
        /// </summary>
        private global::System.String _CodigoTipoEntidadeUtilizador;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoTipoEntidadeUtilizador
        {
            get
            {
                return _CodigoTipoEntidadeUtilizador;
            }
            set
            {
                ReportPropertyChanging("CodigoTipoEntidadeUtilizador");
                // Like the other optional strings, null is stored as given and no exception is
                // raised.
                _CodigoTipoEntidadeUtilizador = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidadeUtilizador");
                ReportPropertyChanged("CodigoTipoEntidadeUtilizador");
            }
        }
        /// <summary>
        /// The three non-suffixed codes, CodigoProfileEntity, CodigoTipoEntidade and
        /// CodigoEntidade, are all optional and none of them is set by the factory.
        /// </summary>
        private global::System.String _CodigoProfileEntity;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoProfileEntity
        {
            get
            {
                return _CodigoProfileEntity;
            }
            set
            {
                ReportPropertyChanging("CodigoProfileEntity");
                _CodigoProfileEntity = StructuralObject.SetValidValue(value, true, "CodigoProfileEntity");
                ReportPropertyChanged("CodigoProfileEntity");
            }
        }
        private global::System.String _CodigoTipoEntidade;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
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
                ReportPropertyChanging("CodigoTipoEntidade");
                _CodigoTipoEntidade = StructuralObject.SetValidValue(value, true, "CodigoTipoEntidade");
                ReportPropertyChanged("CodigoTipoEntidade");
            }
        }
        private global::System.String _CodigoEntidade;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CodigoEntidade
        {
            get
            {
                return _CodigoEntidade;
            }
            set
            {
                ReportPropertyChanging("CodigoEntidade");
                _CodigoEntidade = StructuralObject.SetValidValue(value, true, "CodigoEntidade");
                ReportPropertyChanged("CodigoEntidade");
            }
        }
        /// <summary>
        /// Email is a key member and non-nullable. Its setter rejects null once the field holds a
        /// value, but an empty string passes validation, because only null is checked.
        /// </summary>
        private global::System.String _Email;
    
        /// <summary>
        /// No Metadoc available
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
                // As with the other string keys, an unchanged Email skips validation and
                // notification, so re-assigning it on a tracked entity is harmless.
                if (_Email != value)
                {
                    ReportPropertyChanging("Email");
                    _Email = StructuralObject.SetValidValue(value, false, "Email");
                    ReportPropertyChanged("Email");
                }
            }
        }
        /// <summary>
        /// Backing field of the last key member, a 64-bit integer. Callers can pass an int, which
        /// widens implicitly, whereas AplicacaoID takes only 32-bit values.
        /// </summary>
        private global::System.Int64 _NID;
    
        /// <summary>
        /// No Metadoc available
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 NID
        {
            get
            {
                return _NID;
            }
            set
            {
                // Numeric equality guard, as for AplicacaoID. A fresh instance holds 0, so a
                // factory argument of 0 raises no notification.
                if (_NID != value)
                {
                    ReportPropertyChanging("NID");
                    // The value is stored unchanged. On a tracked, non-Added entity, reaching this
                    // branch is a key change and is rejected by the context at the
                    // ReportPropertyChanging call above.
                    _NID = StructuralObject.SetValidValue(value, "NID");
                    ReportPropertyChanged("NID");
                }
            }
        }

        #endregion

    }

    #endregion

    
}
