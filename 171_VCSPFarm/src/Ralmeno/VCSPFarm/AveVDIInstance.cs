/*
 * Holds one SQL Server instance's login, name, version string, connection and device-name prefix.
 * Read-only getters expose them, so callers can read these values but not replace them.
 */
using System;
using System.Data.SqlClient;

using VDIDriverLib;

namespace Ralmeno.VCSPFarm
{  
    public partial class AveVDIInstance : IDisposable
    {
        #region Declaration
        private static Ralmeno.Common.EvtaBex mLog;
        /// <summary>
        /// One database object and one data-node handler are kept for each instance.
        /// </summary>
        private AveVDIDatabase mSimpleDatabase;
        private DBDataNodeHandler mDataNodeHandle;                                             
        private string mUserName;        
        private string mPassword;        
        private string mInstanceName;
        private string mVersion;
        // A connection to open each instance
        private SqlConnection mInstanceConnection;
        // Device name prefix
        private string mVDIDeviceName;
        #endregion

        #region Properties
        /// <summary>
        /// User Name
        /// </summary>
        public string UserName
        {
            get { return mUserName; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return mPassword; }
        }

        /// <summary>
        /// Instance Name
        /// </summary>
        public string InstanceName
        {
            get { return mInstanceName; }
        }

        /// <summary>
        /// Returns the field's connection object itself. Every caller therefore shares this
        /// instance's connection instead of getting a new one.
        /// </summary>
        public SqlConnection SQLConnection
        {
            get
            {
                return mInstanceConnection;
            }
        }

        /// <summary>
        /// The version string is returned as stored and is not parsed here.
        /// </summary>
        public string Version
        {
            get
            {
                return mVersion;
            }
        }
        #endregion

    }
}
