// Stand-in for the document-management server's check of the pass-phrase that a removal carries:
// it must equal the setting GestaoDocumental.PassPhrase (appSettings).
using System;
using System.Configuration;

namespace JalvoVan.ZalreVanIntegration.Security
{
    internal static class FrasePasse
    {
        internal static void Verifica(string frasePasse)
        {
            string definida = ConfigurationManager.AppSettings["GestaoDocumental.PassPhrase"];
            if (string.IsNullOrEmpty(definida))
                throw new InvalidOperationException("A definição GestaoDocumental.PassPhrase não existe na configuração.");
            if (frasePasse != definida)
                throw new UnauthorizedAccessException("A frase-passe da remoção não é válida.");
        }
    }
}
