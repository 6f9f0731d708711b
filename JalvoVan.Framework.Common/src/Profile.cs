using System.Collections.Generic;

namespace JalvoVan.Framework.Common
{
    /// <summary>
    /// A user's directory profile as read from the claims of the SharePoint context.
    /// </summary>
    public class Profile
    {
        public Profile()
        {
            PerfisSecundarios = new List<string>();
            PerfilSecundarioDesignacao = new List<string>();
        }

        public string Login { get; set; }
        public string PerfilPrimario { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string Telefone1 { get; set; }
        public string Telefone2 { get; set; }
        public string Categoria { get; set; }
        public string DisplayUnidade { get; set; }

        /// <summary>Codes of the secondary profiles.</summary>
        public List<string> PerfisSecundarios { get; set; }

        /// <summary>One "designação;mostra" entry per secondary profile, mostra being True or False.</summary>
        public List<string> PerfilSecundarioDesignacao { get; set; }
    }
}
