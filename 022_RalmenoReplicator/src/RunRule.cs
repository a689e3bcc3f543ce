/*
 * Holds four rule values as read/write properties over private fields: whether deletes and
 * modifications are replicated, an option number and a level.
 */
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    public class RunRule
    {
        public bool ReplicatorDelete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mReplicatorDelete; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mReplicatorDelete = value; }
        }
        public bool ReplicatorModify
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mReplicatorModify; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mReplicatorModify = value; }
        }
        public int Option
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mOption; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mOption = value; }
        }
        public int Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mLevel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mLevel = value; }
        }

        /// <summary>
        /// Defaults: deletes and modifications are off, Option is 0 and Level is -1 until a caller
        /// sets them.
        /// </summary>
        bool mReplicatorDelete = false;
        bool mReplicatorModify = false;
        int mOption = 0;
        int mLevel = -1;
    }
}
