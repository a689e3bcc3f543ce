/*
 * Holds the state used to drive the convert, compare and backup workers: a database file path, a
 * config, a password, a running total size, parameters, a location list, a backup method and one
 * XmlElement for each area: WFE, IIS, hive, GAC, custom feature, site definition and file system.
 */
using System.Collections.Generic;
using System.Xml;
using CommonUtility.Log;
using Ralmeno.Common;
using Ralmeno.Sms;


namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// WFEWorker
    /// Class to control all workers.
    /// </summary>
    public class WFEWorker
    {
        string mWFEDatabaseFilePath;
        FEWBackupConfig mConfig;
        string mPassword;
        public long totalSize = 0;
        protected WFEConvert convertWorker = null;
        protected WFECompare compareWorker = null;
        protected WFEBackup backupWorker = null;
        protected Dictionary<string, object> paras = null;
        public List<string> locationColl = new List<string>();

        /// <summary>
        /// fileHeader, mWorkingDir and mBackupLevel are static, so every WFEWorker instance sees
        /// the same values.
        /// </summary>
        public static string fileHeader;

        public BackupMethodType mBackupMethod;
        //backup case
        public static string mWorkingDir;
        public static BackupLevels mBackupLevel;

        public XmlElement WFElement;
        public XmlElement IISElement;
        public XmlElement HiveElement;
        public XmlElement GACElement;
        public XmlElement CustomFeatureElement;
        public XmlElement SiteDefinitoionElement;
        public XmlElement FileSystemElement;
    }
}
