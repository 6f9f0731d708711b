using System.Linq;

namespace JalvoVan.Framework.DataAccess.BLL
{
    public class BLLAjuda
    {
        /// <summary>
        /// The help text of a view of an application, or "" when it has none (the master page hides
        /// the help only on "").
        /// </summary>
        public static string GetTextoAjuda(int aplicacaoID, string view)
        {
            using (IxnoLorEntities db = new IxnoLorEntities())
            {
                string texto = db.FuncionalidadesAjudas.Where(a => a.AplicacaoID == aplicacaoID && a.Funcionalidade == view).Select(a => a.TextoAjuda).FirstOrDefault();
                return texto ?? "";
            }
        }
    }
}
