/*
 * Implements IFileSender over two possible targets, a FileSender toward media or a CMDataSender
 * toward another agent, with mType beside the constants 0 and 1, plus destination host, port and
 * migration strings.
 */
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Ralmeno.DataTransfer;

namespace Ralmeno.AgentSP2003
{
    public class FileSenderWrapper : IFileSender
    {
        private const int AGENT_TO_MEDIA = 0;
        private const int AGENT_TO_AGENT = 1;

        private FileSender mToMediaFileSender = null;

        private CMDataSender mToAgentFileSender = null;

        private int mType;

        private EvtaBex mLog;

       private string migRequest=null;
        private string migConfig=null;
        private string mDstHost=null;
        private int mDstPort=0;
    }
}
