using System;
using System.Collections;
using Ralmeno.AgentFileMigrator;
using Ralmeno.Common;
using FileMigratorCommon;

namespace Ralmeno.AgentFileMigrator
{
    /// <summary>
    /// One node of a Stellent tree. Strings start empty rather than null.
    /// </summary>
    public class StellentWrkContent
    {
        /// <summary>
        /// Defaults to '1'.
        /// </summary>
        public char selectState = '1';
        public string name = String.Empty;
        public string security = String.Empty;
        public int level = 0;
        public string sourcePath = string.Empty;
        public string destPath = string.Empty;
        public string stellentContent = string.Empty;      //Stellent 文档srcfile值作为wrk显示
        public bool selectAllFiles = false;
    }

    [AveVersion("$Revision: 109900 $")]
    public class StellentModeSoureTree : SouceTree
    {
        #region Constant
        /// <summary>
        /// File names that are expected in a Stellent export folder.
        /// </summary>
        public const string ARCHIVEHDA = "archive.hda";
        public const string EXPORTSHDA = "exports.hda";
        #endregion

        // Case5 move file path
        public string case5DestUrl = string.Empty;
        public string case3FolderPath = string.Empty;

        public Hashtable containFiles = new Hashtable();  // 存储archive.hda, exports.hda

        public StellentWrkContent currentNode;

        /// <summary>
        /// Both tables are keyed by the same guid, so one document's version and metadata can be
        /// matched.
        /// </summary>
        public Hashtable metaVersion = new Hashtable();  // key: guid value: version
        public Hashtable metaInfo = new Hashtable();    // key: guid value: mata list

    }
}
