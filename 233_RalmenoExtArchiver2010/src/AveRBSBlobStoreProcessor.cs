/*
 * Answers XML requests that arrive as text files, by reading the SharePoint farm or by changing
 * the provider's installation on content databases. Process builds the request and response paths
 * from CommonUtility.mConfig, reads and deletes the request, and switches on the root element's
 * "type" attribute. It then calls one of four handlers. Each handler builds a "Response" element
 * (type 19, agentType2010 4096) and passes it to WriteResult, which overwrites the response file.
 * The install path also puts farm, web application and database values into mConfig before each
 * Installer run. Handlers log their exceptions and swallow them, so a failed request can leave no
 * response file at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// Implements INorreZoBlobStoreProcessor with a single entry point, Process. All other members
    /// are static and communicate through CommonUtility.mConfig and the response file.
    /// </summary>
    public class AveRBSBlobStoreProcessor : INorreZoBlobStoreProcessor
    {
        /// <summary>
        /// Logger shared by every static handler, keyed to this class's type.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Handles one request per call. Unknown type values fall through the switch and write no
        /// response.
        /// </summary>
        public void Process()
        {
            // Both paths end in MessageFileID, so they are unique to one request. With a root of
            // "D:\Data\" and ID 5, this gives D:\Data\SP2010\Arch\rbsmessageRequest5.txt. TrimEnd
            // stops a doubled backslash when the root already ends with one. WriteResult later
            // reads AveMessageResponsePath, so both values must be set before any handler runs.
            CommonUtility.mConfig.AveMessageTxtPath = CommonUtility.mEnv.mRootDataDir.TrimEnd('\\') + "\\SP2010\\Arch\\rbsmessageRequest" + CommonUtility.mConfig.MessageFileID + ".txt";
            CommonUtility.mConfig.AveMessageResponsePath = CommonUtility.mEnv.mRootDataDir.TrimEnd('\\') + "\\SP2010\\Arch\\rbsmessageResponse" + CommonUtility.mConfig.MessageFileID + ".txt";
            string messageFile = string.Empty;
            // FileMode.Open throws when the request file is missing, and nothing here catches it,
            // so the exception reaches the caller and no response is written.
            using (FileStream fs = new FileStream(CommonUtility.mConfig.AveMessageTxtPath, FileMode.Open))
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    messageFile = sr.ReadToEnd();
                }
            }

            // The request is deleted right after it is read and before it is parsed. It is
            // consumed only once, so a request that fails LoadXml below is lost.
            if (File.Exists(CommonUtility.mConfig.AveMessageTxtPath))
            {
                File.Delete(CommonUtility.mConfig.AveMessageTxtPath);
            }

            mLog.Log(JallaZa.Verbose, "Request:\t" + messageFile);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(messageFile);

            // If the root has no "type" attribute, the indexer returns null and reading Value
            // throws.
            switch (xDoc.DocumentElement.Attributes["type"].Value)
            {
                case "0":
                    GetRBSMessageUnderFarm(xDoc);
                    break;
                case "1":
                    GetContentDBMessage(xDoc);
                    break;
                case "2":
                    // When the farm's ExternalBinaryStoreClassId equals this fixed GUID, install
                    // and uninstall are refused and a "failed" Confirmation is written.
                    // GetRBSOrEBS uses the same test to report type 0.
                    if (SPFarm.Local.ExternalBinaryStoreClassId == new Guid("{93227a84-1e52-47f4-b758-210d37433b7f}"))
                    {
                        XmlDocument res = new XmlDocument();
                        XmlElement resEle = res.CreateElement("Response");
                        resEle.SetAttribute("type", "19");
                        resEle.SetAttribute("agentType2010", "4096");
                        XmlElement c = res.CreateElement("Confirmation");
                        c.SetAttribute("message", "failed");
                        resEle.AppendChild(c);
                        WriteResult(resEle);

                    }
                    else
                    {
                        ProcessInstallOrUninstall(xDoc);
                    }
                    break;
                case "3":
                    GetRBSOrEBS();
                    break;
            }

        }

        /// <summary>
        /// Reports every farm server with its visible online services, and every web application
        /// with the provider status of each of its content databases. The server part and the web
        /// application part have their own try blocks, so a failure in one still lets the other be
        /// written.
        /// </summary>
        private static void GetRBSMessageUnderFarm(XmlDocument xDoc)
        {
            mLog.Log(JallaZa.Verbose, "Get RBS message.");
            try
            {
                XmlDocument res = new XmlDocument();
                XmlElement resEle = res.CreateElement("Response");
                resEle.SetAttribute("type", "19");
                resEle.SetAttribute("agentType2010", "4096");//agent

                XmlElement child = res.CreateElement("SORBSProvider");


                //Server Message
                try
                {
                    // If this loop throws partway, the ServerMessage elements already appended
                    // stay in the response, so the server list can be partial.
                    foreach (SPServer s in SPFarm.Local.Servers)
                    {
                        string serverType = s.TypeName;
                        XmlElement ser = res.CreateElement("ServerMessage");
                        ser.SetAttribute("name", s.Address);
                        // blobIsExist comes from the server's "AveSPBlobStore" property and is
                        // written as "true" or "false".
                        ser.SetAttribute("blobIsExist",
                            GetServerRBSProviderStates(s).ToString().ToLower());
                        foreach (SPServiceInstance se in s.ServiceInstances)
                        {
                            // Skips hidden instances, the administration and timer service
                            // instances (matched by type name, ignoring case), and any instance
                            // that is not Online.
                            if (se.Hidden || se.GetType().Name.Equals("SPAdministrationServiceInstance", StringComparison.OrdinalIgnoreCase) || se.GetType().Name.Equals("SPTimerServiceInstance", StringComparison.OrdinalIgnoreCase) || (se.Status != SPObjectStatus.Online))
                                continue;
                            XmlElement ss = res.CreateElement("ServiceName");
                            ss.SetAttribute("name", se.TypeName);
                            ser.AppendChild(ss);
                        }
                        child.AppendChild(ser);
                    }
                }
                catch (Exception ex)
                {
                    mLog.Error("error occurred when getting server message.", ex);
                }

                //web app
                try
                {
                    XmlElement l = res.CreateElement("RBSWebAppList");
                    foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                    {
                        XmlElement i = res.CreateElement("RBSWebAppInfo");
                        // Web applications are named by their Default zone response URL. The same
                        // form is used when install results are reported, and GetContentDBMessage
                        // passes the name back to SPWebApplication.Lookup.
                        i.SetAttribute("name", webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
                        i.SetAttribute("id", webApp.Id.ToString());
                        //web app db
                        foreach (SPContentDatabase db in webApp.ContentDatabases)
                        {
                            XmlElement cd = res.CreateElement("RBSContentDBInfo");
                            cd.SetAttribute("name", db.Name);
                            cd.SetAttribute("id", db.Id.ToString());
                            bool installed = false;
                            try
                            {
                                // Status is 1 only when RBS is installed and enabled on the
                                // database and the active provider name equals
                                // mConfig.ProviderName, ignoring case. If any of these calls
                                // throws, the warning is logged and the status stays 0.
                                installed = db.RemoteBlobStorageSettings.Installed() &&
                                    db.RemoteBlobStorageSettings.Enabled &&
                                    String.Compare(
                                    db.RemoteBlobStorageSettings.ActiveProviderName,
                                    CommonUtility.mConfig.ProviderName, true) == 0;
                            }
                            catch (Exception ex)
                            {
                                mLog.Warn(ex.ToString());
                            }
                            cd.SetAttribute("status", (installed) ? "1" : "0");
                            i.AppendChild(cd);
                        }
                        l.AppendChild(i);
                    }
                    child.AppendChild(l);
                }
                catch (Exception ex)
                {
                    mLog.Error("error occurred when getting WebApplication message.", ex);
                }


                resEle.AppendChild(child);
                WriteResult(resEle);

            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Exception, "An error occurred when get rbs message under Farm.", ex.ToString());

            }
        }

        /// <summary>
        /// Lists the site collection URLs of one content database, named in the request by its web
        /// application URL and database id.
        /// </summary>
        private static void GetContentDBMessage(XmlDocument xDoc)
        {
            mLog.Log(JallaZa.Verbose, "Get ContentDB message.");
            try
            {
                // Only the first RBSContentDBInfo in the request is read. If there is none, this
                // throws, the error is logged below and no response file is written.
                XmlNode contentDBNode = xDoc.GetElementsByTagName("RBSContentDBInfo")[0];
                string webAppName = contentDBNode.Attributes["webAppName"].Value;
                Guid contentDbID = new Guid(contentDBNode.Attributes["id"].Value);
                SPWebApplication webApp = SPWebApplication.Lookup(new Uri(webAppName));
                var dbs = from SPContentDatabase db in webApp.ContentDatabases
                          where db.Id == contentDbID
                          select db;
                // If no database in the web application has the requested id, indexing the empty
                // list throws. As above, that leaves no response file.
                SPContentDatabase di = dbs.ToList()[0];
                XmlDocument res = new XmlDocument();
                XmlElement resEle = res.CreateElement("Response");
                resEle.SetAttribute("type", "19");
                resEle.SetAttribute("agentType2010", "4096");//agent

                XmlElement child = res.CreateElement("SORBSProvider");

                XmlElement i = res.CreateElement("RBSContentDBInfo");
                // size and sizeType are always sent as "0". No size is computed here.
                i.SetAttribute("size", "0");
                i.SetAttribute("sizeType", "0");
                foreach (SPSite s in di.Sites)
                {
                    XmlElement sc = res.CreateElement("SiteCollectionInfo");
                    sc.SetAttribute("name", s.Url);
                    i.AppendChild(sc);
                }
                child.AppendChild(i);
                resEle.AppendChild(child);
                WriteResult(resEle);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Exception, "An error occurred when get content db message .", ex.ToString());
            }
        }

        /// <summary>
        /// Installs or uninstalls the provider on the content databases selected in the request,
        /// one web application at a time. It then writes a Confirmation and, when any exist, the
        /// results for databases installed through includeNew. An exception inside one web
        /// application marks the whole run "failed" but does not stop the remaining web
        /// applications.
        /// </summary>
        private static void ProcessInstallOrUninstall(XmlDocument xDoc)
        {
            mLog.Log(JallaZa.Verbose, "Process install or uninstall.");
            try
            {
                // GetFarmName must run first, because it fills RegisterParameters.mFarmName, which
                // is read on the next line.
                RegisterParameters.GetFarmName();
                CommonUtility.mConfig.farmName = RegisterParameters.mFarmName;
                CommonUtility.mConfig.farmID = SPFarm.Local.Id;
                mLog.Log(JallaZa.Verbose, "FarmName:\t" + CommonUtility.mConfig.farmName);

                XmlDocument res = new XmlDocument();
                string webAppName = string.Empty;
                bool processingSuccess = true;
                XmlElement child = res.CreateElement("SORBSProvider");
                XmlElement cu = res.CreateElement("RBSWebAppList");
                foreach (XmlNode appInfo in xDoc.GetElementsByTagName("RBSWebAppInfo"))
                {
                    try
                    {
                        bool includeNew = appInfo.Attributes["includeNew"].Value == "1";
                        // A database is installed when checked is "1" and its status differs. For
                        // example, checked=1 with status=0 installs; checked=0 with status=1
                        // uninstalls; equal values do nothing. Every child node must carry
                        // checked, status and id. If one lacks them, or is not an element, this
                        // throws into the per-application catch and the run is marked failed.
                        var installs = from XmlNode item in appInfo.ChildNodes
                                       where item.Attributes["checked"].Value == "1" && item.Attributes["checked"].Value != item.Attributes["status"].Value
                                       select new Guid(item.Attributes["id"].Value);
                        IList<Guid> installList = installs.ToList();
                        var uninstalls = from XmlNode item in appInfo.ChildNodes
                                         where item.Attributes["checked"].Value == "0" && item.Attributes["checked"].Value != item.Attributes["status"].Value
                                         select new Guid(item.Attributes["id"].Value);
                        IList<Guid> uninstallList = uninstalls.ToList();
                        // A web application with nothing to change and includeNew off is skipped
                        // without a lookup.
                        if (installList.Count == 0 && uninstallList.Count == 0 && !includeNew)
                        {
                            continue;
                        }
                        
                        webAppName = appInfo.Attributes["name"].Value;
                        SPWebApplication webApp = null;
                        try
                        {
                            mLog.Info("Start to get SPWebApplication.");
                            // The web application is found by the request's id, not its name. If
                            // none matches, the error is logged and the application is skipped
                            // without changing the confirmation.
                            var wes = from SPWebApplication item in SPWebService.ContentService.WebApplications
                                      where item.Id == new Guid(appInfo.Attributes["id"].Value)
                                      select item;
                            webApp = wes.ToList()[0];
                        }
                        catch (Exception ex)
                        {
                            mLog.Error("error occurred when getting WebApplication " + webAppName, ex);
                            continue;
                        }
                        // Installer and Uninstaller run after these mConfig values are set, so the
                        // values must describe the current web application before each run.
                        CommonUtility.mConfig.webAppURL = webAppName;
                        CommonUtility.mConfig.webAppID = webApp.Id;
                        mLog.Log(JallaZa.Verbose, "WebApplication:\t" + CommonUtility.mConfig.webAppURL);
                        // Takes a snapshot of each database's connection string, id and name. The
                        // install, uninstall and includeNew steps then filter this one list by id.
                        var linkdbsc = from SPContentDatabase item in webApp.ContentDatabases
                                       select new ContentDBInfo
                                       {
                                           ConnectionString = item.DatabaseConnectionString,
                                           Id = item.Id,
                                           Name = item.Name
                                       };
                        IList<ContentDBInfo> sps = linkdbsc.ToList();
                        mLog.Log(JallaZa.Verbose, "include new:\t" + includeNew);

                        //install
                        var flinkdbsc = from ContentDBInfo db in sps
                                        where installList.Contains(db.Id)
                                        select db;
                        // Installs here are not wrapped one by one. A failure jumps to the
                        // per-application catch, which skips the uninstalls and includeNew work
                        // for this application and marks the run failed.
                        foreach (var db in flinkdbsc.ToList())
                        {
                            CommonUtility.mConfig.DBName = db.Name;
                            CommonUtility.mConfig.DBID = db.Id;
                            Installer installer = new Installer();
                            installer.Run(db.ConnectionString, webApp);
                        }
                        
                        //uninstall
                        var uninstallflinkdbsc = from ContentDBInfo db in sps
                                                 where uninstallList.Contains(db.Id)
                                                 select db;
                        foreach (var db in uninstallflinkdbsc.ToList())
                        {
                            Uninstaller unistaller = new Uninstaller();
                            unistaller.Run(db.ConnectionString, db.Id, webApp);
                        }
                        // includeNew installs the provider on every database of the web
                        // application whose id is absent from the request, meaning databases the
                        // sender did not list. Each one gets its own try, and its status (1 or 0)
                        // is reported back.
                        if (includeNew)
                        {
                            var ids = from XmlNode item in appInfo.ChildNodes
                                      select new Guid(item.Attributes["id"].Value);
                            IList<Guid> receiveIDList = ids.ToList();
                            var dbs = from ContentDBInfo item in sps
                                      where receiveIDList.Contains(item.Id) != true
                                      select item;
                            IList<ContentDBInfo> cdbs = dbs.ToList();
                            XmlElement ap = null;
                            // The RBSWebAppInfo element is created only when there are unlisted
                            // databases. That is also the only case in which the loop below runs
                            // and appends to it.
                            if (cdbs.Count > 0)
                            {
                                ap = res.CreateElement("RBSWebAppInfo");
                                ap.SetAttribute("name", webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
                                ap.SetAttribute("id", webApp.Id.ToString());
                            }
                            foreach (var db in cdbs)
                            {
                                XmlElement dbInfo = res.CreateElement("RBSContentDBInfo");
                                dbInfo.SetAttribute("name", db.Name);
                                dbInfo.SetAttribute("id", db.Id.ToString());
                                try
                                {
                                    CommonUtility.mConfig.DBName = db.Name;
                                    CommonUtility.mConfig.DBID = db.Id;
                                    Installer installer = new Installer();
                                    installer.Run(db.ConnectionString, webApp);
                                    dbInfo.SetAttribute("status", "1");
                                }
                                catch (Exception ex)
                                {
                                    mLog.Log(JallaZa.Exception, "An error occurred when install provider in " + db.Name, ex.ToString());
                                    dbInfo.SetAttribute("status", "0");
                                }
                                ap.AppendChild(dbInfo);
                            }

                            if (ap != null)
                            {
                                cu.AppendChild(ap);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        mLog.Log(JallaZa.Error, ex.ToString());
                        processingSuccess = false;
                    }
                }

                XmlElement resEle = res.CreateElement("Response");
                resEle.SetAttribute("type", "19");
                resEle.SetAttribute("agentType2010", "4096");

                XmlElement c = res.CreateElement("Confirmation");
                // The confirmation becomes "failed" only when a per-application catch fired.
                // Failed includeNew installs are reported through their status attribute instead.
                c.SetAttribute("message", (processingSuccess) ? "succeed" : "failed");
                resEle.AppendChild(c);

                // The SORBSProvider block is added only when some web application produced
                // includeNew results.
                if (cu.ChildNodes.Count > 0)
                {
                    child.AppendChild(cu);
                    resEle.AppendChild(child);
                }

                WriteResult(resEle);


            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Exception, "An error occurred when processing install or uninstall.", ex.ToString());

            }
        }

        /// <summary>
        /// Reads the server's "AveSPBlobStore" property. It returns false when the property is
        /// absent, and otherwise true only when its string form is exactly "true", case-sensitive.
        /// </summary>
        public static bool GetServerRBSProviderStates(SPServer server)
        {
            if (server.Properties.ContainsKey("AveSPBlobStore") == false)
            {
                return false;
            }
            else
            {
                return server.Properties["AveSPBlobStore"].ToString() == "true";
            }
        }

        /// <summary>
        /// Reports the farm's blob storage as type 0 when the fixed external binary store GUID is
        /// set, 1 when IsRBSInstalled finds the provider, and -1 otherwise. The GUID test comes
        /// first, so when it matches IsRBSInstalled is not called.
        /// </summary>
        private static void GetRBSOrEBS()
        {
            mLog.Log(JallaZa.Verbose, "Get RBS/EBS type.");
            try
            {
                int type = -1;
                bool isEBS = SPFarm.Local.ExternalBinaryStoreClassId == new Guid("{93227a84-1e52-47f4-b758-210d37433b7f}");
                if (isEBS)
                {
                    type = 0;
                }
                else if (IsRBSInstalled())
                {
                    type = 1;
                }
                XmlDocument res = new XmlDocument();
                XmlElement resEle = res.CreateElement("Response");
                resEle.SetAttribute("type", "19");
                resEle.SetAttribute("agentType2010", "4096");//agent


                XmlElement child = res.CreateElement("SORBSProvider");
                child.SetAttribute("type", type.ToString());

                resEle.AppendChild(child);
                WriteResult(resEle);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Exception, "Error occurred when get RBS/EBS type", ex.ToString());
            }
        }

        /// <summary>
        /// Reads the "dsn" connection string from the registry, loads the Properties column of
        /// every Objects row with the fixed ClassId, and parses each value as XML. Any exception,
        /// including a missing registry key or malformed XML, returns false.
        /// </summary>
        private static bool IsRBSInstalled()
        {
            try
            {
                DataTable dt = new DataTable();
                string connectionString = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SoftWare")
                                     .OpenSubKey("Microsoft").OpenSubKey("Shared tools")
                                     .OpenSubKey("Web Server Extensions").OpenSubKey("14.0")
                                     .OpenSubKey("Secure").OpenSubKey("ConfigDB")
                                     .GetValue("dsn").ToString();
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandText = "SELECT Properties FROM Objects WHERE ClassId='3D4F5451-1735-48BB-B920-76C1EC240B1D' ";
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);
                        sda.Fill(dt);
                    }
                }
                if (dt == null || dt.Rows.Count == 0)
                {
                    return false;
                }

                foreach (DataRow row in dt.Rows)
                {
                    if (row["Properties"] != null)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(row["Properties"].ToString());
                        // Only the first object element whose type contains
                        // SPRemoteBlobStorageSetting is checked in each row.
                        var items = from XmlElement item in doc.GetElementsByTagName("object")
                                    where item.GetAttribute("type").Contains("Microsoft.SharePoint.Administration.SPRemoteBlobStorageSetting")
                                    select item;

                        IList<XmlElement> elements = items.ToList();
                        if (elements.Count != 0)
                        {
                            // Collects the child elements that are either m_fInstalled with text
                            // "True" or m_providerName equal to mConfig.ProviderName, compared
                            // case-sensitively. A count of 2 means both conditions were found in
                            // the same setting.
                            var installeds = from XmlElement item in elements[0].ChildNodes
                                             where (item.GetAttribute("name") == "m_fInstalled" && item.InnerText == "True")
                                             || (item.GetAttribute("name") == "m_providerName"
                                             && item.InnerText == CommonUtility.mConfig.ProviderName)
                                             select item;
                            IList<XmlElement> installedsl = installeds.ToList();

                            if (installedsl.Count == 2)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Tries to load the named SqlRemoteBlobs assembly and checks its file version. A load
        /// failure returns false rather than throwing.
        /// </summary>
        private static bool AssemblyInstalled
        {
            get
            {
                try
                {
                    Assembly ass = Assembly.Load("Microsoft.Data.SqlRemoteBlobs, Version=10.50.0.0, Culture=neutral, PublicKeyToken=89845dcd8080cc91");
                    AssemblyName ad = AssemblyName.GetAssemblyName(ass.Location);
                    if (ad.Version.Major >= 10 && ad.Version.Minor >= 50)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes any earlier response, then writes the element's OuterXml with no XML
        /// declaration. A second call in the same request replaces the first response. Errors are
        /// logged and not rethrown, so the caller cannot tell whether the file was written.
        /// </summary>
        private static void WriteResult(XmlElement ele)
        {
            try
            {
                if (File.Exists(CommonUtility.mConfig.AveMessageResponsePath))
                {
                    File.Delete(CommonUtility.mConfig.AveMessageResponsePath);
                }

                using (FileStream fs = new FileStream(CommonUtility.mConfig.AveMessageResponsePath, FileMode.Create))
                {

                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(ele.OuterXml);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Error("error occurred when writing result", ex);
            }
        }
    }

    /// <summary>
    /// Plain holder for the three content database values used by ProcessInstallOrUninstall, so
    /// that filtering and installer calls work on a fixed snapshot.
    /// </summary>
    public class ContentDBInfo
    {
        public string ConnectionString { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
