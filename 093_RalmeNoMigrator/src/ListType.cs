/*
 * Holds a SharePoint site, web and list together, with a log shared by all instances.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class ListType
    {
        private static EvtaBex mLog;
        public SPSite mSite;
        public SPWeb mWeb;
        public SPList mList;
    }
}
