/*
 * Outcome of bringing a database online on the standby side, including when it is already online.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum BringOnlineResultOnStandby
    {
        Succeed = 0,
        Failed = 1,
        AlreadyOnLine = 2
    }
}
