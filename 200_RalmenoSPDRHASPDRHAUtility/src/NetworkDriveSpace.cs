/*
 * Network drive space helper class with a shared static logger.
 */
using Ralmeno.Common;
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class NetworkDriveSpace
    {
     
        private static EvtaBex mLog;
    }
}
