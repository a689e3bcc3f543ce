/*
 * Declares FileMigtationType, whose only member office is 1, and FileSenderWorker.
 * FileSenderWorker has no access modifier, so it is internal to this assembly. It holds a
 * destination host and port, plan and job IDs, file names and an agent type string.
 */
using System.Collections;

using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentFileMigrator
{
    public enum FileMigtationType
    {
        office = 1
    }

    class FileSenderWorker
    {
        public static int AGENTTYPE;
        private Ralmeno.Common.EvtaBex mLog;
        private string destHost;
        private int destPort;
        private string planId;
        private string jobId;

        private string filePath;

        private ArrayList configFileNames;

        private string baseFileName;

        private string agentType;
    }
}
