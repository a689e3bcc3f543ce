/*
 * Extends LLBase with its own private static logger and an SPList field.
 */
#region Using

using System.Data.SqlClient;

using Microsoft.SharePoint;

using Ralmeno.Common;
#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLFolder : LLBase
    {
        private static EvtaBex mLog;

        private SPList mList;
    }
}
