/*
 * Groups a SharePoint site, web and list, each null until assigned, with a static logger.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class ListType
    {
        public SPSite mSite = null;
        public SPWeb mWeb = null;
        public SPList mList = null;
        static EvtaBex mLog;
    }
}
