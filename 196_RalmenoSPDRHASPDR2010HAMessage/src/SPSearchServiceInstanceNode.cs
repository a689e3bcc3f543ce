/*
 * TreeNode naming the agent, server and index location of a search service instance.
 */
using System.Xml.Serialization;
      
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility; 

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SPSearchServiceInstanceNode : TreeNode  
    {      
        public string mAgent;
        public string mServer;
        public string mIndexLocation;
              
    }
}
