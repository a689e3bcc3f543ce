using System.Xml;
using System.IO;

using Ralmeno.Common;

using FileMigratorCommon;


namespace Ralmeno.AgentFileMigrator
{
    public class DestTree
    {
        private string mDestTreePath = string.Empty;
        private StreamReader mDestReader = null;
        private XmlDocument doc = new XmlDocument();
        private XmlElement rootEle;
        /// <summary>
        /// Stays 0 until a caller sets it.
        /// </summary>
        public int destUrlLength = 0;

        /// <summary>
        /// Static, so one logger is shared by every destination tree; it writes under the
        /// "SourceNode" name and rolls daily.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetLogger("SourceNode");

        private bool loopFlag = true;

        public string destUrl;
        public string siteUrl;
    }    
}
