/*
 * Keeps a private static logger and a RestoreConfig reference; unlike the LL item types it does
 * not derive from LLBase.
 */
#region

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;

using System.Data.Odbc;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLWeb
    {
        private static EvtaBex mLog;

        private RestoreConfig mConfig;
    }
}
