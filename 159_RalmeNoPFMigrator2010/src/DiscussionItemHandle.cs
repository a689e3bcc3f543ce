/*
 * Keeps a discussion item's current thread index and directory name next to their earlier values,
 * with one flag per value that records whether it changed. The ExchangeID, PostReply and Tp_ID
 * values are public fields.
 */
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class DiscussionItemHandle
    {
        private bool mIsThreadIndexChanged;
        private bool mIsDirNameChanged;
        private string mThreadIndex;
        private string mDirName;
        private string mOldThreadIndex;
        private string mOldDirName;
        /// <summary>
        /// Each change flag is set on its own; assigning ThreadIndex or DirName does not set it, so
        /// a caller that changes a value has to set the matching flag as well.
        /// </summary>
        public bool IsThreadIndexChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public bool IsDirNameChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// OldDirName and OldThreadIndex have getters only, so outside code cannot overwrite the
        /// earlier values.
        /// </summary>
        public string OldDirName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string DirName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public string OldThreadIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public string ThreadIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public string ExchangeID;
        public string PostReply;
        public int Tp_ID;
    }
}
