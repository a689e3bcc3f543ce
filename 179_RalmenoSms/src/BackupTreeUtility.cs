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
        /// Static, so one XmlDocument is shared by every use of BackupTreeUtility.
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
