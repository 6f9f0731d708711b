/*
 * Maps the VW_UserPhoto entity type, a login paired with a binary photo, onto an Entity Framework
 * EntityObject. Both properties belong to the entity key and are non-nullable. Each setter runs
 * the hook, notify, validate, notify sequence only when the value actually changes.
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
    [EdmEntityType(NamespaceName="ProfileManagerDataAccess", Name="VW_UserPhoto")]
    public partial class VW_UserPhoto : EntityObject
    {
        /// <summary>
        /// Creates an instance not yet attached to a context, with both key values set through
        /// their setters.
        /// </summary>
        public static VW_UserPhoto CreateVW_UserPhoto(string login, byte[] photo)
        {
            VW_UserPhoto vW_UserPhoto = new VW_UserPhoto();
            vW_UserPhoto.Login = login;
            vW_UserPhoto.Photo = photo;
            return vW_UserPhoto;
        }
    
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
                if (_Login != value)
                {
                    OnLoginChanging(value);
                    ReportPropertyChanging("Login");
                    _Login = StructuralObject.SetValidValue(value, false, "Login");
                    ReportPropertyChanged("Login");
                    OnLoginChanged();
                }
            }
        }
        private string _Login;
        partial void OnLoginChanging(string value);
        partial void OnLoginChanged();
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public byte[] Photo
        {
            get
            {
                // GetValidValue returns a copy of the array, so callers cannot change the stored
                // key bytes in place.
                return StructuralObject.GetValidValue(_Photo);
            }
            set
            {
                // BinaryEquals compares array contents, so assigning a different array with the
                // same bytes raises no hooks or notifications.
                if (!StructuralObject.BinaryEquals(_Photo, value))
                {
                    OnPhotoChanging(value);
                    ReportPropertyChanging("Photo");
                    _Photo = StructuralObject.SetValidValue(value, false, "Photo");
                    ReportPropertyChanged("Photo");
                    OnPhotoChanged();
                }
            }
        }
        private byte[] _Photo;
        partial void OnPhotoChanging(byte[] value);
        partial void OnPhotoChanged();
    }
}
