/*
 * An Entity Framework ObjectContext that exposes the profile-manager tables and views as typed
 * ObjectSets, each created on first access and then reused for the life of the context. The three
 * constructors differ only in how the connection is supplied, and each one switches on lazy
 * loading. The AddTo methods queue a new object for insertion into the named entity set, and
 * nothing reaches the database until SaveChanges is called. Callers such as BLLUserPhoto create
 * one context per operation inside a using block, so cached sets and tracked objects live only as
 * long as that call.
 */
namespace JalvoVan.Framework.ProfileManager
{
    using System.Data.Objects;
    using System.Data.EntityClient;

    public class ProfileManagerEntities : ObjectContext
    {
        #region Construtores
    
        /// <summary>
        /// Reads the connection string named ProfileManagerEntities from the application
        /// configuration; the second argument is the default container name used to resolve entity
        /// set names.
        /// </summary>
        public ProfileManagerEntities()
            : base("name=ProfileManagerEntities", "ProfileManagerEntities")
        {
            // With lazy loading on, navigation properties load from the database when first read,
            // which needs the context to still be open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Takes either an EntityClient connection string or a name= reference, bound to the same
        /// container.
        /// </summary>
        public ProfileManagerEntities(string connectionString)
            : base(connectionString, "ProfileManagerEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Wraps an EntityConnection built by the caller, under the same container name.
        /// </summary>
        public ProfileManagerEntities(EntityConnection connection)
            : base(connection, "ProfileManagerEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties

        /// <summary>
        /// The backing field stays null until the matching property is first read.
        /// </summary>
        private ObjectSet<VW_UserActiveProfiles> _VW_UserActiveProfiles;

        public ObjectSet<VW_UserActiveProfiles> VW_UserActiveProfiles
        {
            // The ?? assignment creates the set once per context and returns the cached instance
            // afterwards; the string must match an entity set name in the model for
            // CreateObjectSet to resolve it.
            get { return _VW_UserActiveProfiles  = _VW_UserActiveProfiles  ?? CreateObjectSet<VW_UserActiveProfiles>("VW_UserActiveProfiles"); }
        }
        private ObjectSet<VW_UserPhoto> _VW_UserPhoto;

        public ObjectSet<VW_UserPhoto> VW_UserPhoto
        {
            // Read side of the photo data, queried by BLLUserPhoto's getters.
            get { return _VW_UserPhoto  = _VW_UserPhoto  ?? CreateObjectSet<VW_UserPhoto>("VW_UserPhoto"); }
        }
        private ObjectSet<VW_UserProfiles> _VW_UserProfiles;

        public ObjectSet<VW_UserProfiles> VW_UserProfiles
        {
            get { return _VW_UserProfiles  = _VW_UserProfiles  ?? CreateObjectSet<VW_UserProfiles>("VW_UserProfiles"); }
        }
        private ObjectSet<UserPhoto> _UserPhoto;

        public ObjectSet<UserPhoto> UserPhoto
        {
            // Writable photo entity set; BLLUserPhoto adds, updates and deletes rows here.
            get { return _UserPhoto  = _UserPhoto  ?? CreateObjectSet<UserPhoto>("UserPhoto"); }
        }

        private ObjectSet<VW_Unidades> _VW_Unidades;

        public ObjectSet<VW_Unidades> VW_Unidades
        {
            // Queried by BLLUnidades by unit code.
            get { return _VW_Unidades = _VW_Unidades ?? CreateObjectSet<VW_Unidades>("VW_Unidades"); }
        }
        private ObjectSet<VW_Profiles> _VW_Profiles;

        public ObjectSet<VW_Profiles> VW_Profiles
        {
            get { return _VW_Profiles = _VW_Profiles ?? CreateObjectSet<VW_Profiles>("VW_Profiles"); }
        }
        private ObjectSet<VW_UserPrimaryProfile> _VW_UserPrimaryProfile;

        public ObjectSet<VW_UserPrimaryProfile> VW_UserPrimaryProfile
        {
            get { return _VW_UserPrimaryProfile = _VW_UserPrimaryProfile ?? CreateObjectSet<VW_UserPrimaryProfile>("VW_UserPrimaryProfile"); }
        }
        private ObjectSet<UserImpersonation> _UserImpersonation;

        public ObjectSet<UserImpersonation> UserImpersonation
        {
            get { return _UserImpersonation = _UserImpersonation ?? CreateObjectSet<UserImpersonation>("UserImpersonation"); }
        }
        private ObjectSet<VW_SP_UserSecundaryProfiles> _VW_SP_UserSecundaryProfiles;

        public ObjectSet<VW_SP_UserSecundaryProfiles> VW_SP_UserSecundaryProfiles
        {
            get { return _VW_SP_UserSecundaryProfiles = _VW_SP_UserSecundaryProfiles ?? CreateObjectSet<VW_SP_UserSecundaryProfiles>("VW_SP_UserSecundaryProfiles"); }
        }
        private ObjectSet<VW_SP_UserImpersonation> _VW_SP_UserImpersonation;

        public ObjectSet<VW_SP_UserImpersonation> VW_SP_UserImpersonation
        {
            get { return _VW_SP_UserImpersonation = _VW_SP_UserImpersonation ?? CreateObjectSet<VW_SP_UserImpersonation>("VW_SP_UserImpersonation"); }
        }
        private ObjectSet<VW_SP_UserPrimaryProfile> _VW_SP_UserPrimaryProfile;

        public ObjectSet<VW_SP_UserPrimaryProfile> VW_SP_UserPrimaryProfile
        {
            get { return _VW_SP_UserPrimaryProfile = _VW_SP_UserPrimaryProfile ?? CreateObjectSet<VW_SP_UserPrimaryProfile>("VW_SP_UserPrimaryProfile"); }
        }

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Each AddTo method puts the object into the named set in the Added state, the same effect
        /// as calling AddObject on the matching ObjectSet property, which is how BLLUserPhoto
        /// inserts.
        /// </summary>
        public void AddToVW_UserActiveProfiles(VW_UserActiveProfiles vW_UserActiveProfiles)
        {
            base.AddObject("VW_UserActiveProfiles", vW_UserActiveProfiles);
        }
    
        public void AddToVW_UserPhoto(VW_UserPhoto vW_UserPhoto)
        {
            base.AddObject("VW_UserPhoto", vW_UserPhoto);
        }
    
        public void AddToVW_UserProfiles(VW_UserProfiles vW_UserProfiles)
        {
            base.AddObject("VW_UserProfiles", vW_UserProfiles);
        }
    
        public void AddToUserPhoto(UserPhoto userPhoto)
        {
            base.AddObject("UserPhoto", userPhoto);
        }
    
        public void AddToVW_Unidades(VW_Unidades vW_Unidades)
        {
            base.AddObject("VW_Unidades", vW_Unidades);
        }
    
        public void AddToVW_Profiles(VW_Profiles vW_Profiles)
        {
            base.AddObject("VW_Profiles", vW_Profiles);
        }
    
        public void AddToVW_UserPrimaryProfile(VW_UserPrimaryProfile vW_UserPrimaryProfile)
        {
            base.AddObject("VW_UserPrimaryProfile", vW_UserPrimaryProfile);
        }
    
        public void AddToUserImpersonation(UserImpersonation userImpersonation)
        {
            base.AddObject("UserImpersonation", userImpersonation);
        }
    
        public void AddToVW_SP_UserSecundaryProfiles(VW_SP_UserSecundaryProfiles vW_SP_UserSecundaryProfiles)
        {
            base.AddObject("VW_SP_UserSecundaryProfiles", vW_SP_UserSecundaryProfiles);
        }
    
        public void AddToVW_SP_UserImpersonation(VW_SP_UserImpersonation vW_SP_UserImpersonation)
        {
            base.AddObject("VW_SP_UserImpersonation", vW_SP_UserImpersonation);
        }
    
        public void AddToVW_SP_UserPrimaryProfile(VW_SP_UserPrimaryProfile vW_SP_UserPrimaryProfile)
        {
            base.AddObject("VW_SP_UserPrimaryProfile", vW_SP_UserPrimaryProfile);
        }

        #endregion
    }
}
