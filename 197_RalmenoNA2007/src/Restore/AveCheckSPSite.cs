/*
 * Holds static state for checking a SharePoint site: the site, its web application, a new-creation
 * flag and site info. These fields are shared by every instance rather than held per object.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System.Diagnostics;



namespace Ralmeno.NA2007.Restore
{
    [AveVersion("$Revision: 123712 $")]
    public class AveCheckSPSite
    {
        //static field
        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);

        private static SPSite mSite = null;
        private static SPWebApplication webApp;

        private static bool mIsNewCreated = false;

        private static NorveRa mSiteInfo = null;



    }
}
