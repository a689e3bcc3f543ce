/*
 * Names the two report kinds, dump and load.
 */
using Ralmeno.Common;
using System.Data.SqlClient;
using Ralmeno.AgentSP2007;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using Ralmeno.GlobalFunction;

namespace Ralmeno.Replicator
{
    public enum ReportType
    {
        /// <summary>
        /// DUMP is first, so it is the enum's default value.
        /// </summary>
        DUMP,LOAD
    }
}
