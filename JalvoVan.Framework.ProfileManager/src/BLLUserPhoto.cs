/*
 * Reads, saves and removes a photo stored per login, opening a new ProfileManagerEntities context
 * in each method so no state is shared between calls. Reads use the VW_UserPhoto set and writes
 * use the UserPhoto set. Lookups upper-case both sides to compare logins without regard to case,
 * and take the first match.
 */
using System;
using System.Linq;
using System.Drawing;

namespace JalvoVan.Framework.ProfileManager
{
    public class BLLUserPhoto
    {
        public VW_UserPhoto GetUserPhotoByLogin(string login)
        {
            using (ProfileManagerEntities data = new ProfileManagerEntities())
            {
                return data.VW_UserPhoto.Where(p => (p.Login.ToUpper() == login.ToUpper())).FirstOrDefault<VW_UserPhoto>();
            }
        }

        public Image GetUserPhotoImageByLogin(string login)
        {
            using (ProfileManagerEntities data = new ProfileManagerEntities())
            {
                VW_UserPhoto user = data.VW_UserPhoto.Where(p => (p.Login.ToUpper() == login.ToUpper())).FirstOrDefault<VW_UserPhoto>();
                if (user != null)
                {
                    // A row with an empty login counts as no match, so null comes back for it as
                    // well as for an unknown login; otherwise the stored bytes become an Image via
                    // ImageUtils.
                    if (user.Login != "")
                    {
                        // Criar imagem de retorno
                        return ImageUtils.byteArrayToImage(user.Photo);
                    }
                }
                return null;
            }
        }

        public static void UpdateUserPhotoImageByLogin(string login, byte[] foto, byte[] fotoAD)
        {
            using (ProfileManagerEntities data = new ProfileManagerEntities())
            {
                UserPhoto user = data.UserPhoto.Where(p => (p.Login.ToUpper() == login.ToUpper())).FirstOrDefault<UserPhoto>();
                // A matched row with an empty login is neither updated nor replaced by an insert;
                // only the else branch inserts.
                if (user != null)
                {
                    //Tem foto. Update
                    if (user.Login != "")
                    {
                        user.Photo = foto;
                        user.PhotoAD = fotoAD;
                        data.SaveChanges();
                    }
                }
                else
                {
                    //Nao tem foto. Insert
                    UserPhoto ud = new UserPhoto();
                    // The new row keeps the login as passed, not upper-cased; later lookups still
                    // find it because they compare upper-cased values.
                    ud.Login = login;
                    ud.Photo = foto;
                    ud.PhotoAD = fotoAD;
                    data.UserPhoto.AddObject(ud);
                    data.SaveChanges();
                }
            }
        }

        public static void DeleteUserPhotoImageByLogin(string login)
        {
            using (ProfileManagerEntities data = new ProfileManagerEntities())
            {
                UserPhoto user = data.UserPhoto.Where(p => (p.Login.ToUpper() == login.ToUpper())).FirstOrDefault<UserPhoto>();
                if (user != null)
                {
                    if (user.Login != "")
                    {
                        data.UserPhoto.DeleteObject(user);
                        data.SaveChanges();
                    }

                }
            }
        }

    }
}
