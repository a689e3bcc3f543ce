/*
 * Defines small data holders and a factory that turns a storage media type into connection,
 * directory and file objects. UNC, cloud and Azure types map to built-in classes. Any other type
 * is created by reflection from an external assembly, which AssemblyInfo describes from an XML
 * config file. The directory and file factories expect a connection made for the same media type.
 * For UNC paths, a connection failure with error code 1326 on a profile-based list refreshes the
 * credentials and rewrites the list's saved settings before retrying. All three factory methods
 * log failures and return null instead of throwing.
 */
using System;
using System.Web;
using System.IO;
using System.Collections;
using System.Xml;
using System.Reflection;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace RalmeNo.FileShare
{
    #region class defination

    /// <summary>
    /// Pairs a user name, empty by default, with a permission array that stays null until assigned.
    /// </summary>
    public class SecurityInfoUnit
    {
        public string UserName = string.Empty;

        public ConnectorSPPermission[] PermissionArray;

    }

    public class FSDLError
    {
        public const string PARAMETERISNULL = "Some parameter is null";
        public const string PARAMETERISILLEGAL = "Some parameter is illegal.";
        public const string PATHNOTEXIST = "The path is not exist.";
    }

    /// <summary>
    /// Resolves the external assembly and its connection, folder and file class names from a config
    /// file; each GetInstance call builds a new object, reparsing the XML and calling
    /// Assembly.LoadFrom again.
    /// </summary>
    public class AssemblyInfo
    {
        #region field
        private string mAssemblyPath = string.Empty;
        private string mConnClassName = string.Empty;
        private string mDirClassName = string.Empty;
        private string mFileClassName = string.Empty;
        private Assembly mInstance;
        #endregion

        #region property
        public string Path
        {
            get
            {
                return this.mAssemblyPath;
            }
        }

        public string ConnClassName
        {
            get
            {
                return this.mConnClassName;
            }
        }

        public string DirClassName
        {
            get
            {
                return this.mDirClassName;
            }
        }

        public string FileClassName
        {
            get
            {
                return this.mFileClassName;
            }
        }

        public Assembly Instance
        {
            get
            {
                return this.mInstance;
            }
        }
        #endregion

        #region method

        /// <summary>
        /// The bin directory is computed once, from the service environment root plus "\bin\", and
        /// then shared by every instance through the static field.
        /// </summary>
        private AssemblyInfo(string configFilePath)
        {
            if (string.IsNullOrEmpty(mBinDir))
            {
                FSDLServiceEnvironment environment = new FSDLServiceEnvironment();
                mBinDir = environment.GetRootDirectory() + "\\bin\\";
            }

            XmlDocument config = new XmlDocument();
            // Setting the resolver to null stops XmlDocument from fetching external resources
            // while loading the config.
            config.XmlResolver = null;
            config.Load(configFilePath);

            // Requires DLLParameters/DLLInformation under the document element; if it is missing,
            // the next line throws and the calling factory logs and returns null.
            XmlElement assemblyInfo = (XmlElement)config.DocumentElement.SelectSingleNode("DLLParameters/DLLInformation");

            this.mAssemblyPath = mBinDir + assemblyInfo.GetAttribute("path");
            string namespaceStr = assemblyInfo.GetAttribute("namespace");

            XmlElement connNode = (XmlElement)assemblyInfo.SelectSingleNode("connclass");
            // Example: namespace "A.B" with connectionClassName "Conn" gives "A.B.Conn", the full
            // name later passed to Assembly.GetType.
            this.mConnClassName = namespaceStr + "." + assemblyInfo.GetAttribute("connectionClassName");
            this.mDirClassName = namespaceStr + "." + assemblyInfo.GetAttribute("folderClassName");
            this.mFileClassName = namespaceStr + "." + assemblyInfo.GetAttribute("fileClassName");

            // The path attribute is relative to the bin directory; the loaded assembly is kept so
            // the three class names can be looked up in it.
            this.mInstance = Assembly.LoadFrom(mAssemblyPath);
        }

        public static AssemblyInfo GetInstance(string configFilePath)
        {
            return new AssemblyInfo(configFilePath);
        }

        #endregion
        /// <summary>
        /// Empty until the first AssemblyInfo is built; after that it is reused for the life of the
        /// AppDomain.
        /// </summary>
        private static string mBinDir = String.Empty;
    }

    public class MediaInstanceCreator
    {
        private static Ralmeno.FSDL.Common.AveConLogger mLog = Ralmeno.FSDL.Common.AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Dispatches on media type; any exception, including one rethrown from the recovery
        /// branch, ends in the outer catch, which logs the media type and returns null.
        /// </summary>
        public static BasicConnection GetConnInstance(FSDLMediaType mediaType, string configFileName, Hashtable parms, SPList list)
        {
            try
            {
                BasicConnection connInstance;
                if (mediaType == FSDLMediaType.UNCPath || mediaType == FSDLMediaType.WMSUNCPath)
                {
                    // Parsed before connecting, so a missing or non-boolean IsProfile entry makes
                    // the method return null without any connection attempt.
                    bool isProfile = bool.Parse(parms["IsProfile"].ToString());
                    try
                    {
                        connInstance = new NormalConnection(parms);
                    }
                    catch (Exception ex)
                    {
                        // Recovery runs only when the text after "ErrorCode:" starts with 1326,
                        // IsProfile is true, a list is given and its profile exists; otherwise the
                        // original exception is rethrown.
                        if (!ex.Message.Substring(ex.Message.IndexOf("ErrorCode:") + 10).StartsWith("1326"))
                        {
                            throw ex;
                        }

                        if (!isProfile)
                        {
                            throw ex;
                        }

                        if (list == null)
                        {
                            throw ex;
                        }

                        // Settings are read without the cache so the refresh works on the list's
                        // current stored values.
                        AveFileShareSettings settings = AveFileUtilities.GetConnectorSettingsNoCache(list);
                        ServerProfile serverProfile = settings.ServerProfiles[settings.ServerProfileName];
                        if (serverProfile == null)
                        {
                            throw ex;
                        }

                        // The reply is parsed as XML; the first SourceDeviceContent element whose
                        // name matches the profile supplies the credentials, and authority "1"
                        // marks the profile as private.
                        string profileInfo = AveFileUtilities.SendMessage("FSDL:WebMessage:RefreshServerProfile:0:");
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(profileInfo);
                        string userName = string.Empty;
                        string password = string.Empty;
                        bool isPublic = true;

                        XmlNodeList nodeList = doc.GetElementsByTagName("SourceDeviceContent");
                        foreach (System.Xml.XmlNode node in nodeList)
                        {
                            try
                            {
                                if (node.Attributes["name"].Value == serverProfile.ProfileName)
                                {
                                    userName = node.Attributes["userName"].Value;
                                    password = node.Attributes["password"].Value;

                                    if (node.Attributes["authority"].Value == "1")
                                    {
                                        isPublic = false;
                                    }

                                    XmlElement serverProfileElement = (XmlElement)node;

                                    break;
                                }
                            }
                            catch
                            {
                                // Elements missing any read attribute throw and are skipped; if
                                // none match, user name and password stay empty and the profile
                                // stays public.
                                continue;
                            }
                        }

                        // The settings and the profile receive identical values; a public profile
                        // is also referenced from settings, while a private one clears that
                        // reference.
                        settings.UserName = userName;
                        settings.Password = password;
                        settings.IsServerProfilePublic = isPublic;
                        serverProfile.UserName = userName;
                        serverProfile.Password = password;
                        serverProfile.IsPublic = isPublic;
                        if (!isPublic)
                        {
                            settings.PublicServerProfile = null;
                        }
                        else
                        {
                            settings.PublicServerProfile = serverProfile;
                        }

                        // The new parameter table keeps the original RootPath and is saved to the
                        // list before the retry, so it persists even if the retry fails.
                        settings.ConnectionParms = new NormalFileParms(userName, password, parms["RootPath"].ToString(), true).ToHashtable();
                        AveFileUtilities.SaveNetShareInfo(list, settings);

                        connInstance = new NormalConnection(settings.ConnectionParms);
                    }
                }
                else if (mediaType == FSDLMediaType.CloudFiles)
                {
                    connInstance = new CloudConnection(parms);
                }
                else if (mediaType == FSDLMediaType.AzureFiles)
                {
                    connInstance = new AzureConnection(parms);
                }
                else
                {
                    // The external connection class must have a constructor taking the single
                    // parameter table.
                    AssemblyInfo assemblyInfo = AssemblyInfo.GetInstance(configFileName);
                    Type connClass = assemblyInfo.Instance.GetType(assemblyInfo.ConnClassName);

                    connInstance = (BasicConnection)Activator.CreateInstance(
                        connClass,
                        new object[] { parms });
                }

                return connInstance;
            }
            catch (Exception ex)
            {
                mLog.Log(Ralmeno.FSDL.Common.JallaZa.Warn, "BasicFileOperation00379", "Error occurred while new connection instance, media type: " + mediaType.ToString() + ", error: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// An empty path or null connection returns null for every type except CustomStorage, which
        /// continues and may pass a null connection to the reflected constructor.
        /// </summary>
        public static BasicDirectoryInfo GetDirInfoInstance(FSDLMediaType mediaType, string dirPath, BasicConnection mediaConn, string configFileName)
        {
            try
            {
                if (string.IsNullOrEmpty(dirPath) || mediaConn == null)
                {
                    if (mediaType != FSDLMediaType.CustomStorage)
                    {
                        mLog.Log(Ralmeno.FSDL.Common.JallaZa.Warn, "BasicFileOperation00388", "Can't connect to the destination path: " + dirPath);
                        return null;
                    }
                }

                BasicDirectoryInfo dirInfoInstance;
                if (mediaType == FSDLMediaType.UNCPath || mediaType == FSDLMediaType.WMSUNCPath)
                {
                    // The connection is cast to the class matching the media type; a mismatch
                    // throws, and the catch logs it and returns null.
                    dirInfoInstance = new NormalDirectoryInfo(dirPath, (NormalConnection)mediaConn);
                }
                else if (mediaType == FSDLMediaType.CloudFiles)
                {
                    dirInfoInstance = new CloudDirectoryInfo(dirPath, (CloudConnection)mediaConn);
                }
                else if (mediaType == FSDLMediaType.AzureFiles)
                {
                    dirInfoInstance = new AzureDirectoryInfo(dirPath, (AzureConnection)mediaConn);
                }
                else
                {
                    AssemblyInfo assemblyInfo = AssemblyInfo.GetInstance(configFileName);
                    Type dirInfoClass = AssemblyInfo.GetInstance(configFileName).Instance.GetType(assemblyInfo.DirClassName);
                    // Reflected folder classes are constructed with the path first and the
                    // connection second.
                    dirInfoInstance = (BasicDirectoryInfo)Activator.CreateInstance(
                        dirInfoClass,
                        new object[] { dirPath, mediaConn });
                }

                return dirInfoInstance;
            }
            catch (Exception ex)
            {
                mLog.Log(Ralmeno.FSDL.Common.JallaZa.Warn, "BasicFileOperation00415", "Error occurred while new directory instance, path: " + dirPath + ", error: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Unlike GetDirInfoInstance, this has no CustomStorage exemption: an empty path or null
        /// connection always returns null.
        /// </summary>
        public static BasicFileInfo GetFileInfoInstance(FSDLMediaType mediaType, string filePath, BasicConnection mediaConn, string configFileName)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath) || mediaConn == null)
                {
                    mLog.Log(Ralmeno.FSDL.Common.JallaZa.Warn, "BasicFileOperation00426", "Can't connect to the destination file: " + filePath);
                    return null;
                }

                BasicFileInfo fileInfoInstance;
                if (mediaType == FSDLMediaType.UNCPath || mediaType == FSDLMediaType.WMSUNCPath)
                {
                    // The UNC class takes the path first; the cloud, Azure and reflected classes
                    // take the connection first.
                    fileInfoInstance = new NormalFileInfo(filePath, (NormalConnection)mediaConn);
                }
                else if (mediaType == FSDLMediaType.CloudFiles)
                {
                    fileInfoInstance = new CloudFileInfo((CloudConnection)mediaConn, filePath);
                }
                else if (mediaType == FSDLMediaType.AzureFiles)
                {
                    fileInfoInstance = new AzureFileInfo((AzureConnection)mediaConn, filePath);
                }
                else
                {
                    AssemblyInfo assemblyInfo = AssemblyInfo.GetInstance(configFileName);
                    Type dirInfoClass = AssemblyInfo.GetInstance(configFileName).Instance.GetType(assemblyInfo.FileClassName);

                    fileInfoInstance = (BasicFileInfo)Activator.CreateInstance(
                        dirInfoClass,
                        new object[] { mediaConn, filePath });
                }

                return fileInfoInstance;
            }
            catch (Exception ex)
            {
                mLog.Log(Ralmeno.FSDL.Common.JallaZa.Warn, "BasicFileOperation00451", "Error occurred while new file info instance, path: " + filePath + ", error: " + ex.ToString());
                return null;
            }
        }


    }
    #endregion
}
