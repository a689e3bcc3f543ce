/*
 * Sender details held as a standalone object, separate from HAMessage's inherited fields.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class MessageSenderInfo
    {
        public string sessionID;
        public string identifier;
        public string senderHostFullName;
        public int senderPort;
    }
}
