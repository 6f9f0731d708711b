// Stand-in for the DRH reports WCF service: hosts Vencimentos over BasicHttpBinding at the address in
// the settings (127.0.0.1:8091), asking for HTTP Basic username credentials checked against the settings.
using System;
using System.Configuration;
using System.IdentityModel.Selectors;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Threading;

namespace Reporting.PDF
{
    public class SettingsUserValidator : UserNamePasswordValidator
    {
        public override void Validate(string userName, string password)
        {
            if (userName != ConfigurationManager.AppSettings["UserName"] || password != ConfigurationManager.AppSettings["Password"])
                throw new SecurityAccessDeniedException("Unknown user name or bad password.");
        }
    }

    public static class Program
    {
        public static void Main()
        {
            string address = ConfigurationManager.AppSettings["Address"];
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

            var credentials = new ServiceCredentials();
            credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
            credentials.UserNameAuthentication.CustomUserNamePasswordValidator = new SettingsUserValidator();

            var host = new ServiceHost(typeof(Vencimentos));
            host.Description.Behaviors.Add(credentials);
            host.AddServiceEndpoint(typeof(IVencimentos), binding, address);
            host.Open();
            Console.WriteLine("Serving IVencimentos on " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
