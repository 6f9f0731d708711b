/*
 * Holds a user's login, name, Nummer, email and type as plain strings. Each property reads and
 * writes its own private field directly.
 */
namespace JalvoVan.Framework.DataAccess
{
    public class UserInfo
    {
        private string login;
        private string nome;
        private string nMecanografico;
        private string email;
        private string tipo;
        
        /// <summary>
        /// Setters store values as given, null or empty included, with no validation or trimming.
        /// </summary>
        public string Login
        {
            get { 
                return login; 
            }
            set
            {
                login = value;
            }
        }

        public string Nome
        {
            get
            {
                return nome;
            }
            set
            {
                nome = value;
            }
        }
        /// <summary>
        /// Data Member for Nummer.
        /// </summary>
        public string NMecanografico
        {
            get
            {
                return nMecanografico;
            }
            set
            {
                nMecanografico = value;
            }
        }

        /// <summary>
        /// Data Member for Email.
        /// </summary>
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = value;
            }
        }

        public string Tipo
        {
            get
            {
                return tipo;
            }
            set
            {
                tipo = value;
            }
        }


    }
}
