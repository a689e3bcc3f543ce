/*
 * Implements IFileSender and holds two senders, one toward media and one toward an agent, along
 * with a log, the backup config, migration request and config strings, and a destination host and
 * port.
 */
using System;

using Ralmeno.FileTransfer;
using Ralmeno.DataTransfer;

namespace Ralmeno.AgentSP2007
{
    public class FileSenderWrapper : IFileSender
    {
        private FileSender mToMediaFileSender;
        private CMDataSender mToAgentFileSender;
        private Common.EvtaBex mLog;
        private BackupConfig mConfig;

        private string mMigRequest;
        private string mMigConfig;

        private String mDstHost;
        private int mDstPort;
    }
}
