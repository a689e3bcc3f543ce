/*
 * Request class for log shipping from PR that shares one static logger.
 */
using System.Net.Sockets;
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class LogShippingFromPRRequest
    {
        static private EvtaBex mLog;
    }
}
