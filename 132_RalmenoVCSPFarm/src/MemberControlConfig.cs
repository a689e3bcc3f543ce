/*
 * Holds one job's settings as public strings: job identifier, working, job and temp directories,
 * agent and media server info, request source and media connection strings, plus a static logger.
 */
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    class MemberControlConfig
    {
        private static EvtaBex mLog = new EvtaBex();

        public string JobId;
        public string WorkingDir;
        public string JobDir;
        public string TempDir;
        public string ControlAgentInfo;
        public string MediaServerInfo;
        public string MemberAgentInfo;
        public string ExtraInfo;
        public string JobInfo;
        public string RequestFrom;
        public string DBItemsInfo;
        public string FirstMediaConnString;
        public string OtherMediaConnString;
    }
}
