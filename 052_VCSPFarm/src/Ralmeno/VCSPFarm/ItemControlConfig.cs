/*
 * Carries one job's settings as public mutable fields that any holder may read or overwrite; most
 * are strings set to string.Empty, while AgentChecker and DBItemsInfo start as null.
 */
using Ralmeno.Common;
using Ralmeno.Foundation.Common;
using Ralmeno.Foundation.Common.Action;
using Ralmeno.VCSPFarm.ConfigurationObject;
using Ralmeno.VCSPFarm.ConstantDefinition;
using Ralmeno.VCSPFarm.AgentLib;
using Ralmeno.MessageReceiver;
using Ralmeno.VCSPFarm.Message;
using Ralmeno.VCSPFarm.Symbol;

namespace Ralmeno.VCSPFarm
{
    class ItemControlConfig
    {
        private EvtaBex mLog;
        public string JobId = string.Empty;
        public string WorkingDir = string.Empty;
        public string TempDir = string.Empty;
        public string JobDir = string.Empty;
        public string ControlAgentInfo = string.Empty;
        public string MediaServerInfo = string.Empty;
        public string MemberAgentInfo = string.Empty;
        public string JobInfo = string.Empty;
		public NativeJobInfo JobInfoObject;
		
        public string ItemRestoreInfo = string.Empty;
        public string RestorePlanInfo = string.Empty;

        public AgentInstallChecker AgentChecker = null;

        /// <summary>
        /// Unlike the other strings here, this one starts as null, so a caller that tests only for
        /// an empty string will not catch the unset case.
        /// </summary>
        public string DBItemsInfo = null;
    }
}
