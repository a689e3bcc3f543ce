/*
 * Declares the data that one SharePoint event carries through the replicator: the kind of job it
 * triggers, the task record itself, and a small holder for list title, template and author.
 */
using Ralmeno.Replicator;
using System.Collections.Generic;
using System.Security.Principal;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using System.Timers;
using System.Web;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Both fields are static, so every EventManager shares the same log and task pool.
    /// </summary>
    public class EventManager
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private static EventTaskPool mEventTaskPool;
    }

    [Ralmeno.Common.AveVersion("$Revision: 112593 $")]
    public enum EventJobType
    {
        BackupJob = 0,
        DeleteJob = 1,
        FileMovedJob = 2,
        FileMovingJob = 3
    }

    public class EventTask
    {
        public long EventMessageID;
        public string FullPath;
        public string OperationType;
        public int Priority;
        public List<JobDetailList> EventTaskItems;
        /// <summary>
        /// New tasks are backup jobs unless the creator sets another kind.
        /// </summary>
        public EventJobType JobType=EventJobType.BackupJob;
        public string OriginalUrl;
        public string ListAuthorName;
        public string ListTemplate;
        public string EventTime;
        public string EventFullPath;//由于两个属性在OrderEvent过程中会用到,但是这两个属性[ListAuthorName,ListTemplate]被设置为string.Empty,
        //难以恢复为实际值,因此需要用该属性在触发OrderEvent后记录,在以后恢复

        public bool needGetItemGuid = false;
    }

    public class EventListInformationForFilter
    {
        /// <summary>
        /// All three fields start as null rather than empty, so an unset value stays distinct from
        /// a blank one.
        /// </summary>
        public string ListTilte = null;
        public string ListTemplate = null;
        public string ListAuthorName = null;
    }
}
