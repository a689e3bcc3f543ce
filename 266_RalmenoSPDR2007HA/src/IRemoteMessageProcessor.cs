/*
 * Declares a message-handling contract that returns an int, and a request-type enum with the fixed
 * codes 84 and 220.
 */
namespace Ralmeno.SPDR2007HA
{
    public enum JobResultRequestType
    {
        RuleBuider=84,
        Failover=220
    }
    public interface IRemoteMessageProcessor
    {
        int ProcessMessage(string message);
    }
}
