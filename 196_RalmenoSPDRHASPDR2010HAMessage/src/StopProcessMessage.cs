/*
 * Holds only a job id and is not an HAMessage.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class StopProcessMessage
    {
        public string mJobId;
    }
}
