/*
 * TreeNode whose one added field is a location string.
 */
using System.Xml.Serialization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class ProjectSiteNode : TreeNode
    {
        public string mLocation;
    }
}
