using System.Collections.Generic;
using System.Threading;
using System.Runtime.Remoting;
using Microsoft.SharePoint;

using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Thread pool management work.
    ///  
    /// 
    /// Thread pool management work. 
    /// 
    /// Currently using this class will remain in some problems, if something is wrong do not have to re-develop, the original can be used directly on the angle era common service helper class to.
    /// 
    /// </summary>
    public class ReplicatorThreadUtility
    {
        private static EvtaBex mLog;
        /// <summary>
        /// The two dictionaries have separate lock objects. Code touching both should take the
        /// locks in one fixed order to avoid deadlock.
        /// </summary>
        private static Dictionary<string, List<Thread>> mThreadsByGroup;
        private static Dictionary<Thread, object> mThreadsObject;
        private static object mLockObjectForGroup = new object();
        private static object mLockThreadObject = new object();
    }
}
