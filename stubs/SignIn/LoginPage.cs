// Stand-in for the institution's sign-in: a login page that authenticates the one user named in
// the appSettings (SignInUser, SignInPassword) and gives them the forms-authentication ticket, then
// sends them back to the page they came from (ReturnUrl).
using System;
using System.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SignIn
{
    public class LoginPage : Page
    {
        private readonly TextBox user = new TextBox { ID = "user" };
        private readonly TextBox password = new TextBox { ID = "password", TextMode = TextBoxMode.Password };
        private readonly Label message = new Label { ID = "message" };

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Button enter = new Button { ID = "enter", Text = "Entrar" };
            enter.Click += Enter_Click;

            HtmlForm form = new HtmlForm { ID = "form1" };
            form.Controls.Add(new LiteralControl("<h1>Autenticação</h1><p><label>Utilizador</label> "));
            form.Controls.Add(user);
            form.Controls.Add(new LiteralControl("</p><p><label>Palavra-passe</label> "));
            form.Controls.Add(password);
            form.Controls.Add(new LiteralControl("</p><p>"));
            form.Controls.Add(enter);
            form.Controls.Add(new LiteralControl("</p><p>"));
            form.Controls.Add(message);
            form.Controls.Add(new LiteralControl("</p>"));

            Controls.Add(new LiteralControl("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\" /><title>Autenticação</title></head>\n<body>\n"));
            Controls.Add(form);
            Controls.Add(new LiteralControl("\n</body>\n</html>\n"));
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            if (user.Text == ConfigurationManager.AppSettings["SignInUser"] && password.Text == ConfigurationManager.AppSettings["SignInPassword"])
                FormsAuthentication.RedirectFromLoginPage(user.Text, false);
            else
                message.Text = "Utilizador ou palavra-passe errados.";
        }
    }
}
