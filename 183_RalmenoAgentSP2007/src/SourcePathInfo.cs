using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Information of a restore source path of XML node
    /// </summary>
    public class SourcePathInfo
    {
        /// <summary>
        /// the site path of source path
        /// </summary>
        public string mSourceSitePath;

        /// <summary>
        /// the folder path of source path
        /// </summary>
        public string mSubPath;

        /// <summary>
        /// the current element is folder true or false
        /// </summary>
        public bool isFolder;

        /// <summary>
        /// the PathLevel of XmlNode
        /// </summary>
        public int level;
    }
}
