/*
 * AllResults is explicitly 0, and the rest follow in order, so DocumentsAndListItem is 6.
 */
namespace Ralmeno.AgentSP2010
{
    public enum SearchResultType
    {
        AllResults=0,
        Documents,
        WordDocuments,
        ExcelDocuments,
        Presentations,
        ListItem,
        DocumentsAndListItem
    }
}
