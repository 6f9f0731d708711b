using System;
using System.Runtime.InteropServices;
using System.Web;
using System.Security.Principal;
using System.Security.Permissions;


namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Switches the current thread to the identity of a domain account for the lifetime of the
    /// object; dispose it to undo the switch.
    /// </summary>
    public class Impersonation : IDisposable
    {
        // obtains user token
        [DllImport("advapi32.dll")]
        public static extern int LogonUserA(String lpszUserName,
            String lpszDomain,
            String lpszPassword,
            int dwLogonType,
            int dwLogonProvider,
            ref IntPtr phToken);

        // closes open handes returned by LogonUserA
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int CloseHandle(IntPtr handle);

        // creates duplicate token handle
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int  
            DuplicateToken(IntPtr hToken,
            int impersonationLevel,
            ref IntPtr hNewToken);

        // reverts to process owner
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool RevertToSelf();

        public const int LOGON32_LOGON_INTERACTIVE = 2;
        public const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// NEW_CREDENTIALS (9) with the WINNT50 provider (3) keeps the local identity and uses the
        /// given credentials only for outbound network access, such as file shares.
        /// </summary>
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        WindowsImpersonationContext _wc;
        WindowsImpersonationContext _original;

       /// <summary>
       /// CONSTRUIR OBJETO PARA FAZER IMPERSONATE COM A IDENTIDADE DE UM UTILIZADOR DO DOMINIO
       /// 
       /// IMPORTANTE: É NECESSÁRIO CONFIGURAR O IIS PARA DESLIGAR AUTENTICACAO ANONOMA OU RECORRER A CREDENCIAIS
       /// DE ADMINISTRACAO PARA COLOCAR APLICACAO A CORRER COM ESSA IDENTIDADE. ISTO ASSUMINDO QUE NGINGUM
       /// AUTENTICA NA APLICACAO EM QUESTAO. QUANDO ESSA AUTENTICACAO EXISTE PODERA IGUALMENTE FAZER 
       /// IMPERSONATION DESDE QUE NO WEB CONFIG SE COLOQUE <impersonate="true"/>. NESSE CASO NAO E NECESSARIO
       /// CHAMAR DE FORMA EXPLICITA ESTE MODULO PQ O IMPERSONATION VAI SER FEITO AUTOMATICAMENTE DE FORMA
       /// IMPLICITA PELO SISTEMA.
       /// </summary>
       /// <param name="domain"></param>
       /// <param name="userName"></param>
       /// <param name="password"></param>
        public Impersonation(string domain, string userName, string password)
        {
            // With an empty password nothing is impersonated, and the object is a no-op whose
            // dispose does nothing.
            if (!string.IsNullOrEmpty(password))
            {
                // Keeps a context for the current identity first so that _wc is never null;
                // ImpersonateValidUser replaces it on success.
                _wc = WindowsIdentity.GetCurrent().Impersonate();
                this.ImpersonateValidUser(domain, userName, password);
            }
        }

        // private class members
        private bool _disposed = false;

        // use this function to dermine that all unmanaged data are freed completly when
        // GC runs on the class.
        ~Impersonation()
        {
            Dispose(false);
        }

        // use this function to dispose all unmanaged class data
        private void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                // if disposing equals true, dispose all managed 
                // and unmanaged resources
                if (disposing)
                {
                    // dispose unmanaged managed resources

                }
                // Release unmanaged resources

                UndoImpersonation();
            }
            // Set after undoing, so a second Dispose or the finalizer does not undo again.
            _disposed = true;
        }

        // use this method to impersonate a user
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        public bool ImpersonateValidUser(string domain, string userName, string password)
        {
            WindowsIdentity tempWindowsIdentity;
            IntPtr token = System.IntPtr.Zero;
            IntPtr tokenDuplicate = System.IntPtr.Zero;

            // Drops any impersonation already on the thread so the logon runs as the process
            // identity.
            WindowsImpersonationContext previous = WindowsIdentity.Impersonate(IntPtr.Zero);
            if (RevertToSelf())
            {
                if (LogonUserA(userName, domain, password,
            LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50,
                   ref token) != 0)
                {
                    // Value 2 is passed as the impersonation level, not as a logon type; the
                    // duplicate token is what WindowsIdentity wraps.
                    if (DuplicateToken(token, LOGON32_LOGON_INTERACTIVE, ref tokenDuplicate) != 0)
                    {
                        tempWindowsIdentity = new WindowsIdentity(tokenDuplicate);
                        _wc = tempWindowsIdentity.Impersonate();
                        if (_wc != null)
                        {
                            _original = previous;
                            // Both raw handles are closed once WindowsIdentity holds the token.
                            CloseHandle(token);
                            CloseHandle(tokenDuplicate);
                            return true;
                        }
                    }
                }
            }
            // Failure path: closes only the handles that were obtained and returns false.
            if (token != System.IntPtr.Zero)
                CloseHandle(token);
            if (tokenDuplicate != System.IntPtr.Zero)
                CloseHandle(tokenDuplicate);
            return false;
        }

        public void UndoImpersonation()
        {
            if (_wc != null)
                _wc.Undo();
            if (_original != null)
                _original.Undo();
        }

        // use this function to dispose the managed and unmanaged resources
        // for the class.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
