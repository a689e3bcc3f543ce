/*
 * TreeNode for a web application: its URL, version, target URL, application pool and server
 * comment.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class WebAppNode : TreeNode 
    { 
        public string mUrl;
        public string mVersion;
        public string mTargetUrl;
        public IisWebServiceApplicationPoolInfo mApplicationPool;
        public string mServerComment;
    }
}
