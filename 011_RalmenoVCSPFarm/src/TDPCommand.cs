/*
 * Declares TDP command kinds and backup options, and the state of a sealed TDPCommand: a process
 * output cache and builder, a per-instance Guid, a temp file, and lists of backup objects and
 * their ids.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Ralmeno.Common;
using MetaData;

namespace Ralmeno.VCSPFarm
{
    public enum TDPCommandType
    {
        QueryTsm = 0,
        QueryFullBackup = 1,
        /// <summary>
        /// Restore starts at 101, apart from the query kinds at 0 and 1.
        /// </summary>
        RestoreFullBackup = 101
    }

    public enum TdpBackupOption
    {
        Full = 0
    }

    public sealed class TDPCommand
    {
        public List<string> mProcessResultCache = new List<string>();
        public StringBuilder outputBuilder = null;

        /// <summary>
        /// Guid.NewGuid runs for each instance, so every command gets its own id.
        /// </summary>
        private Guid id = Guid.NewGuid();

        private static EvtaBex mLog = EvtaBex.Instance;

        /// <summary>
        /// -1 means no position found yet, the same value IndexOf returns on no match.
        /// </summary>
        private int indexOfDotSpace = -1;

        private string tempFile = null;

        private List<TDPBackupObject> allBackups = new List<TDPBackupObject>();

        private List<string> allBackupObjectIds = new List<string>();
    }
}
