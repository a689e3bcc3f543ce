using Ralmeno.Common;

using Microsoft.SharePoint;
using Microsoft.Office.Server.Search.Query;
using Microsoft.Office.Server.Search.Administration.Query;
using Microsoft.Office.Server.Search.Administration;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The logger is static, so all instances share EvtaBex.DefaultLogger.
    /// </summary>
    public class AveSearchResult
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
    }
}
