/*
 * Keeps the settings for a site-level pass: farm name, time range, value type, site collection
 * count and excluded days.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data.SqlClient;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Security;

namespace Ralmeno.Matrix
{
    public class BISite
    {
        public static EvtaBex mLog = SP2010NewAuditorBrowserMain.mLog;

        private string mFarmName;
        private DateTime mFromTime;
        private DateTime mToTime;
        private string mValueType;
        private int mSiteCollectionNum;
        private string mExcludeDays;
        public ArrayList mExcludeDaysWithTime;
        private DateTime mJavaData;

        /// <summary>
        /// Instance-level state flag that starts at 1.
        /// </summary>
        public int STATE = 1;
        private bool isFirst = true;
        /// <summary>
        /// Static and created once, so every BISite instance reads and writes the same XmlDocument.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();
        public static int allSites = 0;
    }
}
