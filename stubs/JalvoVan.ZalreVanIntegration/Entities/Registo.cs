// Stand-in for the document-management client's record, as returned (one per record) when
// records are committed; the callers read none of its members.
namespace JalvoVan.ZalreVanIntegration.Entities
{
    public class Registo
    {
    }
}
