/*
 * Downloads the error page from the running portal as UTF-8 and checks that the error master wraps
 * it: the body class, the master's form ID and the error message.
 */
using System.Net;
using Xunit;

namespace JalvoVan.Tests
{
    public class PortalErrorPageTests
    {
        [Fact]
        public void ErrorPageIsServedInsideThePortalErrorMaster()
        {
            using (var web = new WebClient())
            {
                web.Encoding = System.Text.Encoding.UTF8;
                string html = web.DownloadString("http://127.0.0.1:8080/Erro.aspx");
                Assert.Contains("<body class=\"portal-error\">", html);
                Assert.Contains("id=\"ctl00_form1\"", html);
                Assert.Contains("Ocorreu um erro", html);
            }
        }
    }
}
