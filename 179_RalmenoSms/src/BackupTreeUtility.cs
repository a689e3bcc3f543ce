/*
 * Converts BackupNode trees to XML and reads a single node back. Both writers first put a new
 * XmlDocument in the shared static doc field and then call BackupNodeToElement, which creates
 * every element from that document and recurses into Children. XmlToBackupNode uses its own local
 * document, so it does not depend on doc.
 */
using Ralmeno.Common;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;

namespace Ralmeno.Sms
{
    public class BackupTreeUtility
    {
        public static EvtaBex mLog;

        /// <summary>
        /// Owner document for the elements BackupNodeToElement creates; it must be assigned before
        /// that method runs, as both public writers do.
        /// </summary>
        private static XmlDocument doc;

        /// <summary>
        /// Writes the tree under a BackupCatalog root, one BackupNode element per node.
        /// </summary>
        public static string BackupNodeToBackupCatalogXml(BackupNode root)
        {
            doc = new XmlDocument();
            XmlElement catalog = doc.CreateElement("BackupCatalog");
            doc.AppendChild(catalog);
            catalog.AppendChild(BackupNodeToElement(root));
            return doc.OuterXml;
        }

        /// <summary>
        /// Writes one node (and its children) as a BackupNode element.
        /// </summary>
        public static string BackupNodeToXml(BackupNode node)
        {
            doc = new XmlDocument();
            return BackupNodeToElement(node).OuterXml;
        }

        /// <summary>
        /// Reads a BackupNode element back: the attributes BackupNodeToXml writes, and the agent
        /// of the farm server that holds the node.
        /// </summary>
        public static BackupNode XmlToBackupNode(string xml)
        {
            XmlDocument nodeDoc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities named in the
            // input.
            nodeDoc.XmlResolver = null;
            nodeDoc.LoadXml(xml);
            XmlElement element = nodeDoc.DocumentElement;
            BackupNode node = new BackupNode();
            // Attributes that may be absent are tested first, because int.Parse and the Guid
            // constructor throw when GetAttribute finds no attribute.
            if (element.HasAttribute("typeId"))
            {
                node.TypeId = (TypeIds)int.Parse(element.GetAttribute("typeId"));
            }
            // Missing name, title, path, agent or server attributes come back as empty strings
            // rather than null; child elements and the backupMethod and canExpand attributes are
            // not read.
            node.Name = element.GetAttribute("name");
            node.Title = element.GetAttribute("title");
            node.FullPath = element.GetAttribute("fullPath");
            node.Agent = element.GetAttribute("agent");
            node.Server = element.GetAttribute("server");
            if (element.HasAttribute("farmId"))
            {
                node.FarmId = new System.Guid(element.GetAttribute("farmId"));
            }
            if (element.HasAttribute("contentDBID"))
            {
                node.ContentDBID = element.GetAttribute("contentDBID");
            }
            return node;
        }

        /// <summary>
        /// Each child in Children becomes a nested BackupNode element, depth first, so the output
        /// mirrors the tree; contentDBID appears only when ContentDBID is set, as FarmDiscovery
        /// does for content database nodes.
        /// </summary>
        private static XmlElement BackupNodeToElement(BackupNode node)
        {
            XmlElement element = doc.CreateElement("BackupNode");
            element.SetAttribute("typeId", ((int)node.TypeId).ToString());
            element.SetAttribute("name", node.Name);
            element.SetAttribute("title", node.Title);
            element.SetAttribute("fullPath", node.FullPath);
            element.SetAttribute("farmId", node.FarmId.ToString());
            element.SetAttribute("backupMethod", ((int)node.BackupMethod).ToString());
            element.SetAttribute("canExpand", node.CanExpand.ToString());
            if (node.ContentDBID != null)
            {
                element.SetAttribute("contentDBID", node.ContentDBID);
            }
            if (node.Children != null)
            {
                foreach (BackupNode child in node.Children)
                {
                    element.AppendChild(BackupNodeToElement(child));
                }
            }
            return element;
        }
    }
}
