/*
 * Holds fields for a pause/resume request: agent type, request type, inner XML, target host and
 * port.
 */
namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    internal class PauseResumeRequestProcessor
    {
        public string mAgentType;

        public string mType;

        public string mInnerXml;

        public string mHostName;

        public int mPort;

        private string mMessage;
    }
}
