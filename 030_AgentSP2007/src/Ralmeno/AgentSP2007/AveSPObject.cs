/*
 * Serves as the base for AveSPList and AveSPWeb. It stores the data size, the modify times and the
 * restore options, and it declares FullPath for each derived type to override. Its static members
 * are shared by every instance of every derived type.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing.WebControls;
using Microsoft.SharePoint.Publishing.Workflow;
using Ralmeno.Common;
using Ralmeno.AveFileSender;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using Ralmeno.DriverLog;
using Ralmeno.AgentSP2007;
using Ralmeno.MigrateSP2007;
using Ralmeno.AveFileReceiver;
using System.IO.Compression;
namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 103708 $")]
    public class AveSPObject
    {
        #region 属性

        /// <summary>
        /// 資料大小
        /// </summary>
        public long DataSize 
        {
            // The value is 0 until a derived class sets mDataSize. AveSPList uses it to decide
            // whether an attachment folder path exists.
            get { return mDataSize; } 
        }

        /// <summary>
        ///最後修改時間
        /// </summary>
        public DateTime ModifyTime
        {
            get { return this.mModifyTime; }
        }

        /// <summary>
        /// 對象路徑
        /// </summary>
        public virtual string FullPath { get; }

        #endregion

        #region 變數
        /// <summary>
        /// 1024 * 16 gives 16384 bytes.
        /// </summary>
        protected const int BUFFER_SIZE = 1024 * 16;
        /// <summary>
        /// Because this buffer is static, one instance is shared by all objects and starts as null,
        /// so it must be allocated before use. Concurrent users would share the same array.
        /// </summary>
        protected static byte[] mBuffer = null;

        /// <summary>
        /// A new object starts with mIsNewCreated false.
        /// </summary>
        public bool mIsNewCreated = false;

        public AveRestoreOption mRestoreOption;

        /// <summary>
        /// 資料大小
        /// </summary>
        protected long mDataSize = 0;

        /// <summary>
        ///最後修改時間
        /// </summary>
        protected DateTime mModifyTime;
        public DateTime mSourceItemModifyTime;//for handle ItemStatus feature
        #endregion
        /// <summary>
        /// These flags and CURRENT_USER_ID are static, so setting one affects every object in the
        /// process. CURRENT_USER_ID starts at -1 and the flags start as false.
        /// </summary>
        public static bool NonSecurity = false;
        public static bool NonProperty = false;
        public static int CURRENT_USER_ID = -1;
    }
}
