/*
 * String names of remote messages; each constant's value equals its own identifier.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public class MessageName
    {
        public const string BringOnlineOnStandby = "BringOnlineOnStandby";
        public const string GetSPInfo = "GetSPInfo";
        public const string BackupIndex = "BackupIndex";
    }
}
