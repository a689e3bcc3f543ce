/*
 * Holds the state of a farm backup worker: counters for total and failed nodes, an error string, a
 * FEWBackupConfig, a VSS requestor from VSSDriverLib, a byte buffer with a running data size, a
 * file stream, flags for IIS 7 and the VSS outcome, a snapshot volume list and a farm Guid. Two
 * nested enums describe a GAC filter by detail and by include or exclude level.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Ralmeno.Common;
using Ralmeno.FileTransfer;
using Ralmeno.SharedHost;
using VSSDriverLib;
using Ralmeno.Sharepoint.Utilities;
using Ralmeno.SP2007Platform;
using System.Data.SQLite;
using System.Xml.XPath;
using Ralmeno.Sharepoint.Utilities.SharePoint2007;
using System.Security.Principal;
using System.ServiceProcess;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using System.Security.AccessControl;

namespace Ralmeno.VCSPFarm
{
    public class AveSPDR2007FEWBackupWorker
    {
        /// <summary>
        /// 65536 bytes is 64 KiB; buf below starts as null, so it is not allocated when the object
        /// is built.
        /// </summary>
        const int BUFFER_SIZE = 65536;

        

        int totalBackupNode = 0;
        int failedNode = 0;
        string errorStr= null;

        string iisVersion = null;
        string addr = null;
        private FEWBackupConfig mConfig = null;

        VSSDriverLib.VSSRequestorClass mVssRequester = null;
        byte[] buf = null;
        long backupDataSize = 0;
        string dirPath;
        string SharePointSystemFolder;
        System.IO.FileStream fs = null;
        bool Isiis7 = false;
        public enum GACFilterDetail
        {
            companyname,
            assemblyname,
            all
        }

        public enum GACFilterLevels
        {
            include,
            exclude
        }

        /// <summary>
        /// Vss backup success or fail.
        /// </summary>
        bool IsVssSuccess = true;


        /// <summary>
        /// Record the service environment.
        /// </summary>
        private ServiceEnvironment env;

         /// <summary>
         /// Starts null, so a list must be created before any volume is added.
         /// </summary>
         List<string> SnapshotVols =null;

        private Guid spfarmId = Guid.Empty;
        private bool needForceFullBackup = false;
        
    }
}
