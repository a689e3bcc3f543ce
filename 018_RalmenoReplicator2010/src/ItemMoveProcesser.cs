/*
 * Internal holder for move processing: a static log, a list of job details and an original URL
 * string.
 */
using Ralmeno.Replicator;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using System.Security.Principal;

namespace Ralmeno.Replicator2010
{
    internal class ItemMoveProcesser
    {
        private static Ralmeno.Common.EvtaBex mLog;
        private List<JobDetailList> mDetailLists;
        private string mOriginalUrl;
    }
}
