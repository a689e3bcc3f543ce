/*
 * Holds state that is static and so shared by the whole class: one FEWBackupConfig and a flag
 * named for a keep-alive thread, starting false.
 */
using Ralmeno.SP2007Platform;
using Microsoft.SharePoint;
using Ralmeno.Sharepoint.Utilities.SharePoint2007;
using System.DirectoryServices;
using Ralmeno.Sharepoint.Utilities;
using Ralmeno.Common;
using CommonUtility;
using CommonUtility.Log;
using System.Management;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;


namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123877 $")]
    public class AveSPFarm2007FEWBackup
    {
        private static FEWBackupConfig mConfig;
        private static bool KillKeepAliveThred = false;
    }
}
