/*
 * Fetches the unit whose code matches, using a fresh context; returns null when none match and
 * throws when several do.
 */
using System.Linq;

namespace JalvoVan.Framework.ProfileManager
{
    public class BLLUnidades
    {
        public static VW_Unidades GetInfoUnidade(string codUnidade)
        {
            using (ProfileManagerEntities data = new ProfileManagerEntities())
            {
                return data.VW_Unidades.Where(p => p.CodigoUnidade == codUnidade).SingleOrDefault();
            }
        }
    }
}
