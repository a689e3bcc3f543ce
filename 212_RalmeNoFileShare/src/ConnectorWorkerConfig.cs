/*
 * Groups the job and directory values a worker reads: the job id, the connector, temp, work and
 * job directories, and message info. Each of these is a private field behind a get-only property.
 * ControlDir is the exception, a public field that can also be written.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace RalmeNo.FileShare
{
    public class ConnectorWorkerConfig
    {
        /// <summary>
        /// The constructor sets nothing, so every backing field starts null and each getter returns
        /// null until the field is assigned inside this class.
        /// </summary>
        public ConnectorWorkerConfig()
        {
        }
        private static EvtaBex mLog = new EvtaBex(typeof(ConnectorWorkerConfig).FullName);

        private string mJobId;

        public string JobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mJobId;
            }
        }
        private string mConnectorDir;
        private string mTempDir;
        private string mWorkDir;
        private string mJobDir;
        private string mMessageInfo;
        public string JobDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mJobDir;
            }
        }
        public string ConnectorDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mConnectorDir;
            }
        }
        
        public string WorkDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mWorkDir;
            }
        }
        public string TempDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mTempDir;
            }
        }

        /// <summary>
        /// Unlike the other values, ControlDir has no property, so any caller can read or overwrite
        /// it directly.
        /// </summary>
        public string ControlDir;
        public string MessageInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mMessageInfo;
            }
        }
    }
}
