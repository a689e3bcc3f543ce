/*
 * Contract for handling one received remote message string and returning an integer result.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public interface IRemoteMessageProcessor
    {
        int ProcessMessage(string message);
    }
}
