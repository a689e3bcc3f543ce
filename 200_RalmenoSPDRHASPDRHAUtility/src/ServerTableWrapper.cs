/*
 * Server table wrapper class with a shared static logger.
 */
using System.Data.SqlClient;

using Microsoft.Win32;

using Ralmeno.Common;
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class ServerTableWrapper
    {
        private static EvtaBex mLog;

    }

}
