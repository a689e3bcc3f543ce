/*
 * UrlAndGuidRelations keeps a SharePointObjectNode tree root, a map from GUID to connection
 * string, and three command strings for getting all webs, webs of a given site ID, or webs
 * excluding a given site ID.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;


using Ralmeno.Common;

namespace Ralmeno.Replicator
{   
    public class UrlAndGuidRelations
    {

        private static EvtaBex mLog;

        private SharePointObjectNode mRelationRoot;
     
        private Dictionary<Guid, string> mConnectionStrs;

        private String GetAllWebsCmd;
        private String GetAllWebsWithSpecifiedSiteIDCmd;
        private String GetAllWebsWithExcludeSpecifiedSiteIDCmd;
    }
}
