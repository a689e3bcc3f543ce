/*
 * TreeNode adding config data text and an application pool; SearchServiceApplicationNode extends
 * it.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class IisWebServiceApplicationNode : TreeNode  
    {
        public string mConfigData;
        public IisWebServiceApplicationPoolInfo mAppPoolinfo;
    }

}
