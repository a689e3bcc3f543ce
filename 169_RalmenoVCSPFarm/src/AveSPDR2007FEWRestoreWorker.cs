/*
 * Declares the state of a restore worker: a config, a file stream and receiver, restore and drive
 * lists, out-of-place and overwrite settings, node counters, and backup-versus-restore system
 * details. No methods act on these fields here.
 */
#region

using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Xml.XPath;
using Ralmeno.VCSPAgent;
using Ralmeno.Common;
using RalmeNo.FileShare;
using System.Collections.Generic;
using System.Management;
using Comm = Ralmeno.VCSPAgent.AveSPDRCommonCs;


#endregion

namespace Ralmeno.VCSPFarm
{
    class AveSPDR2007FEWRestoreWorker
    {
        /// <summary>
        /// Public constant of 65536 bytes, which is 64 × 1024.
        /// </summary>
        public const int BUFFER_SIZE = 65536;
        /// <summary>
        /// Static, so every worker object shares one log instance.
        /// </summary>
        private static EvtaBex mLog;
        private FEWRestoreConfig mConfig;

        private string dirPath;
        private byte[] buf;

        private FileStream fs;
        private SubFileReceiver sReceiver;

        private List<string> FeaRestoreList;
        private List<string> localHardDiskDrivers;

        private string FrontEndCatalogXml;
        private string outOfPlaceRestorePath;
        private bool overWrite;
        private NetInfo netInfo;
        private bool OutOfPlaceRestore;
        private long restoreDataSize = 0;
        private StreamWriter fileHeaderSummary = null;
        private string outOfPlacePath;
        private bool login = false;

        private string SharePointSystemFolder;

        int totalRestoreNode = 0;
        int failedNode = 0;
        private bool IsOutOfPlaceDir;
        private string errorMessage;

        private string backupIISVersion;
        private string backupAddressWidth;
        private string restoreIISVersion;
        private string restoreAddressWidth;
        private bool IsSystemInfoChecked;
        /// <summary>
        /// Both flags start false, so IsSystemInfoMatched alone cannot tell a failed comparison
        /// from one that was never made.
        /// </summary>
        private bool IsSystemInfoMatched;

        private List<string> siteIdsNeedDeleted;
    }
}
