/*
 * Product-side setup: XML text, the local and remote agents, and the root TreeNode.
 */
using System.Xml.Serialization;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class ProductConfig  
    {
        public string mXmlString;
        public SPAgentInfo mSPAgentInfo;
        public TreeNode mRootNode;
        public SPAgentInfo mRemoteSPAgent;
    }
}
