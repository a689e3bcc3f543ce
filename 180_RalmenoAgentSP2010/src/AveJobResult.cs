/*
 * Collects a job's outcome: an XML result document, the configuration, a Hashtable of items, and a
 * report file path with its writer. The log is static, so every instance shares it.
 */
using System.Xml;
using System.IO;
using Ralmeno.Common;
using System.Collections;

namespace Ralmeno.AgentSP2010
{
    public class AveJobResult
    {
        #region Fields
        protected static EvtaBex mLog;

        private XmlDocument result;
        private DocAveEDiscoveryConfig config;
        private Hashtable items;

        /// <summary>
        /// Each level keeps a pair of counters, a total and a bad count, for sites, webs, lists,
        /// folders and items.
        /// </summary>
        private int siteNum;
        private int badSite;
        private int webNum;
        private int badWeb;
        private int listNum;
        private int badList;
        private int folderNum;
        private int badFolder;
        private int itemNum;
        private int badItem;

        private string reportPath;
        private StreamWriter reportWriter;

        #endregion
    }
}
