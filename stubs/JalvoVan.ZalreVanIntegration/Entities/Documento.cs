// Stand-in for the document-management client's document: a file kept in a record. GUID is the
// document's id, filled in by the store when the document is archived or read; MimeType is given
// by the store from the file name.
namespace JalvoVan.ZalreVanIntegration.Entities
{
    public class Documento
    {
        public string GUID { get; set; }
        public string NomeDocumento { get; set; }
        public string TipoDocumento { get; set; }
        public string MimeType { get; set; }
        public byte[] Conteudo { get; set; }
    }
}
