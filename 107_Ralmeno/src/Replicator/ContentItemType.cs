/*
 * Enumerates content kinds by numeric code, grouped in hundreds from site (100) to web part (800).
 */
using System.Xml.Serialization;

namespace Ralmeno.Replicator
{
    public enum ContentItemType
    {
        Agent = 0,
        WebApplication = 2,

        Site = 100,

        Web = 200,

        GenericList = 300,
        DocumentLibrary = 301,
        Survey = 304,

        Folder = 400,

        Document = 500,
        ListItem = 510,

        DocVersion = 600,
        ItemVersion = 610,

        Attachment = 700,

        Webpart = 800,
        /// <summary>
        /// None takes the value 801 and later members count up implicitly, so reordering them
        /// changes their values.
        /// </summary>
        None,

        // The kinds of the dump reader's content lines (022's ContentReader).
        SP,
        List,
        ListFolder,
        ListItemFolder,
        ListItemFolderOrItem
    }
}
