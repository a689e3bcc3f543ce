using System.Collections;
using System.Xml;
using System.IO;
using System.Resources;
using Ralmeno.FileTransfer;

using Ralmeno.Common;

using Microsoft.SharePoint;



namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Tracks one job's report: the result XML, paired success and failure counts per level, and
    /// the report writer.
    /// </summary>
    public class AveJobResult
    {
        private XmlDocument result;
        private DocAveEDiscoveryConfig config;

        protected static EvtaBex mLog = EvtaBex.DefaultLogger;



        private int siteNum = 0;     //success site number
        private int badSite = 0;     //failed site number
        private int webNum = 0;     //(success) web number
        private int badWeb = 0;     //(failed) web number
        private int listNum = 0;   //(success) list number
        private int badList = 0;   //(failed) list number
        private int folderNum = 0;   //(success) folder number
        private int badFolder = 0;   //(failed) folder number
        private int itemNum = 0;     //(success) item number
        private int badItem = 0;     //(failed) item number

        private string reportPath;   //report directory

        /// <summary>
        /// StreamWriter holds a file handle, so flush and close it when the report ends.
        /// </summary>
        StreamWriter reportWriter;  //report log StreamWriter

        private Hashtable items = new Hashtable();
    }
}
