/*
 * Renders a div that names the blocked view in one sentence and then lists the blocks in force
 * right now. It reaches the view through the ViewPlaceHolder of its naming container and takes the
 * view's ACL entries flagged as blocked. For each distinct functionality it queries both block
 * tables for this application and keeps the rows whose period contains the current time. Entity
 * blocks must also match an entity among the blocked entries, and each kept row becomes one list
 * item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Framework.Common;
using JalvoVan.Framework.DataAccess;

namespace JalvoVan.Framework.Web.UI.Controls
{
    /// <summary>
    /// Shown by the masters (in pnBloqueadaInfo) in place of a view that is blocked to the user:
    /// names the view and lists the blocks in force on its functionality, per permission, and those
    /// on the user's entities, with the period of each.
    /// </summary>
    [ToolboxData("<{0}:FuncionalidadeBloqueada runat=server></{0}:FuncionalidadeBloqueada>")]
    public class FuncionalidadeBloqueada : WebControl
    {
        public FuncionalidadeBloqueada() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>The view the master loaded into its ViewPlaceHolder, or null.</summary>
        private BaseView Vista
        {
            get
            {
                // FindControl looks only inside this control's naming container, so the control
                // must share a container with ViewPlaceHolder. Only the first BaseView child
                // counts.
                Control viewPlaceHolder = NamingContainer.FindControl("ViewPlaceHolder");
                return viewPlaceHolder == null ? null : viewPlaceHolder.Controls.OfType<BaseView>().FirstOrDefault();
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            BaseView vw = Vista;
            writer.RenderBeginTag(HtmlTextWriterTag.P);
            writer.WriteEncodedText(vw != null && !string.IsNullOrEmpty(vw.Nome) ? "A funcionalidade «" + vw.Nome + "» está bloqueada." : "Esta funcionalidade está bloqueada.");
            writer.RenderEndTag();
            // Without a view or an ACL list only the sentence is written, with no ul.
            if (vw == null || vw.ACLsUtilizador == null)
                return;

            List<AcessosUtilizador> bloqueados = vw.ACLsUtilizador.Where(a => a.FuncionalidadeBloqueada).ToList();
            int app = Configurations.AppID;
            // The time is read once, so every row is compared against the same instant.
            DateTime agora = DateTime.Now;
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            using (IxnoLorEntities db = new IxnoLorEntities())
            {
                foreach (string func in bloqueados.Select(a => a.FuncionalidadeID).Distinct())
                {
                    // ToList runs the query in the database by application and functionality only,
                    // and the period test then runs in memory. Both bounds are inclusive and
                    // compare the time of day too, so a DataFim at midnight stops matching as soon
                    // as that day begins.
                    foreach (BloqueiaAcessosFuncionalidade b in db.BloqueiaAcessosFuncionalidade.Where(b => b.AplicacaoID == app && b.FuncionalidadeID == func).ToList()
                                 .Where(b => b.DataInicio <= agora && agora <= b.DataFim))
                        RenderBloqueio(writer, b.PermissaoID, null, b.DataInicio, b.DataFim);

                    // Entities are matched against the blocked entries of every functionality, not
                    // only func's.
                    foreach (BloqueiaAcessosFuncionalidadePorEntidade b in db.BloqueiaAcessosFuncionalidadePorEntidade.Where(b => b.AplicacaoID == app && b.FuncionalidadeID == func).ToList()
                                 .Where(b => b.DataInicio <= agora && agora <= b.DataFim && bloqueados.Exists(a => a.EntidadeUM == b.EntidadeUM && a.CodigoEntidade == b.CodigoEntidade)))
                        RenderBloqueio(writer, b.PermissaoID, b.CodigoEntidade, b.DataInicio, b.DataFim);
                }
            }
            writer.RenderEndTag();
        }

        private static void RenderBloqueio(HtmlTextWriter writer, string permissao, string entidade, DateTime inicio, DateTime fim)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Li);
            // Permission "Editar" with entity "123" gives "Editar (123): bloqueada de " followed
            // by both dates. The '/' in the format is the current culture's date separator.
            writer.WriteEncodedText(permissao + (entidade == null ? "" : " (" + entidade + ")")
                + ": bloqueada de " + inicio.ToString("dd/MM/yyyy") + " a " + fim.ToString("dd/MM/yyyy"));
            writer.RenderEndTag();
        }
    }
}
