/*
 * Extends IisWebServiceApplicationNode, so it carries the inherited mAppPoolinfo as well as its
 * own mAdminAppPoolinfo, plus agent, server and index location.
 */
using System.Xml.Serialization;
      
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility; 

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SearchServiceApplicationNode : IisWebServiceApplicationNode  
    {      
        public string mAgent;
        public string mServer;
        public string mIndexLocation;
        public IisWebServiceApplicationPoolInfo mAdminAppPoolinfo;        
    }
}
