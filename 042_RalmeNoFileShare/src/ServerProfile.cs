/*
 * Holds one file-server connection profile and moves it between an XML element and a
 * pipe-separated client string. LoadXml reads the name, path, userName, password and authority
 * attributes of a root element. ToString writes the same attributes under a SourceDeviceContent
 * root, so its output can be passed back to LoadXml.
 */
using System;
using System.Text;
using System.Xml;
using Microsoft.SharePoint.Utilities;

namespace RalmeNo.FileShare
{
    public class ServerProfile
    {
        public string ProfileName = string.Empty;
        public string Server = string.Empty;
        public string UserName = string.Empty;
        public string Password = string.Empty;
        /// <summary>
        /// Set to true when the authority attribute is 0; any other number sets it to false.
        /// </summary>
        public bool IsPublic = false;

        public void LoadXml(string profile)
        {
            if (string.IsNullOrEmpty(profile))
            {
                throw new ArgumentNullException("profile");
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(profile);
            ProfileName = document.DocumentElement.GetAttribute("name");
            Server = document.DocumentElement.GetAttribute("path");
            UserName = document.DocumentElement.GetAttribute("userName");
            Password = document.DocumentElement.GetAttribute("password");
            // A missing or non-numeric authority value makes Convert.ToInt32 throw, and the catch
            // swallows it, leaving IsPublic at its previous value.
            try
            {
                int authority = Convert.ToInt32(document.DocumentElement.GetAttribute("authority"));
                IsPublic = authority == 0;
            }
            catch
            { 
            
            }
        }

        /// <summary>
        /// Joins the name, server, user name and authority flag with "|", passing each value
        /// through SPHttpUtility.UrlKeyValueEncode; the password is left out. A public profile ends
        /// in "0" and any other ends in "1". Any exception yields an empty string.
        /// </summary>
        public string ToClientString()
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(SPHttpUtility.UrlKeyValueEncode(ProfileName));
                builder.Append("|");
                builder.Append(SPHttpUtility.UrlKeyValueEncode(Server));
                builder.Append("|");
                builder.Append(SPHttpUtility.UrlKeyValueEncode(UserName));
                builder.Append("|");
                builder.Append(SPHttpUtility.UrlKeyValueEncode(IsPublic ? "0" : "1"));
                return builder.ToString();
            }
            catch (Exception)
            {

            }
            return "";
        }

        public override string ToString()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<SourceDeviceContent/>");
            document.DocumentElement.SetAttribute("name", ProfileName);
            document.DocumentElement.SetAttribute("path", Server);
            document.DocumentElement.SetAttribute("userName", UserName);
            document.DocumentElement.SetAttribute("password", Password);
            document.DocumentElement.SetAttribute("authority", IsPublic ? "0" : "1");
            return document.DocumentElement.OuterXml;
        }

    }
}
