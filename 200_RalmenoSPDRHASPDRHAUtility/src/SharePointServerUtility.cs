/*
 * Server helper class that shares one static EvtaBex logger across instances.
 */
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class SharePointServerUtility
    {
        private static EvtaBex mLog;

    }
}
