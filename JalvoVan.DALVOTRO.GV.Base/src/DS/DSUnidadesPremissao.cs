using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Reads the units a login has permission on, with their areas and budget.
    /// </summary>
    public class DSUnidadesPremissao
    {
        private Database gestaoVerbasDB;

        public DSUnidadesPremissao()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Get's an user's authorized Resp centers list of areas and respective budget
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<BEUnidadesPremissao> getUnidadesPremissao(string Login)
        {
            // Returns an empty list, not null, when the login has no units.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEUnidadesPremissao>("verbas.SSP_UnidadesPermissao", Login).ToList();
        }
    }
}
