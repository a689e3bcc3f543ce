/*
 * Orders events for a task. When the task points at a list's AllItems.aspx view, it first orders
 * an extra event for a companion page in the same folder.
 */
using Ralmeno.Replicator;
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Replicator2010.JobDataAccessLayer;
using Ralmeno.Tools;
using System.Security.Principal;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator2010
{
    public partial class ItemDeleteProcesser
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private List<JobDetailList> mDetailLists;

        //针对第三方的控件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OrderEventForCheckOutControlEnus3rd(EventTask task)
        {
            // The match ignores case and needs a non-null FullPath. Other paths go straight to the
            // single OrderEvent call below.
            if (task.FullPath.ToLower().EndsWith("/allitems.aspx"))
            {
                task.needGetItemGuid = true;

                string temporaryFullPath = task.FullPath;
                string temporaryListAuthorName = task.ListAuthorName;
                string temporaryListTemplate = task.ListTemplate;

                // Only the file name changes: /sites/a/Lists/Docs/AllItems.aspx loses 13
                // characters, becoming /sites/a/Lists/Docs/CheckOutControlEnUs3rd.aspx.
                task.FullPath = task.FullPath.Substring(0, task.FullPath.Length - "allitems.aspx".Length) + "CheckOutControlEnUs3rd.aspx";
                task.ListAuthorName = string.Empty;
                task.ListTemplate = string.Empty;
                OrderEvent(task);

                // Restoring the saved values lets the second call see the original path, author
                // and template; needGetItemGuid stays true for it.
                task.FullPath = temporaryFullPath;
                task.ListAuthorName = temporaryListAuthorName;
                task.ListTemplate = temporaryListTemplate;
            }

            OrderEvent(task);
        }
    }
}
