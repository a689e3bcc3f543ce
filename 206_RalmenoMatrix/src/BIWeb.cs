/*
 * Keeps the state for a web-level pass over one SPSite: web counters, a BIDataBase reference, a
 * time range and a console mutex.
 */
using System;
using System.Threading;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Data.OleDb;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Collections;

namespace Ralmeno.Matrix
{
    class BIWeb
    {
        public static EvtaBex mLog = SP2010NewAuditorBrowserMain.mLog;
        ArrayList mWebNum = new ArrayList();
        int mSiteNodeNum = 0;
        BIDataBase didb;
        private int ConnWebNums;

        private SPSite mySite;

        private const int maxThread = 50;
        static int poolFlag = 0;

        /// <summary>
        /// Created with initiallyOwned false, so no thread holds it until one calls WaitOne.
        /// </summary>
        Mutex muxConsole = new Mutex(false);
        DateTime mFromTime;
        DateTime mToTime;
    }
    
}
