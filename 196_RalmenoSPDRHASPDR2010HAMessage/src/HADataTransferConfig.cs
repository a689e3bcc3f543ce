/*
 * Settings for one file transfer: the endpoint, source and destination paths, standby credentials,
 * and the encryption, compression, speed and throttle options.
 */
using System.Xml.Serialization;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class HADataTransferConfig 
    {
        public string mHost;
        public int mPort;
        public string mSourcePath;
        public string mDestPath;
        public string mFileID;
        public string mFileSero;
        public string mStandbyUserInfoId;
        public string mStandbyUserName;
        public string mStandbyPassword;
        public bool mEncrypt; 
        public bool mCompress; 
        public int mControlSpeed;
        public string mfileName;
        /// <summary>
        /// The size is kept as a string, so callers parse it before any arithmetic.
        /// </summary>
        public string mDbSize;
        public ThrottleControlInfo mThrottleControlInfo;
        public string mJobId;
        /// <summary>
        /// Uses the same names as the disk-check flags in JobInfo, and both default to false.
        /// </summary>
        public bool mSkipDiskCheck;
        public bool mSkipIncrDiskCheck;
         

    }
}
