/*
 * Declares a single public static EvtaBex log reference for the control backup code to share. It
 * has no initializer, so it stays null until something assigns it.
 */
using System.ServiceProcess;
using System.Management;
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using Ralmeno.Common;
using Ralmeno.SP2007;
using Ralmeno.SP2007Farm;
using Ralmeno.VCSPFarm;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123874 $")]
    public class AveSPFarm2007ControlBackup
    {
        public static EvtaBex mLog;
    }
}
