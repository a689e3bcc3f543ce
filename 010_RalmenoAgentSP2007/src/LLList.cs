/*
 * Extends LLBase, adding only a private static logger of its own; every other field it has comes
 * from LLBase.
 */
#region using

using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Taxonomy;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration.Claims;
using Microsoft.SharePoint.Utilities.Claims;
using Microsoft.SharePoint.WebControls;
using Ralmeno.Common;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLList : LLBase
    {
        private static EvtaBex mLog;
    }
}
