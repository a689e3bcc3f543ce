/*
 * Holds one deployment job's settings: its id, work, temp and job directories, solution and
 * control directories, a session id, and agent and plan info strings.
 */
using System;
using System.Runtime.CompilerServices;


using Ralmeno.Replicator;
using Ralmeno.Common;
using Ralmeno.Common.Administration;

using Ralmeno.DataTransfer.Settings;
using Ralmeno.FEWReplicator;


// åœ¨æ­¤å¤„è®¾ç½®æ‰€æœ‰ç­¾å? ************************************************/////


namespace Ralmeno.DeploymentManager
{
    internal class SolutionSecondaryConfig
    {
        #region é™æ€å˜é‡
        /// <summary>
        /// Static, so one logger instance is shared by all configs.
        /// </summary>
        static EvtaBex mLog;
        #endregion

        #region  æˆå‘˜å˜é‡
        private string mJobId;
        private string mWorkDir;
        private string mTempDir;
        private string mJobDir;

        /// <summary>
        /// Public fields start as empty strings rather than null.
        /// </summary>
        public string SolutionFilesDir = "";
        public String ControlDir = "";

        public string sessionId = "";
        public string PrimaryAgentInfo = String.Empty;
        public String SecondaryAgentInfo = String.Empty;
        public String PlanInfo = String.Empty;
        #endregion

        #region æˆå‘˜æ–¹æ³•

        /// <summary>
        /// Getter-only properties: other code can read these values but cannot assign them through
        /// the properties.
        /// </summary>
        public string JobId { [MethodImpl(MethodImplOptions.NoInlining)] get { return mJobId; } }
        public string WorkDir { [MethodImpl(MethodImplOptions.NoInlining)] get { return mWorkDir; } }
        public string JobDir { [MethodImpl(MethodImplOptions.NoInlining)] get { return mJobDir; } }
        public string TempDir { [MethodImpl(MethodImplOptions.NoInlining)] get { return mTempDir; } }

        #endregion
    }
}
