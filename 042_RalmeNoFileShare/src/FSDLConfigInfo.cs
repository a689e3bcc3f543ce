using System;
using System.Xml;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// The config file the connector leaves in a folder it serves: which site, web and list own
    /// the folder, the list's URL and the account that set it up.
    /// </summary>
    public class FSDLConfigInfo
    {
        public Guid SiteId { get; set; }
        public Guid WebId { get; set; }
        public Guid ListId { get; set; }
        public string ListUrl { get; set; }
        public string UserName { get; set; }

        public string GetContent()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("FSDLConfig");
            root.SetAttribute("SiteId", SiteId.ToString());
            root.SetAttribute("WebId", WebId.ToString());
            root.SetAttribute("ListId", ListId.ToString());
            root.SetAttribute("ListUrl", ListUrl);
            root.SetAttribute("UserName", UserName);
            doc.AppendChild(root);
            return doc.OuterXml;
        }

        public void LoadXml(string content)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);
            XmlElement root = doc.DocumentElement;
            SiteId = new Guid(root.GetAttribute("SiteId"));
            WebId = new Guid(root.GetAttribute("WebId"));
            ListId = new Guid(root.GetAttribute("ListId"));
            ListUrl = root.GetAttribute("ListUrl");
            UserName = root.HasAttribute("UserName") ? root.GetAttribute("UserName") : null;
        }
    }
}
