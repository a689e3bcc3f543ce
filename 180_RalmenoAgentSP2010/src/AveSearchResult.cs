/*
 * Holds a static logger and a static string-to-string map named for real site URLs.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Office.Server.Search.Query;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.SharePoint.Search.Administration;
using Microsoft.SharePoint.Search.Extended.Administration;
using Microsoft.Office.Server.Search.Administration.Topology;
using Microsoft.SharePoint.WebPartPages;

using Ralmeno.Common;
using Ralmeno.Config;
using Ralmeno.Module;
using Microsoft.SharePoint.AveUtility;

namespace Ralmeno.AgentSP2010
{
    public class AveSearchResult
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Static, so every instance and every thread share the same entries for the life of the
        /// process.
        /// </summary>
        private static Dictionary<string, string> mSiteRealURL;
    }
}
