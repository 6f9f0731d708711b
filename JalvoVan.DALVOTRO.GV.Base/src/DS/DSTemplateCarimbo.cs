/*
 * Lists, reads, updates and deletes stamp templates through stored procedures on the shared
 * connection. Single lookups return null when no row matches, and update values are bound to
 * procedure parameters by position.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSTemplateCarimbo
    {
        private readonly Database gestaoVerbasDB;

        public DSTemplateCarimbo()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BETemplateCarimbo> getListTemplateCarimbo(bool apenasAtivos)
        {
            // The active filter runs in memory after every template has been fetched. Both
            // branches call the same procedure, which receives no argument.
            if (apenasAtivos)
                return gestaoVerbasDB.ExecuteSprocAccessor<BETemplateCarimbo>("SSP_TB_TemplatesCarimbos").Where(
                    p => p.Ativo).ToList();
            return gestaoVerbasDB.ExecuteSprocAccessor<BETemplateCarimbo>("SSP_TB_TemplatesCarimbos").ToList();
        }

        public BETemplateCarimbo getOneTemplateCarimbo(int IDTemplate)
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BETemplateCarimbo>("SSSP_TB_TemplatesCarimbos", IDTemplate).
                    FirstOrDefault();
            return result;
        }

        public void updateTemplateCarimbo(BETemplateCarimbo t)
        {
            // The order must match the procedure's parameters. Ativo is written along with the
            // rest, so an update can deactivate a template and drop it from the filtered list.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_TemplatesCarimbos", t.IDTemplate, t.Descricao, t.CarimboURL,
                t.CamposXML, t.Ativo);
        }

        public void deleteTemplateCarimbo(int IDTemplate)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_TemplatesCarimbos", IDTemplate);
        }
    }
}
