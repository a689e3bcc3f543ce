/*
 * Keeps a private static logger and a RestoreConfig reference, drawing on the ConstructNavigator
 * namespace as well as SharePoint's.
 */
#region

using System.Windows.Forms;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using Ralmeno.ConstructNavigator;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class ParseMOSSTree
    {
        private static EvtaBex mLog;

        private RestoreConfig mConfig;
    }
}
