using Ralmeno.Common;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.WebControls;

namespace Ralmeno.Sms
{
    public class BackupTreeUtility
    {
        public static EvtaBex mLog;

        /// <summary>
        /// Static, so one XmlDocument is shared by every use of BackupTreeUtility.
        /// </summary>
        private static XmlDocument doc;
    }
}
