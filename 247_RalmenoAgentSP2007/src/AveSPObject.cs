using System;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Ralmeno.Common;
namespace Ralmeno.AgentSP2007
{
	public class AveSPObject
	{
        /// <summary>
        /// 16 KB.
        /// </summary>
        protected const int BUFFER_SIZE = 16384;
        public bool IsSystemObject = false;
        /// <summary>
        /// Static, so one buffer is shared by every object; each new AveSPSite replaces it.
        /// </summary>
        protected static byte[] mBuffer;

        public bool mIsNewCreated = false;

        public AveRestoreOption mRestoreOption;

        /// <summary>
        /// Static, so it is shared by all objects in the process; starts at 0.
        /// </summary>
        public static int CURRENT_USER_ID = 0;

        protected long mDataSize;

        protected DateTime mModifyTime;

        public virtual string FullPath { get; }

        /// <summary>
        /// DataSize is the total data required if we need download all data from sql server.
        /// </summary>
        public long DataSize { get { return mDataSize; } }

        public DateTime ModifyTime { get { return mModifyTime; } }
	}
}
