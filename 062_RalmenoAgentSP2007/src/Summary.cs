/*
 * Keeps all its state in static fields, so the whole process shares one set: site,
 * content-database and size maps, a site list, current-position markers, report documents and
 * elements, and a logger.
 */
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    internal class Summary
    {
        static Dictionary<string, string> Sites;
        static Dictionary<string, long> ContentDB;
        static Dictionary<string, long> SitesSize;
        static List<string> siteCollection;
        static string currSite = null;
        static string currContent = null;
        static int index;


        static string contentDBReport;
        static string SiteReport;
        static XmlDocument contentReportDoc;
        static XmlDocument siteReportDoc;
        static XmlElement contentReportElement;
        static XmlElement siteReportElement;
        static EvtaBex mLog;

        public static int Count
        {
            get
            {
                // ContentDB has no initializer, so reading Count before it is assigned throws
                // NullReferenceException.
                return ContentDB.Count;
            }
        }
    }
}
