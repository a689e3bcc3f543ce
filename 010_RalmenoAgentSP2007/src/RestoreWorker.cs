/*
 * Keeps a private RestoreConfig reference as its only field, the same type LLBase, LLWeb and
 * ParseMOSSTree hold.
 */
#region Using Area
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Administration;

using Ralmeno.AgentSP2007;
using Ralmeno.Common;
using Ralmeno.ConstructNavigator;
using Timer = System.Windows.Forms.Timer;
#endregion

namespace Ralmeno.AgentSP2007
{   
	internal class RestoreWorker
	{

        private RestoreConfig mConfig;
    }
}
