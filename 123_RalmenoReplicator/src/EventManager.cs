/*
 * EventManager holds the state for handling replication events: an EventTaskPool, a JobManager,
 * global mappings and a root report. The cache time and the pool's save path are static fields
 * shared by all instances.
 */
using System.Xml.Serialization;


using System.Data.SqlClient;

using System.Security.Principal;

using Ralmeno;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 116125 $")]
    public class EventManager
    {
        /// <summary>
        /// A public const is copied into calling assemblies at build time, so changing it needs
        /// those callers rebuilt.
        /// </summary>
        public const string SurveyItem = "NeedFindTpGuidForSurveyItem";

        public IReplicatorReport RootReporter;

        private static int mMaxCacheTime;

        private GlobalMappings mGlobalMappings;

        private static string mEventTaskPoolSavePath;

        private EventTaskPool mEventTaskPool;
        // event queue

        private JobManager mJobManager;

        private static EvtaBex mLog;
    }
}
