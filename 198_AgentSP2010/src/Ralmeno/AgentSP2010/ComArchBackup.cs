/*
 * Holds the state for one archive backup: a file sender, a backup stream, a content reader, a
 * report, an object buffer, an indexer, a SQL connection, XML elements, and the SharePoint site,
 * web and list wrappers. Report and Indexer are set-only, so callers inject them and the class
 * keeps them in private fields.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Xml;
using Ralmeno.Common;
using Ralmeno.Common.SQL;
using Ralmeno.FileTransfer;
using Ralmeno.VersionControl.Action;
using Ralmeno.Wrapper.Backup;
using Ralmeno.Wrapper.Common;
using Ralmeno.Wrapper.SharePoint;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Wrapper.Compliance;

namespace Ralmeno.AgentSP2010
{
    internal class ComArchBackup
    {
        #region Members
        
        /// <summary>
        /// This auto-property has its own backing storage and is separate from the mFilSender
        /// field.
        /// </summary>
        public IFileSender FileSender
        {            
            get;
            set;
        }

        /// <summary>
        /// The log and the header flag below are static, so every ComArchBackup instance shares
        /// them.
        /// </summary>
        private static EvtaBex mLog;        
        private IFileSender mFilSender;
        private IAveBackupStream mStream;
        private ContentReader reader;
        private ComArchBackupReport mReport;
        private BackupObjectBuffer mObjectBuffer;
        private BackupIndexerUtility mIndexer;
        private AveSqlConnection sqlConnection;
        private XmlElement extralInfo;
        private XmlElement fileHeader;
        private XmlElement mAttrXml;
        private static bool mBackupFileHeader;
        private AveSPSite tSite;
        private AveSPWeb tWeb;
        private AveSPList tList;
        #endregion

        #region Execute Methods
        public ComArchBackupReport Report
        {
            set
            {
                mReport = value;
            }
        }

        public BackupIndexerUtility Indexer
        {
            set
            {
                mIndexer = value;
            }
        }
  
        #endregion Backup
    }
}
