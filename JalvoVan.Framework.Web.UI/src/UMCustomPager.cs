using System;
using System.Web.UI;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using JalvoVan.Framework.Common;
using System.Web.UI.HtmlControls;

namespace JalvoVan.Framework.Web.UI
{
    /// <summary>
    /// Grid pager that shows page buttons in windows of NumPaginadores, with first, previous, next
    /// and last buttons and a "page X of N" label.
    /// </summary>
    public class UMCustomPager : Control
    {
        private GridPagingManager paging;
        private GridTableView tableView;
        private Label lblPaginaAtual;
        private int NumPaginadores = 10;

        public UMCustomPager(Telerik.Web.UI.GridPagingManager paging, Telerik.Web.UI.GridTableView tableView, int numpages)
        {
            this.paging = paging;
            this.tableView = tableView;
            // Must be above zero; the window arithmetic divides by it.
            NumPaginadores = numpages;
            // Built in the constructor so the buttons and their click handlers exist before
            // postback events are raised to them.
            this.EnsureChildControls();
        }


        // Override the CreateChildControls method
        /// <summary>
        /// Cria os controlos para os botões de paginação e a caixa para indicar a página actual
        /// </summary>
        protected override void CreateChildControls()
        {
            //div para englobar tudo
            HtmlGenericControl divConteudo = new HtmlGenericControl("div");
            divConteudo.Attributes.Add("style", "float:left;");
            //Div para englobar a parte à direita
            HtmlGenericControl divBaixo = new HtmlGenericControl("div");
            divBaixo.Attributes.Add("style", "width:90px;float:right;");
            //lista que comporta os botões dos paginadores
            HtmlGenericControl divPaginadores = new HtmlGenericControl("ul");
            //página inicial dos paginadores(total de NumPaginadores)
            int start = (tableView.CurrentPageIndex / NumPaginadores) * NumPaginadores;
            // Window bounds: index 23 with 10 per window gives start 20 and pagestop 30, capped to
            // 25 when PageCount is 25, so buttons 21 to 25 are shown.
            int pagestop = start + NumPaginadores;
            if (pagestop > paging.PageCount) pagestop = paging.PageCount;
            //ultima página dos paginadores
            int endPager = ((paging.PageCount - 1) / NumPaginadores) * NumPaginadores;

            #region controlos do início e do anterior
            //coloca os dois primeiros botões caso as páginas não caibam todas de uma vez
            if (paging.PageCount > NumPaginadores)
            {
                //cria o botão do ínicio
                HtmlGenericControl liFirst = new HtmlGenericControl("li");
                LinkButton btFirst = new LinkButton();
                // Page buttons carry the 1-based target page in their ID; GoToPage_Click parses
                // it, so "pageff_1" goes to index 0.
                btFirst.ID = "pageff_1";
                btFirst.Text = "←";
                btFirst.ToolTip = "Ínicio";
                btFirst.Click += new EventHandler(GoToPage_Click);
                liFirst.Controls.Add(btFirst);
                divPaginadores.Controls.Add(liFirst);
                //cria o botão do anterior
                HtmlGenericControl liPrev = new HtmlGenericControl("li");
                LinkButton btPrev = new LinkButton();
                btPrev.ID = "pageant";
                btPrev.Text = "«";
                btPrev.ToolTip = "Anterior";
                btPrev.Click += new EventHandler(GoAnterior_Click);
                liPrev.Controls.Add(btPrev);
                divPaginadores.Controls.Add(liPrev);
                //caso seja possível voltar para trás nas "páginas de paginadores"
                if (start > 0)
                {
                    // Shown only from the second window on, since start is 0 in the first.
                    HtmlGenericControl liPrevFast = new HtmlGenericControl("li");
                    LinkButton btPrevFast = new LinkButton();
                    btPrevFast.ID = "pagenb";
                    btPrevFast.Text = "...";
                    btPrevFast.ToolTip = "páginas anteriores";
                    btPrevFast.Click += new EventHandler(GoBackFast_Click);
                    liPrevFast.Controls.Add(btPrevFast);
                    divPaginadores.Controls.Add(liPrevFast);
                }
            }
            #endregion

            #region controlos dos números das páginas
            //algoritmo para criar os botões do número de cada página
            for (int i = start; i < pagestop; i++)
            {
                HtmlGenericControl li = new HtmlGenericControl("li");
                LinkButton btPagina = new LinkButton();
                // The ID holds the 1-based page number that GoToPage_Click turns back into an
                // index.
                btPagina.ID = "page_" + (i + 1);
                btPagina.Text = (i + 1).ToString();
                btPagina.Click += new EventHandler(this.GoToPage_Click);

                //caso a própria página esteja active pinta as páginas que estão seleccionadas
                if (tableView.CurrentPageIndex == i) li.Attributes.Add("class", "active");

                li.Controls.Add(btPagina);
                divPaginadores.Controls.Add(li);
            }
            #endregion

            #region controlos do seguinte e do fim
            //caso seja possível andar para a frente
            if (paging.PageCount > NumPaginadores)
            {
                // Shown while the window start is below endPager, the start of the last window: with
                // 10 per window it is 20 for 25 pages and 10 for 20, so it never leads past the end.
                if (start < endPager)
                {
                    HtmlGenericControl liNextFast = new HtmlGenericControl("li");
                    LinkButton btNextFast = new LinkButton();
                    btNextFast.ID = "pagenf";
                    btNextFast.Text = "...";
                    btNextFast.ToolTip = "páginas seguintes";
                    btNextFast.Click += new EventHandler(GoNextFast_Click);
                    liNextFast.Controls.Add(btNextFast);
                    divPaginadores.Controls.Add(liNextFast);
                }

            }
            //caso seja possível ir para a página seguinte
            if (tableView.CurrentPageIndex < paging.PageCount - 1)
            {
                //Página seguinte
                HtmlGenericControl liNext = new HtmlGenericControl("li");
                // Added only when the current page is not the last one.
                LinkButton btNext = new LinkButton();
                btNext.ID = "pageseg";
                btNext.Text = "»";
                btNext.ToolTip = "Seguinte";
                btNext.Click += new EventHandler(GoSeguinte_Click);
                liNext.Controls.Add(btNext);
                divPaginadores.Controls.Add(liNext);
            }
            //Botão para ir para a ÚLtima página
            HtmlGenericControl liLast = new HtmlGenericControl("li");
            LinkButton btLast = new LinkButton();
            // The ID carries PageCount, so 25 pages give "pageff_25", which GoToPage_Click maps to
            // index 24.
            btLast.ID = "pageff_" + paging.PageCount;
            btLast.Text = "→";
            btLast.ToolTip = "Fim";
            btLast.Click += new EventHandler(GoToPage_Click);
            liLast.Controls.Add(btLast);
            divPaginadores.Controls.Add(liLast);

            #endregion

            //adiciona os paginadores ao divConteudo
            divConteudo.Controls.Add(divPaginadores);

            #region label com o número da página e a textbox com o número da página actual
            divBaixo.Controls.Add(new LiteralControl("Pág. "));
            // Text is filled in OnPreRender, after the click handlers have changed the current
            // page.
            lblPaginaAtual = new Label();

            lblPaginaAtual.ID = "textbox";
            divBaixo.Controls.Add(lblPaginaAtual);

            divBaixo.Controls.Add(new LiteralControl(" de " + paging.PageCount));
            #endregion

            //acrescenta divConteudo e divBaixo ao UMCustomPager
            this.Controls.Add(divConteudo);
            this.Controls.Add(divBaixo);
        }

        //override the OnPreRender method to fill in content
        protected override void OnPreRender(EventArgs e)
        {
            //actualiza o conteúdo da caixa com o número da página actual
            lblPaginaAtual.Text = (paging.CurrentPageIndex + 1).ToString();
            base.OnPreRender(e);
        }

        #region botões "páginas-de-paginadores"
        /// <summary>
        /// função que actualiza o UMCustomPager e a tableView associada aos paginadores para saltar 
        /// o número de paginadores equivalente (NumPaginadores) e coloca a tableView com a respectiva página 
        /// na frase 'last page' (vai para as ultimas páginas)
        /// </summary>
        /// <param name="sender">botão do paginador que dispara o evento</param>
        /// <param name="e">event arguments</param>
        private void GoNextFast_Click(object sender, EventArgs e)
        {
            // Jumps to the first page of the next window: index 13 with 10 per window gives 20.
            int i = ((tableView.CurrentPageIndex / NumPaginadores) + 1) * NumPaginadores;
            tableView.CurrentPageIndex = i;
            // Rebind reloads the grid data for the new page index.
            tableView.Rebind();
        }

        /// <summary>
        /// função que actualiza o UMCustomPager e a tableView associada aos paginadores para anterior o 
        /// número de paginadores equivalente (NumPaginadores) e coloca a tableView com a respectiva página 
        /// (vai para as páginas anteriores). 
        /// 
        /// ex: Caso a página se encontre entre a 11ª página e a 20ª recua para a 1ª e as próximas 10ª páginas
        /// serão as pertencentes ao intervalo 1-10.
        /// </summary>
        /// <param name="sender">botão do paginador que dispara o evento</param>
        /// <param name="e">event arguments</param>
        private void GoBackFast_Click(object sender, EventArgs e)
        {
            // Jumps to the first page of the previous window: index 23 with 10 per window gives
            // 10; the button only exists when start is above 0, so the result is at least 0.
            int i = ((tableView.CurrentPageIndex / NumPaginadores) - 1) * NumPaginadores;
            tableView.CurrentPageIndex = i;
            tableView.Rebind();
        }

        #endregion

        #region controlos dos números das páginas
        /// <summary>
        /// função para actualizar o UMCustomPager e a tableView associada aos paginadores para 
        /// saltar directamente para página seleccionada
        /// </summary>
        /// <param name="sender">botão do paginador que dispara o evento</param>
        /// <param name="e">event arguments</param>
        private void GoToPage_Click(object sender, EventArgs e)
        {
            String NumPagina = ((Control)sender).ID;
            // Both prefixes are stripped, so "page_12" and "pageff_12" both give index 11.
            NumPagina = NumPagina.Replace("page_", "");
            NumPagina = NumPagina.Replace("pageff_", "");
            tableView.CurrentPageIndex = int.Parse(NumPagina) - 1;
            tableView.Rebind();
        }


        #endregion

        #region controlos do seguinte e do fim
        /// <summary>
        /// função para actualizar o UMCustomPager e a tableView associada aos paginadores para 
        /// ir para página seguinte
        /// </summary>
        /// <param name="sender">botão do paginador que dispara o evento</param>
        /// <param name="e">event arguments</param>
        private void GoSeguinte_Click(object sender, EventArgs e)
        {
            int i = tableView.CurrentPageIndex + 1;
            // Clamped to the last page: with 8 pages, index 7 stays 7.
            if (i >= tableView.PageCount - 1) i = tableView.PageCount - 1;

            tableView.CurrentPageIndex = i;
            tableView.Rebind();
        }


        /// <summary>
        /// função para actualizar o UMCustomPager e a tableView associada aos paginadores para 
        /// ir para página anterior
        /// </summary>
        /// <param name="sender">botão do paginador que dispara o evento</param>
        /// <param name="e">event arguments</param>
        private void GoAnterior_Click(object sender, EventArgs e)
        {
            int i = tableView.CurrentPageIndex - 1;
            // Clamped so index 0 stays 0.
            if (i < 0) i = 0;

            tableView.CurrentPageIndex = i;
            tableView.Rebind();
        }

        #endregion

    }
}
