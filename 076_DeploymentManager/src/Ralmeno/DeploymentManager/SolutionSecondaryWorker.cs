/*
 * Holds a worker's state: a shared static logger and LCID list, plus per-instance config, URLs and
 * summary writer.
 */
using System.Collections.Generic;
using System.IO;
using Ralmeno.Replicator;
using Ralmeno.Common;
using Ralmeno.Common.Administration;
using Ralmeno.Common.Logging;
using Ralmeno.DataTransfer.Settings;
using Ralmeno.DataTransfer;
using Ralmeno.Common.Name;
using Ralmeno.Common.Utility;
using Ralmeno.FEWReplicator;


namespace Ralmeno.DeploymentManager
{
    //å·¥ä½œçº¿ç¨‹
    internal class SolutionSecondaryWorker
    {
        #region  é™æ€å˜é‡
        public static EvtaBex mLog;
        /// <summary>
        /// Static, so every worker instance adds to and reads the same list.
        /// </summary>
        public static List<uint> deploylcids = new List<uint>();
        #endregion
        #region æˆå‘˜å˜é‡
        /// <summary>
        /// Each worker holds its own config reference.
        /// </summary>
        private SolutionSecondaryConfig mConfig;
        private string mUrls;
        private StreamWriter fileHeaderSummary;
        #endregion
    }
}
