using System;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace RalmeNo.Migrator
{
    /// <summary>   
    /// The item post action is used for executing some actions after importing one item, such as update TotalAnnouncementUnread field value for announcement list. Now we only implement AnnounceMentPostAction.
    /// </summary>
    [AveVersionAttribute("$Revision: 103701 $")]
    public abstract class ItemPostAction
    {
        /// <summary>
        /// Called after each item is imported. Subclasses supply the action and can use the target
        /// list, SQL command and logger.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public abstract void DoAction(SPListItem item);

        protected SPList mTargetList;
        protected SqlCommand mCmd;
        protected EvtaBex mLog;
        public Guid mUid;
    }
}
