<%@ WebHandler Language="C#" Class="ImageHandler" %>
using System.Drawing;
using System.Linq;
using System.Web;
using JalvoVan.Framework.Common;
using JalvoVan.Framework.ProfileManager;

// A person's photo from the profile manager, found by the person's code (tEmployeeNumber, as
// DadosGeraisWrapper sends it), as a JPEG of ImgWidth x ImgHeight pixels when they are given;
// the default picture (Configurations.DefaultPicture) when the person has none.
public class ImageHandler : IHttpHandler
{
    public void ProcessRequest(HttpContext context)
    {
        string codigoPessoa = context.Request.QueryString["tEmployeeNumber"];
        string login;
        using (ProfileManagerEntities data = new ProfileManagerEntities())
            login = data.VW_UserPrimaryProfile.Where(p => p.CodigoPessoa == codigoPessoa).Select(p => p.Login).FirstOrDefault();

        Image foto = login == null ? null : new BLLUserPhoto().GetUserPhotoImageByLogin(login);
        if (foto == null)
        {
            context.Response.Redirect("~/Images/" + Configurations.DefaultPicture, false);
            return;
        }

        string largura = context.Request.QueryString["ImgWidth"], altura = context.Request.QueryString["ImgHeight"];
        using (foto)
        using (Bitmap imagem = new Bitmap(foto, largura == null ? foto.Width : int.Parse(largura), altura == null ? foto.Height : int.Parse(altura)))
        {
            context.Response.ContentType = "image/jpeg";
            context.Response.BinaryWrite(ImageUtils.imageToByteArrayJpeg(imagem));
        }
    }

    public bool IsReusable
    {
        get { return true; }
    }
}
