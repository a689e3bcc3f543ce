/*
 * Request type codes for job results: rule builder is 84 and failover is 220.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum JobResultRequestType
    {
        RuleBuider = 84,
        Failover = 220
    }
}
