/*
 * Holds the state of the backup step: a VSS requestor, a config, a file stream and a 64 KiB buffer
 * allocated when the object is built. Public members let other classes read or set the running
 * backup size, collected SQL strings, a header summary writer, two senders and a group Hashtable.
 */
using System.IO;
using CommonUtility.Log;
using Ralmeno.Common;
using System.Collections.Generic;
using VSSDriverLib;
using Ralmeno.Sharepoint.Utilities.SharePoint2007;
using Ralmeno.FileTransfer;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Collections;
using Ralmeno.Sharepoint.Utilities;

namespace Ralmeno.VCSPFarm
{
    public class WFEBackup
    {
        const int BUFFER_SIZE = 65536;
        WFECompare mCompareWork = null;

        string dirPath;
        string machineName;
        /// <summary>
        /// Static, so one value is shared by every WFEBackup instance.
        /// </summary>
        public static bool isRootSiteDir = false;
        bool Isiis7 = false;
        /// <summary>
        /// This is allocated up front at BUFFER_SIZE (65536) bytes.
        /// </summary>
        byte[] buf = new byte[BUFFER_SIZE];
        string SharePointSystemFolder;
        FEWBackupConfig mConfig = null;
        VSSRequestorClass mVssRequester = null;
        FileStream fs = null;
        /// <summary>
        /// Created empty at construction, unlike the stream, senders and Hashtable, which start
        /// null.
        /// </summary>
        private List<string> FeaBackupList = new List<string>();
        private ServiceEnvironment env;
        public long backupDataSize = 0;
        public List<string> updateSQL = new List<string>();
        public System.IO.StreamWriter fileHeaderSummary = null;
        public Ralmeno.FileTransfer.FileSender fileSender = null;
        public Ralmeno.VCSPFarm.SubFileSender fSender = null;
        public Hashtable groupTable = null;
    }
}
