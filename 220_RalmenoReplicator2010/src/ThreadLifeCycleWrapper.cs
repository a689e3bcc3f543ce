/*
 * Wraps a thread start delegate, either a ParameterizedThreadStart with its argument object or a
 * plain ThreadStart, with a flag telling which one applies. It also keeps the thread name, host ID
 * and managed thread ID. Static fields control optional logging to one shared file under a lock
 * object.
 */
using System.Security.Principal;
using System.Threading;
using System.IO;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;


namespace Ralmeno.Replicator2010
{
    public class ThreadLifeCycleWrapper
    {
        private bool mWithParameter;
        private object mObj;

        private ParameterizedThreadStart mPStart;
        private ThreadStart mStart;

        private string mThreadName;
        private string mHostId;
        private int mManagedThreadId;

        private static bool mEnableLogging;
        private static object mLogFileLock = new object();
        /// <summary>
        /// Computed once when the type initializes; if getManagerSharepath throws, the whole type
        /// fails to initialize.
        /// </summary>
        private static string mLogFilePath = Path.Combine(ReplicatorUtility.getManagerSharepath, "ThreadLifeCycleWrapper.log");
        private static long mThreadId;
    }
}
