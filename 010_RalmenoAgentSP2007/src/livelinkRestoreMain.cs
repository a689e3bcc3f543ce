/*
 * Holds the restore state in static fields: the configuration, a log, and the SharePoint web
 * application, site, web, list and folder currently in use, plus a restore worker. All code of the
 * class shares these fields.
 */
using Microsoft.SharePoint;
using System.Security.Principal;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using common = Ralmeno.Common;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using RestoreCore;
using Ralmeno.DotNet2.Utilities;

namespace Ralmeno.AgentSP2007
{
    class livelinkRestoreMain
    {
        static RestoreConfig mConfig;
        public static common.EvtaBex mLog;
        static Microsoft.SharePoint.Administration.SPWebApplication mWebApp;
        public static Microsoft.SharePoint.SPSite mSite;
        static Microsoft.SharePoint.SPWeb mWeb;
        static Microsoft.SharePoint.SPList mList;
        static Microsoft.SharePoint.SPFolder mFolder;
        static RestoreWorker mRestoreWorker;
        /// <summary>
        /// Unlike the other fields, this flag belongs to each instance and starts as false.
        /// </summary>
        bool mCreateMysiteFailed = false;
    }
}
