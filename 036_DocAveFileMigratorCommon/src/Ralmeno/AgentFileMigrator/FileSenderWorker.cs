/*
 * Holds one file-sending worker's destination host and port, plan and job IDs, file path and
 * configuration file names. The class is internal, and AGENTTYPE is static, so every instance
 * shares it.
 */
using System.Resources;
using System.Data.SqlClient;
using System.Collections;
using Ralmeno.Common;
using DocAveFileMigratorCommon;

namespace Ralmeno.AgentFileMigrator
{
    class FileSenderWorker
    {
        #region Fields

        public static int AGENTTYPE;
        private EvtaBex mLog;

        private string destHost;
        private int destPort;
        private string planId;
        private string jobId;
        private string filePath;
        private ArrayList configFileNames;
        private string baseFileName;
        private string agentType;
        #endregion
    }
}
