/*
 * Keeps a static logger and a static current config path, so there is one path value per process,
 * shared by all callers.
 */
using System.Security.Cryptography;
using System.Web;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    class FBAConfigCopy
    {
        private static EvtaBex mLog;

        private static string mCurrentConfigPath;
    }
}
