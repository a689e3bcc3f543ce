/*
 * Parses a server response that lists profiles into a dictionary keyed by profile name, and can
 * rebuild an equivalent XML response from it. The constructor walks the children of the root's
 * first child and hands each element to ServerProfile.LoadXml. ToString emits a Response root
 * holding one SourceDeviceList, with one SourceDeviceContent per stored profile.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RalmeNo.FileShare
{
    public class ServerResponseProfileMessage
    {
        public Dictionary<string, ServerProfile> Profiles = new Dictionary<string, ServerProfile>();
        /// <summary>
        /// Holds the raw XML passed to the constructor; ToString does not use it and instead builds
        /// its output from Profiles.
        /// </summary>
        public string ResponseMessage = string.Empty;

        public ServerResponseProfileMessage() { }

        public ServerResponseProfileMessage(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new ArgumentNullException("xml");
            }
            ResponseMessage = xml;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            foreach (XmlElement element in document.DocumentElement.FirstChild.ChildNodes)
            {
                // A profile that fails to load is skipped, and so is one whose name is already a
                // key, because Add throws. As a result, the first profile with a given name wins.
                try
                {
                    ServerProfile item = new ServerProfile();
                    item.LoadXml(element.OuterXml);
                    Profiles.Add(item.ProfileName, item);
                }
                catch 
                {

                }
            }
        }

        public override string ToString()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml("<Response/>");
                XmlElement listElement = document.CreateElement("SourceDeviceList");
                // Elements follow the dictionary's enumeration order, and any exception returns an
                // empty string.
                foreach (ServerProfile profile in Profiles.Values)
                {
                    XmlElement profileElement = document.CreateElement("SourceDeviceContent");
                    profileElement.SetAttribute("name", profile.ProfileName);
                    profileElement.SetAttribute("path", profile.Server);
                    profileElement.SetAttribute("userName", profile.UserName);
                    profileElement.SetAttribute("password", profile.Password);
                    profileElement.SetAttribute("authority",profile.IsPublic ? "0" : "1");
                    listElement.AppendChild(profileElement);
                }
                document.DocumentElement.AppendChild(listElement);
                return document.DocumentElement.OuterXml;
            }
            catch
            {

            }
            return "";
        }
    }

}
