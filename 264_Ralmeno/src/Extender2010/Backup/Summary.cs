/*
 * Collects, in static fields shared by the whole process, the sites, content databases and RBS
 * content databases, with their sizes, for the run summary. It also keeps current-position strings
 * and the XML documents and elements for the content database and site reports.
 */
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class Summary
    {
        static Dictionary<string, string> Sites = new Dictionary<string, string>();
        static Dictionary<string, long> ContentDB = new Dictionary<string, long>();
        static Dictionary<string, long> RBSContentDB = new Dictionary<string, long>();
        static Dictionary<string, long> SitesSize = new Dictionary<string, long>();
        static List<string> siteCollection = new List<string>();
        static List<string> RBSContentDBCollection = new List<string>();
        static string currSite = string.Empty;
        static string currContent = string.Empty;
        static string currContentDB = string.Empty;
        static int index = 0;
        static string contentDBReport;
        static string SiteReport;
        static XmlDocument contentReportDoc;
        static XmlDocument siteReportDoc;
        static XmlElement contentReportElement;
        static XmlElement siteReportElement;
        private static EvtaBex mLog;
        /// <summary>
        /// A dictionary keeps one entry per key, so Count and RBSCount give the number of distinct
        /// database names recorded in each size map.
        /// </summary>
        public static int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return ContentDB.Count; } }
        public static int RBSCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return RBSContentDB.Count; } }

    }
}
