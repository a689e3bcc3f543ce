/*
 * Holds configuration: server and agent host and port, an elevated-privileges flag, directory
 * paths, and job and plan IDs. A static instance of the class itself is built at type
 * initialization. ServerHost, ServerPort, AgentHost and AgentPort read that shared instance, so
 * every GlobalConfig reports the same four values. The elevated flag, the directories and the IDs
 * belong to each instance.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.XPath;

using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class GlobalConfig
    {
        /// <summary>
        /// Static initializers run in textual order, so this field is set before the shared
        /// instance below is constructed.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(DSConst.PRODUCT_PN, LogFileHelper.LOG_CATEGORY_VDL, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType + "");

        private static GlobalConfig mGlobalConfig = new GlobalConfig();

        private string mServerHost;
        private int mServerPort;
        private string mAgentHost;
        private int mAgentPort;
        private bool mRunWithElevatedPrivileges;

        public string RootDir;
        public string BinDir;
        public string LanguageDir;
        public string TempDir;
        public string ConnectorDir;
        public string ConnectorGlobalInfoDir;
        public string ConnectorWebappCfgDir;
        public string ConnectorWorkDir;
        public string ConnectorDefaultDir;
        public string ConnectorThumbnailTempDir;

        public string mJobId;
        public string mPlanId;

        /// <summary>
        /// Builds a new AgentAddress from the shared agent host and port on each read, so changing
        /// the result does not alter the configuration.
        /// </summary>
        public AgentAddress LocalAgentAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                AgentAddress aa = new AgentAddress();
                aa.Host = AgentHost;
                aa.Port = AgentPort;

                return aa;
            }
        }
        public string ServerHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GlobalConfig.mGlobalConfig.mServerHost; }
        }
        public int ServerPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GlobalConfig.mGlobalConfig.mServerPort; }
        }
        public string AgentHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GlobalConfig.mGlobalConfig.mAgentHost; }
        }
        public int AgentPort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GlobalConfig.mGlobalConfig.mAgentPort; }
        }
        /// <summary>
        /// Reads this instance's own field, not the shared instance, unlike the host and port
        /// getters.
        /// </summary>
        public bool RunWithElevatedPrivileges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRunWithElevatedPrivileges; }
        }
    }
}
