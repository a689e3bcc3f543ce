using System.Security.AccessControl;
using System.Security.Principal;

using Ralmeno.DataTransfer;

using Ralmeno.Common;

using Ralmeno.Replicator.DBManager;
using Ralmeno.Replicator.SPWrapper;
using Ralmeno.Replicator.SPWrapper2007;

using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Only a static logger is held here. Instances have no state.
    /// </summary>
    public class CacheProcess
    {
        private static EvtaBex mLog;
    }
}
