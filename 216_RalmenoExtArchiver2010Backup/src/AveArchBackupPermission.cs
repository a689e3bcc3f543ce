/*
 * Holds the site, web, list and SQL connection wrappers for backup permission work, plus a logger
 * and the static text "Inherit" shared by all instances.
 */
using System.Reflection;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Wrapper.Common;
using Ralmeno.Common.SQL;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class AveArchBackupPermission
    {
        static EvtaBex mLog = EvtaBex.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        static string Inherit = "Inherit";

        AveSPSite mAveSite;
        AveSPWeb mAveWeb;
        AveSqlConnection mConn;
        AveSPList mAveList;
    }
}
