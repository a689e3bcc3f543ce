/*
 * Discoverer derived from FormalDiscoverBase, with a private nested ListInfo record for a list's
 * title, hidden flag, owner name, template and two special-list flags.
 */
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 108644 $")]
    public class FormalDiscover : FormalDiscoverBase
    {
        class ListInfo
        {
            public string Title;
            public bool Hidden;
            public string OwnerName;
            public bool IsUserInformationList;
            public bool IsMettingSeriesList; 
            public string Template;
        }
    }
}
