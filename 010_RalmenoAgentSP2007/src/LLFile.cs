/*
 * Extends LLBase with its own private static logger, a path string, and the SPFile and SPFolder it
 * works with.
 */
#region using

using System.Data.SqlClient;

using Microsoft.SharePoint;

using Ralmeno.Common;
using Microsoft.SharePoint.Client;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LLFile : LLBase
    {
        private static EvtaBex mLog;

        private string mFileRealPath;

        private SPFile mFile;

        private SPFolder mFolder;
    }
}
