/*
 * Holds the storage connection settings of one file share and converts them to and from an XML
 * string. The string constructor reads them from the root element's attributes, from the
 * SourceDeviceContent profile elements (only when IsUseServerProfile is true) and from a
 * ConnectionParameters block. When that block is absent, the connection parameters are built from
 * the flat UserName, Password and LocalDisk attributes instead. ToString writes the same shape
 * back into a FileShareSettings root, so its output can be passed to the string constructor again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml;

namespace RalmeNo.FileShare
{
    public class AveFileShareSettings
    {
        private string mPath = string.Empty;

        public string Path
        {
            get { return mPath; }
            set { mPath = value; }
        }

        private string mUserName = string.Empty;

        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }

        private string mPassword = string.Empty;

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }
        private FSDLMediaType mMediaType = FSDLMediaType.UNCPath;
        public FSDLMediaType MediaType
        {
            get { return mMediaType; }
            set { mMediaType = value; }
        }

        private string mContainerName = string.Empty;

        public string ContainerName
        {
            get { return mContainerName; }
            set { mContainerName = value; }
        }


        /// <summary>
        /// Controls both directions: profile elements are parsed only when this is true after the
        /// attributes are read, and ToString writes them only when it is true.
        /// </summary>
        public bool IsUseServerProfile = false;

        /// <summary>
        /// This property only for other device.
        /// </summary>
        public bool IsServerProfilePublic = false;

        /// <summary>
        /// Keys are matched without regard to case, so "Server" and "server" are the same
        /// parameter. The setter and the legacy branch of the constructor can replace the whole
        /// table.
        /// </summary>
        private Hashtable mConnectionParms = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Parms for connect to Storage.
        /// </summary>
        public Hashtable ConnectionParms
        {
            get { return mConnectionParms; }
            set { mConnectionParms = value; }
        }

        /// <summary>
        /// CustomStorage's name
        /// </summary>
        private string mCustomStorageName = string.Empty;
        /// <summary>
        /// CustomStorage's name
        /// </summary>
        public string CustomStorageName
        {
            get { return mCustomStorageName; }
            set { mCustomStorageName = value; }
        }


        public string ServerProfileName = string.Empty;
        public string ServerProfilePath = string.Empty;

        public Dictionary<string, ServerProfile> ServerProfiles = new Dictionary<string, ServerProfile>();
        /// <summary>
        /// Holds the credentials of the selected public profile, taken from the element nested
        /// inside that profile's SourceDeviceContent element.
        /// </summary>
        public ServerProfile PublicServerProfile = new ServerProfile();

        public AveFileShareSettings()
        {
        }
        public AveFileShareSettings(string settings)
        {
            XmlDocument xdSettings = new XmlDocument();
            // LoadXml throws on malformed text, so an invalid settings string fails the whole
            // constructor.
            xdSettings.LoadXml(settings);

            mPath = xdSettings.DocumentElement.GetAttribute("LocalDisk");
            mUserName = xdSettings.DocumentElement.GetAttribute("UserName");
            mPassword = xdSettings.DocumentElement.GetAttribute("Password");
            mCustomStorageName = xdSettings.DocumentElement.GetAttribute("CustomStorageName");

            // There is no guard here, so a missing or unknown MediaType value makes Enum.Parse
            // throw and the constructor fails. Enum.Parse also accepts the numeric form, so "2"
            // gives CloudFiles.
            mMediaType = (FSDLMediaType)Enum.Parse(typeof(FSDLMediaType), xdSettings.DocumentElement.GetAttribute("MediaType"));
            mContainerName = xdSettings.DocumentElement.GetAttribute("ContainerName");
            
            if (xdSettings.DocumentElement.HasAttribute("IsUseServerProfile"))
            {
                try
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
                    // ToString writes. Any other text throws, and the catch leaves the flag false.
                    IsUseServerProfile = Convert.ToBoolean(xdSettings.DocumentElement.GetAttribute("IsUseServerProfile"));
                }
                catch
                { }
            }

            if (xdSettings.DocumentElement.HasAttribute("ServerProfileName"))
                ServerProfileName = xdSettings.DocumentElement.GetAttribute("ServerProfileName");

            if (xdSettings.DocumentElement.HasAttribute("ServerProfilePath"))
                ServerProfilePath = xdSettings.DocumentElement.GetAttribute("ServerProfilePath");

            try
            {
                // This attribute is not checked with HasAttribute. When it is absent, GetAttribute
                // returns an empty string, Convert.ToBoolean throws, and the catch keeps the value
                // false.
                IsServerProfilePublic = Convert.ToBoolean(xdSettings.DocumentElement.GetAttribute("IsServerProfilePublic"));
            }
            catch
            {
            }

            if(IsUseServerProfile)
            {
                // GetElementsByTagName searches all descendants, so the public child nested inside
                // a profile element is visited too. Its ProfileName repeats its parent's, so the
                // Add below throws and the catch skips it.
                XmlNodeList nodes = xdSettings.DocumentElement.GetElementsByTagName("SourceDeviceContent");
                if (nodes != null)
                {
                    foreach (XmlElement node in nodes)
                    {
                        try
                        {
                            ServerProfile profile = new ServerProfile();
                            profile.LoadXml(node.OuterXml);
                            ServerProfiles.Add(profile.ProfileName, profile);
                            // The profile name is compared without regard to case. For example,
                            // ServerProfileName "Main" with a public profile "main" loads
                            // PublicServerProfile.
                            if (profile.ProfileName.Equals(ServerProfileName, StringComparison.OrdinalIgnoreCase) && profile.IsPublic)
                            {
                                XmlElement publicNode = node.SelectSingleNode("SourceDeviceContent") as XmlElement;
                                // ToString stores the public credentials in a SourceDeviceContent
                                // child of the selected profile. When there is no such child, the
                                // profile element itself is used.
                                PublicServerProfile.LoadXml((publicNode ?? node).OuterXml);
                            }
                        }
                        catch { }
                    }
                }
            }

            XmlNode connections = xdSettings.DocumentElement.SelectSingleNode("ConnectionParameters");
            if (connections != null)
            {
                foreach (XmlNode node in connections.ChildNodes)
                {
                    try
                    {
                        // A child that is not an element, such as a comment, fails this cast and
                        // is skipped by the catch.
                        string id = ((XmlElement)node).GetAttribute("id");
                        string value = ((XmlElement)node).GetAttribute("value");
                        // When an id is repeated, the first value is kept. Because of the table's
                        // comparer, ids that differ only in case also count as repeats.
                        if (!mConnectionParms.ContainsKey(id))
                        {
                            mConnectionParms.Add(id, value);
                        }
                    }
                    catch { }
                }
            }
            else
            {
                //new tags don't exist, it should be a settings that has not been upgrade, so try to get properties from the old tags
                if (mMediaType == FSDLMediaType.UNCPath || mMediaType == FSDLMediaType.WMSUNCPath)
                {
                    NormalFileParms fileParms = new NormalFileParms(mUserName, mPassword, mPath, IsUseServerProfile);
                    // This replaces the case-insensitive table created above with whatever
                    // ToHashtable returns. Media types other than the three handled here keep the
                    // empty table.
                    mConnectionParms = fileParms.ToHashtable();
                }
                else if (mMediaType == FSDLMediaType.CloudFiles)
                {
                    CloudFileParms parms = new CloudFileParms(mUserName, mPassword, mPath);
                    mConnectionParms = parms.ToHashtable();
                }
            }
        }

        public override string ToString()
        {
            XmlDocument xdSettings = new XmlDocument();
            xdSettings.LoadXml("<FileShareSettings/>");
            xdSettings.DocumentElement.SetAttribute("LocalDisk", mPath);
            xdSettings.DocumentElement.SetAttribute("UserName", mUserName);
            xdSettings.DocumentElement.SetAttribute("Password", mPassword);
            // The enum name is written, and Enum.Parse in the constructor reads it back.
            xdSettings.DocumentElement.SetAttribute("MediaType", mMediaType.ToString().Trim());
            // ContainerName is written here, but the constructor reads it back without trimming.
            xdSettings.DocumentElement.SetAttribute("ContainerName", mContainerName.Trim());
            xdSettings.DocumentElement.SetAttribute("ServerProfileName", ServerProfileName);
            xdSettings.DocumentElement.SetAttribute("IsUseServerProfile", IsUseServerProfile.ToString());
            xdSettings.DocumentElement.SetAttribute("ServerProfilePath", ServerProfilePath);
            xdSettings.DocumentElement.SetAttribute("CustomStorageName", mCustomStorageName);

            #region Connection parms
            XmlElement connectionParmsEle = xdSettings.CreateElement("ConnectionParameters");
            XmlElement xeTmpParm;
            foreach (DictionaryEntry kvEntry in mConnectionParms)
            {
                try
                {
                    xeTmpParm = xdSettings.CreateElement("Parm");
                    xeTmpParm.SetAttribute("id", kvEntry.Key.ToString());
                    // A null value throws here, and the catch drops that parameter from the
                    // output.
                    xeTmpParm.SetAttribute("value", kvEntry.Value.ToString());
                    connectionParmsEle.AppendChild(xeTmpParm);
                }
                catch { }
            }
            xdSettings.DocumentElement.AppendChild(connectionParmsEle);
            #endregion
            XmlElement serverProfiles;

            if(IsUseServerProfile)
            {
                serverProfiles = xdSettings.CreateElement("SourceDeviceContents");
                foreach (ServerProfile profile in ServerProfiles.Values)
                {
                    try
                    {
                        XmlElement profileElement = xdSettings.CreateElement("SourceDeviceContent");
                        profileElement.SetAttribute("name", profile.ProfileName);
                        profileElement.SetAttribute("path", profile.Server);
                        profileElement.SetAttribute("userName", profile.UserName);
                        profileElement.SetAttribute("password", profile.Password);
                        // Public profiles are marked "0" and all others "1".
                        profileElement.SetAttribute("authority", profile.IsPublic ? "0" : "1");
                        // IsServerProfilePublic is written only when a profile matches
                        // ServerProfileName. Otherwise the attribute is omitted, and the
                        // constructor reads the flag back as false.
                        if (ServerProfileName.Equals(profile.ProfileName, StringComparison.OrdinalIgnoreCase))
                        {
                            xdSettings.DocumentElement.SetAttribute("IsServerProfilePublic", IsServerProfilePublic.ToString());
                            if (profile.IsPublic)
                            {
                                // This builds the nested child that the constructor later loads
                                // into PublicServerProfile. It uses the profile's name and server
                                // but the credentials held in PublicServerProfile.
                                XmlElement profileElement1 = xdSettings.CreateElement("SourceDeviceContent");
                                profileElement1.SetAttribute("name", profile.ProfileName);
                                profileElement1.SetAttribute("path", profile.Server);
                                profileElement1.SetAttribute("userName", PublicServerProfile.UserName);
                                profileElement1.SetAttribute("password", PublicServerProfile.Password);
                                profileElement1.SetAttribute("authority", profile.IsPublic ? "0" : "1");

                                // This overwrites the root UserName and Password written earlier
                                // with the selected public profile's own credentials.
                                xdSettings.DocumentElement.SetAttribute("UserName", profile.UserName);
                                xdSettings.DocumentElement.SetAttribute("Password", profile.Password);

                                profileElement.AppendChild(profileElement1);
                            }
                        }
                        serverProfiles.AppendChild(profileElement);
                    }
                    catch { }
                }
                xdSettings.DocumentElement.AppendChild(serverProfiles);
            }
            return xdSettings.DocumentElement.OuterXml;
        }
    }
}
