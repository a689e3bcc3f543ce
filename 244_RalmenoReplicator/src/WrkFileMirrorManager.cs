/*
 * Tracks work items in a file through a FileStream, with a hashtable caching each item's stored
 * position.
 */
using System;
using System.IO;
using System.Collections;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class WrkFileMirrorManager : IDisposable
    {
        private string mWrkFileFullPath = null;
        private FileStream mFileStream = null;
        private Hashtable mCacheIndex = new Hashtable();  // stored position of a wrkItem
        private long mCurrentWrkItemPosition = 0;
        /// <summary>
        /// Public and starting at 0, so callers can read the work item count directly.
        /// </summary>
        public int mWrkItemCount = 0;
    }
}
