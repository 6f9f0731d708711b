/*
 * Fills the embedded contact card from one of three sources, chosen by ModoVisualizacao: the
 * user's claims, a profile looked up by NMecanografico, or a unit looked up by CodUnidade. The
 * constructor names the control that the base class loads in OnInit. Each bind method then pushes
 * values into that control by property name through SetControlProperty, so BindDados must run
 * after OnInit. The mode, number, unit code and ShowFoto live in ViewState and survive postbacks.
 * Claims is a plain property, so it must be set again on each request before binding in Claims
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.Framework.Common;
using System.Security.Claims;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Framework.ProfileManager;

namespace JalvoVan.Framework.Web.UI.Controls
{
    [ToolboxData("<{0}:DadosGeraisWrapper runat=server></{0}:DadosGeraisWrapper>")]
    public class DadosGeraisWrapper : EmbeddedUserControlLoader
    {
        public enum ViewMode
        {
            Claims = 0,
            Profile = 1,
            Unidade = 2
        }

        #region Properties
        public DadosGeraisWrapper()
        {
            // Together these three names build the base class's load path, which ends in
            // ...Controls.DadosGerais.ascx. Every name later passed to SetControlProperty must be
            // a public property of that class.
            ControlClassName = "DadosGerais";
            AssemblyName = "JalvoVan.Framework.Web.UI";
            ControlNamespace = "JalvoVan.Framework.Web.UI.Controls";
        }

        public ViewMode ModoVisualizacao
        {
            get
            {
                // An unset mode falls back to Claims.
                return this.ViewState["ModoVisualizacao"] == null ? ViewMode.Claims : (ViewMode)this.ViewState["ModoVisualizacao"];
            }
            set
            {
                this.ViewState["ModoVisualizacao"] = value;
            }
        }

        public List<Claim> Claims { get; set; }

        public string NMecanografico
        {
            get
            {
                return this.ViewState["NMecanografico"] == null ? "" : (string)this.ViewState["NMecanografico"];
            }
            set
            {
                this.ViewState["NMecanografico"] = value;
            }
        }

        public string CodUnidade
        {
            get
            {
                return this.ViewState["CodUnidade"] == null ? "" : (string)this.ViewState["CodUnidade"];
            }
            set
            {
                this.ViewState["CodUnidade"] = value;
            }
        }

        public bool ShowFoto
        {
            get
            {
                return this.ViewState["ShowFoto"] == null ? true : (bool)this.ViewState["ShowFoto"];
            }
            set
            {
                this.ViewState["ShowFoto"] = value;
            }
        }

        #endregion

        #region Methods
        public void BindDados()
        {
            // A value outside the three named cases matches nothing and leaves the card as it was
            // loaded.
            switch (this.ModoVisualizacao)
            {
                case ViewMode.Claims:
                    BindDadosClaims();
                    break;
                case ViewMode.Profile:
                    BindDadosProfile();
                    break;
                case ViewMode.Unidade:
                    BindDadosUnidade();
                    break;
            }
        }

        private void BindDadosClaims()
        {
            if (this.Claims != null)
            {
                Profile p = this.Claims.GetClaimsProfile();

                //Fotografia

                VW_UserPhoto up = new BLLUserPhoto().GetUserPhotoByLogin(p.Login);

                if (up != null)
                {
                    // The stored bytes go inline as a data URI tagged as JPEG, so the photo needs
                    // no separate request.
                    SetControlProperty("Foto", "data:image/jpeg;base64," + Convert.ToBase64String(up.Photo));
                }
                else
                {
                    SetControlProperty("Foto", "/Images/nopic.jpg");
                }

                string Telefones;

                // With Telefone1 "123" and Telefone2 "456" the card shows "123 (456)"; with no
                // second number, only Telefone1 is shown.
                if (!string.IsNullOrEmpty(p.Telefone2))
                {
                    Telefones = p.Telefone1 + " (" + p.Telefone2 + ")";
                }
                else Telefones = p.Telefone1;

                string cargos = string.Empty;

                if (p.PerfilSecundarioDesignacao.Count > 0)
                {
                    foreach (string c in p.PerfilSecundarioDesignacao)
                    {
                        // Each entry is split on ';' as "designation;flag": "Director;true" is
                        // listed and "Director;false" is skipped. A flag that is not a boolean
                        // string makes Convert.ToBoolean throw.
                        var arrCargo = c.Split(';');
                        var desigPerfilSec = arrCargo[0];
                        var mostrarPerfil = Convert.ToBoolean(arrCargo[1]);
                        if (mostrarPerfil)
                        {
                            cargos += desigPerfilSec + " | ";
                        }
                    }
                }

                // Every kept designation is followed by " | ", so "A | B | " trims to "A | B".
                // TrimEnd also strips any spaces or pipes that end the last designation itself.
                SetControlProperty("Cargos", cargos.TrimEnd(' ', '|'));
                SetControlProperty("Nome", p.Nome);
                SetControlProperty("Email", string.Format("<a href='mailto:{0}'>{0}</a>", p.Email));
                SetControlProperty("Telefone", Telefones);
                SetControlProperty("Categoria", p.Categoria);
                SetControlProperty("NomeEntidade", p.DisplayUnidade);
            }
        }

        private void BindDadosProfile()
        {
            if (!String.IsNullOrEmpty(NMecanografico))
            {
                // Rows whose Tipo is one of these codes are ignored, and the first remaining login
                // for the number is taken.
                string[] tiposExc = { "A", "PG", "ID", "AE", "E" };
                var login = (from p in new ProfileManagerEntities().VW_UserProfiles where p.NMecanografico == this.NMecanografico && !tiposExc.Contains(p.Tipo) select p.Login).FirstOrDefault();

                // If no login matched, login is null and is still passed on; perfilPrimario is then
                // dereferenced without a check.
                VW_UserPrimaryProfile perfilPrimario = new BLLUserProfiles().GetSPUserPrimaryProfile(login);
                var secPro = BLLUserProfiles.GetVisibleActiveSecProfiles(login);

                if (this.ShowFoto)
                {
                    if (perfilPrimario.CodigoPessoa != null)
                    {
                        // The current time is appended as a query value, so the URL differs on
                        // each bind.
                        SetControlProperty("Foto", "/Handlers/ImageHandler.ashx?tProfileType=2&tEmployeeNumber=" + perfilPrimario.CodigoPessoa + "&ImgWidth=80&ImgHeight=80&_=" + DateTime.Now.ToString());
                    }
                    else
                    {
                        SetControlProperty("Foto", "/Images/" + Configurations.DefaultPicture);
                    }
                }

                // Only this mode and unit mode set ShowFoto on the card; claims mode leaves the
                // image's visibility as it was.
                SetControlProperty("ShowFoto", this.ShowFoto);
                // The visible active secondary profiles are joined with the same " | " separator
                // that claims mode uses.
                SetControlProperty("Cargos", String.Join(" | ", secPro.ToArray()));
                SetControlProperty("Nome", perfilPrimario.Nome);
                SetControlProperty("Email", string.Format("<a href='mailto:{0}'>{0}</a>", perfilPrimario.Email));
                SetControlProperty("Telefone", perfilPrimario.Telefone1);
                SetControlProperty("Categoria", perfilPrimario.Categoria);
                SetControlProperty("NomeEntidade", perfilPrimario.DisplayUnidade);
            }
        }

        private void BindDadosUnidade()
        {
            if (!string.IsNullOrEmpty(CodUnidade))
            {
                VW_Unidades unidade = BLLUnidades.GetInfoUnidade(CodUnidade);

                // Unit mode hides the photo. Email and Categoria are not set here, so they keep
                // whatever values the card already holds.
                SetControlProperty("ShowFoto", false);
                SetControlProperty("Nome", unidade.NomeUnidade);
                // For a unit of type DEP, the Cargos line shows the parent unit's name, fetched by
                // a second lookup on CodigoUnidadeMae. Other types get the default picture URL
                // instead, which stays hidden.
                if (unidade.Tipo == "DEP")
                {
                    SetControlProperty("Cargos", BLLUnidades.GetInfoUnidade(unidade.CodigoUnidadeMae).NomeUnidade);
                }
                else
                {
                    SetControlProperty("Foto", "/Images/nopic.jpg");
                }
                // The unit's Sigla is shown in the phone label.
                SetControlProperty("Telefone", unidade.Sigla);
            }
        }
        #endregion
    }
}
