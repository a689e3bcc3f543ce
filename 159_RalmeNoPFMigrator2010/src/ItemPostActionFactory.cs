/*
 * Declares an abstract action that is run on a SharePoint list item and carries a target list, a
 * SQL command, a logger and a public Guid. It also declares a factory whose static fields hold the
 * last list ID and the last action; every caller in the process shares these fields.
 */
using System;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 115144 $")]
    public abstract class ItemPostAction
    {
        protected SPList mTargetList;
        protected SqlCommand mCmd;
        protected EvtaBex mLog;
        public Guid mUid;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void DoAction(SPListItem item);
    }
    public abstract class ItemPostActionFactory
    {
        private static Guid mLastListID = Guid.Empty;
        private static ItemPostAction mLastItemPostAction;
    }
}
