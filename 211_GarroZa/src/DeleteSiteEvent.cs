/*
 * Intercepts SharePoint site collection and subsite deletions, cancels them, and asks a remote
 * backup server to back up the content first. Each handler runs elevated, marks the title with an
 * in-progress notice, reads the install path from the registry and connection settings from config
 * files, then sends an XML request and waits for the XML reply. When the reply's first child
 * carries a nonzero type attribute, the handler removes the notice, stores a BackedUp property and
 * deletes the item itself. That property lets the re-raised event pass the deletion through. The
 * instance fields carry configuration from the loaders to the request builders, so
 * GetRootDirectory must run before LoadEnvironment on every call.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using System.Net.Sockets;
using System.Net;
using Microsoft.SharePoint.Workflow;
using System.Reflection;
using System.Xml;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;
using Ralmeno.Common;


namespace GarroZa
{
    internal class DeleteSiteEvent : SPWebEventReceiver
    {
        /// <summary>
        /// Install directory read from the registry by GetRootDirectory; LoadEnvironment and
        /// GetSiteBinFlag build their config file paths from it.
        /// </summary>
        string mRootDir = string.Empty;
        /// <summary>
        /// Backup server host (here) and port (serverPort), taken from the first child element of
        /// VCEnv.cfg's root by LoadEnvironment and passed to AveNetwork.Connect.
        /// </summary>
        string mServerName = string.Empty;
        /// <summary>
        /// Farm name written into every request's farmName attribute; stays empty when VCEnv.cfg
        /// has no FarmName attribute.
        /// </summary>
        string mFarmName = string.Empty;
        /// <summary>
        /// Agent name and address sent in each request; LoadEnvironment fills them from config or,
        /// when blank, from DNS.
        /// </summary>
        string hostName = string.Empty;
        string hostFullName = string.Empty;
        int serverPort;
        /// <summary>
        /// Logger shared by both handlers and the helpers; failures in any step are reported
        /// through it rather than rethrown to SharePoint.
        /// </summary>
        EvtaBex mLog = new EvtaBex(MethodBase.GetCurrentMethod().DeclaringType, "GarroZa");
        /// <summary>
        /// Handles a site collection deletion. The first delete is cancelled and turned into a
        /// backup request. Only after the server confirms does the handler call Delete itself,
        /// which raises this event again and passes through the BackedUp check.
        /// </summary>
        public override void SiteDeleting(SPWebEventProperties properties)
        {
            mLog.Info("Begin DocAve site bin ");
            AveNetwork mWork = null;
            SPSite mSite = null;
            try
            {
                // Inside RunWithElevatedPrivileges, an SPSite opened within this delegate runs
                // with the application pool identity, so the title and property updates below do
                // not depend on the deleting user's rights.
                SPSecurity.CodeToRunElevated debsite = delegate
                {
                    #region check back
                    string siteUrl = properties.Web.Site.Url.ToString();
                    // For a host-named site on https, the event's own site object is reused;
                    // otherwise a new site is opened by ID inside the elevated context. The
                    // finally block disposes only the latter.
                    if (properties.Web.Site.HostHeaderIsSiteName && siteUrl.StartsWith("https:",StringComparison.OrdinalIgnoreCase))
                    {
                        mSite = properties.Web.Site;
                    }
                    else
                    {
                        if (mSite != null)
                        {
                            mSite.Dispose();
                        }
                        mSite = new SPSite(properties.SiteId);
                    }
                    // Second pass: the property was set just before the handler's own Delete call,
                    // so the deletion is allowed to proceed.
                    if (mSite.RootWeb.Properties.ContainsKey("BackedUp"))
                    {
                        mLog.Debug("the site : " + mSite.Url + " has been backed up ,delete now .");
                        return;
                    }

                    // CancelNoError stops the deletion without showing an error page; the site
                    // stays in place until the server reply allows the later Delete.
                    properties.Cancel = true;
                    properties.Status = SPEventReceiverStatus.CancelNoError;
                    // If an earlier attempt left SharePoint's deletion-error suffix in the title,
                    // it is swapped for the in-progress notice, in both the English and the
                    // Japanese forms.
                    if (mSite.RootWeb.Title.Contains("(A problem occurred while deleting this site, contact your SharePoint administrator)") 
                        || mSite.RootWeb.Title.Contains("(このサイトを削除中にエラーが発生しました。管理者に連絡してください。)"))
                    {
                        mSite.RootWeb.Title = mSite.RootWeb.Title.Replace("(A problem occurred while deleting this site, contact your SharePoint administrator)", "(This site is being backed up by RalmeNo before being deleted, please wait...)");
                        mSite.RootWeb.Title = mSite.RootWeb.Title.Replace("(このサイトを削除中にエラーが発生しました。管理者に連絡してください。)", "(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)");
                        mSite.RootWeb.Update();
                    }
                    // Appends the notice only once, and only for language 1033 (English) or 1041
                    // (Japanese); titles in other languages are left unmarked.
                    if (!mSite.RootWeb.Title.Contains("This site is being backed up by RalmeNo before being deleted, please wait...") && mSite.RootWeb.Language == 1033)
                    {
                        mSite.RootWeb.Title += "(This site is being backed up by RalmeNo before being deleted, please wait...)";
                        mSite.RootWeb.Update();
                    }
                    else if(!mSite.RootWeb.Title.Contains("(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)") && mSite.RootWeb.Language == 1041)
                    {
                        mSite.RootWeb.Title += "(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)";
                        mSite.RootWeb.Update();
                    }
                    #endregion

                    // Order matters: LoadEnvironment builds its config path from the directory
                    // that GetRootDirectory sets. A failure in LoadEnvironment or the connection
                    // escapes to the outer catch, so the deletion stays cancelled and the notice
                    // stays in the title.
                    GetRootDirectory();
                    LoadEnvironment();
                    // Connect to AveServerEE
                    mWork = AveNetwork.Connect(mServerName, serverPort);
                    mWork.ReceiveTimeOut = 30000;

                    //make backup request message
                    string message = this.MakeBackupRequest(mSite, properties);
                    mLog.Info("Send backup request xml to Server  " + message);
                    //send message to AveServer and get result
                    mWork.SendMessage(message);
                    // Blocks for the reply, bounded by the receive timeout set above.
                    string result = mWork.ReceiveMessage();
                    mLog.Info("Receive backup request xml from Server  " + result);

                    #region check server back
                    try
                    {
                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(result);
                        XmlElement element = (XmlElement)xmlDoc.DocumentElement.ChildNodes[0];
                        if (element.HasAttribute("type"))
                        {
                            bool str = false;
                            // The type attribute is parsed as an integer and any nonzero value
                            // counts as success: "1" deletes the site, while "0" leaves it
                            // cancelled. A non-numeric value throws and is logged by the catch
                            // below.
                            str = Convert.ToBoolean( int.Parse( element.GetAttribute("type")));
                            if (str)
                            {
                                mSite.RootWeb.Title = mSite.RootWeb.Title.Replace("(This site is being backed up by RalmeNo before being deleted, please wait...)", "");
                                mSite.RootWeb.Title = mSite.RootWeb.Title.Replace("(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)", "");
                                mSite.RootWeb.Update();
                                // The BackedUp flag must be saved before Delete, because Delete
                                // re-raises SiteDeleting and the check at the top lets it through
                                // only when the flag exists.
                                mSite.RootWeb.Properties.Add("BackedUp", "true");
                                mSite.RootWeb.Properties.Update();
                                mSite.Delete(false);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        mLog.Error("Error in precess Delete Site Event when get message from server " + e.ToString());
                    }
                    #endregion

                };
                // Exceptions thrown inside the delegate propagate out of RunWithElevatedPrivileges
                // to the catch below.
                SPSecurity.RunWithElevatedPrivileges(debsite);
            }
            catch (Exception ex)
            {
                mLog.Error("An error occurred while precess deleting site event  " + ex.ToString());
            }
            finally
            {
                if (mWork != null)
                {
                    mWork.Shutdown();

                }
                // Runs even when the delegate threw partway, so the connection and any site this
                // receiver opened are released on every path. The event's own site is left to its owner.
                if (mSite != null && !object.ReferenceEquals(mSite, properties.Web.Site))
                {
                    mSite.RootWeb.Dispose();
                    mSite.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles deletion of a single web. Webs that still have subwebs are let through
        /// unchanged. Leaf webs follow the same cancel, mark, back up and re-delete cycle as
        /// SiteDeleting, using the web's own property bag and title.
        /// </summary>
        public override void WebDeleting(SPWebEventProperties properties)
        {
            mLog.Info("Begin DocAve Web Recycle Bin ");
            AveNetwork mWork = null;
            try
            {
                SPSecurity.CodeToRunElevated debweb = delegate
                {
                    // The site is reopened from the web's URL inside the elevated delegate, and
                    // OpenWeb returns the web at that URL; both are disposed by the using blocks.
                    using (SPSite mSite = new SPSite(properties.Web.Url))
                    {

                        using (SPWeb mWeb = mSite.OpenWeb())
                        {
                            // Any web with child webs skips the backup entirely and is deleted
                            // normally.
                            if (mWeb.Webs.Count != 0)
                            {
                                properties.Status = SPEventReceiverStatus.Continue;
                            }
                            else
                            {
                                #region check backup
                                if (mWeb.Properties.ContainsKey("BackedUp"))
                                {
                                    properties.Status = SPEventReceiverStatus.Continue;
                                    mLog.Debug("the site : " + mWeb.Url + " has been backed up ,delete now .");
                                    return;
                                }

                                properties.Cancel = true;
                                properties.Status = SPEventReceiverStatus.CancelNoError;
                                if (mWeb.Title.Contains("(A problem occurred while deleting this site, contact your SharePoint administrator)") ||
                                    mWeb.Title.Contains("(このサイトを削除中にエラーが発生しました。管理者に連絡してください。)"))
                                {
                                    mWeb.Title = mWeb.Title.Replace("(A problem occurred while deleting this site, contact your SharePoint administrator)", "(This site is being backed up by RalmeNo before being deleted, please wait...)");
                                    mWeb.Title = mWeb.Title.Replace("(このサイトを削除中にエラーが発生しました。管理者に連絡してください。)", "(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)");
                                    mWeb.Update();
                                }
                                if (!mWeb.Title.Contains("This site is being backed up by RalmeNo before being deleted, please wait...") && mWeb.Language == 1033)
                                {
                                    mWeb.Title += "(This site is being backed up by RalmeNo before being deleted, please wait...)";
                                    mWeb.Update();
                                }
                                else if (!mWeb.Title.Contains("(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)") && mWeb.Language == 1041)
                                {
                                    mWeb.Title += "(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)";
                                    mWeb.Update();
                                }
                                #endregion

                                // As in SiteDeleting, the root directory must be read before the
                                // environment file.
                                GetRootDirectory();
                                LoadEnvironment();
                                // Connect to AveServerEE
                                mWork = AveNetwork.Connect(mServerName, serverPort);
                                mWork.ReceiveTimeOut = 30000;

                                //make backup request message
                                string message = this.MakeBackupRequest(mWeb, properties);
                                mLog.Info("Send backup request xml to Server  " + message);
                                //send message to AveServer and get result
                                mWork.SendMessage(message);
                                string result = mWork.ReceiveMessage();
                                mLog.Info("Receive backup request xml from Server  " + result);

                                #region check server backup
                                // If parsing or the server reply fails here, the web stays
                                // cancelled with the in-progress notice in its title.
                                try
                                {
                                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                                    xmlDoc.XmlResolver = null;
                                    xmlDoc.LoadXml(result);
                                    XmlElement element = (XmlElement)xmlDoc.DocumentElement.ChildNodes[0];
                                    if (element.HasAttribute("type"))
                                    {
                                        bool str = false;
                                        str = Convert.ToBoolean(int.Parse(element.GetAttribute("type"))); 
                                        if (str)
                                        {
                                            mWeb.Title = mWeb.Title.Replace("(This site is being backed up by RalmeNo before being deleted, please wait...)", "");
                                            mWeb.Title = mWeb.Title.Replace("(このサイトは DocAve が削除前のバックアップを実行しています。しばらくお待ちください。)", "");
                                            mWeb.Update();
                                            mWeb.Properties.Add("BackedUp", "true");
                                            mWeb.Properties.Update();
                                            // Raises WebDeleting again; the BackedUp property on
                                            // this web makes that pass return with Continue.
                                            mWeb.Delete();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                #endregion
                            }

                        }
                    }
                };
                SPSecurity.RunWithElevatedPrivileges(debweb);
            }
            catch (Exception ex)
            {
                mLog.Error("An error occurred  while precess deleting web event  " + ex.ToString());
            }
            finally
            {
                if (mWork != null)
                {
                    mWork.Shutdown();

                }
            }
        }

        /// <summary>
        /// Builds the request for a whole site collection: a Request element of type 226 wrapping
        /// one SiteBinBackup element with nodeType 100. The level comes from the template check or
        /// from the site's size via GetSiteBinFlag.
        /// </summary>
        private string MakeBackupRequest(SPSite mSite, SPWebEventProperties properties)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement item1 = xmlDoc.CreateElement("Request");
            item1.SetAttribute("type", "226");
            SPWebApplication webapp = SPWebApplication.Lookup(new Uri(mSite.Url));
            XmlElement item2 = xmlDoc.CreateElement("SiteBinBackup");
            item2.SetAttribute("farmName", mFarmName);
            item2.SetAttribute("nodeType", "100");
            try
            {
                // Sites whose root web uses the BLANKINTERNET template with ID 0x35 always get
                // level 200. If reading the template throws, the size-based level is used instead.
                if (mSite.RootWeb.WebTemplate.Equals("BLANKINTERNET", StringComparison.OrdinalIgnoreCase) && mSite.RootWeb.WebTemplateId == 0x35)
                {
                   item2.SetAttribute("level", "200");
                }
                else
                {
                    item2.SetAttribute("level", Convert.ToString(this.GetSiteBinFlag(mSite)));
                }
            }
            catch
            {
                item2.SetAttribute("level", Convert.ToString(this.GetSiteBinFlag(mSite)));
            }
            item2.SetAttribute("agentAddress", hostFullName);
            item2.SetAttribute("agentName", hostName);
            // The web application's default-zone response URL identifies the web application to
            // the server.
            item2.SetAttribute("webAppName", webapp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
            item2.SetAttribute("siteCollectionName", mSite.Url);

            item2.SetAttribute("deletedBy", properties.UserLoginName);
            item2.SetAttribute("siteBinType", "0");
            item2.SetAttribute("spVersion", "2");

            item1.AppendChild(item2);
            return item1.OuterXml;

        }
        /// <summary>
        /// Builds the request for one web. It uses the same envelope, but nodeType and level are
        /// fixed at 200, and a siteName attribute holds the web's path below the site collection.
        /// </summary>
        private string MakeBackupRequest(SPWeb mWeb, SPWebEventProperties properties)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlElement element = xmlDoc.CreateElement("Request");
            element.SetAttribute("type", "226");

            SPWebApplication webapp = SPWebApplication.Lookup(new Uri(mWeb.Site.Url));

            XmlElement sitebin = xmlDoc.CreateElement("SiteBinBackup");
            sitebin.SetAttribute("farmName", mFarmName);
            sitebin.SetAttribute("nodeType", "200");
            sitebin.SetAttribute("level", "200");
            sitebin.SetAttribute("agentAddress", hostFullName);
            sitebin.SetAttribute("agentName", hostName);
            sitebin.SetAttribute("webAppName", webapp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString());
            sitebin.SetAttribute("siteCollectionName", mWeb.Site.Url);
            sitebin.SetAttribute("siteName", mWeb.Url.Substring(mWeb.Url.IndexOf(mWeb.Site.Url) + mWeb.Site.Url.Length + 1));
            sitebin.SetAttribute("deletedBy", properties.UserLoginName);
            sitebin.SetAttribute("siteBinType", "0");
            sitebin.SetAttribute("spVersion", "2");

            element.AppendChild(sitebin);
            return element.OuterXml;

        }
        /// <summary>
        /// Reads the install path from HKLM. A missing key leaves hkml null; the resulting
        /// exception is logged and mRootDir keeps its previous value.
        /// </summary>
        private void GetRootDirectory()
        {
            try
            {
                RegistryKey hkml = null;
                hkml = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5", false);
                this.mRootDir = (string)hkml.GetValue("path");
            }
            catch (Exception ex)
            {
                mLog.Error("Error in get root directory :" + ex.ToString()); 
            }
        }
        /// <summary>
        /// Returns 201 when the threshold is 0 or the site is smaller than the configured threshold
        /// in megabytes, and 200 otherwise.
        /// </summary>
        private int GetSiteBinFlag(SPSite site)
        {
            // Usage.Storage is in bytes; dividing by 1024 twice gives whole megabytes, rounded
            // down.
            long siteSize = site.Usage.Storage / 1024 / 1024;
            int level = 0;
            // Default threshold of 15360 MB, used when Env.cfg lacks the attribute or cannot be
            // read.
            int siteBinFlag = 15 * 1024;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(mRootDir + "\\data\\SP2007\\Env.cfg");
                XmlElement element = xmlDoc.DocumentElement;
                if (element.HasAttribute("siteBinFlag"))
                {
                    siteBinFlag = Convert.ToInt32(element.GetAttribute("siteBinFlag"));
                }
                else
                {
                    // The default is written back to Env.cfg so later calls find the attribute.
                    element.SetAttribute("siteBinFlag", siteBinFlag.ToString());
                    xmlDoc.Save(mRootDir + "\\data\\SP2007\\Env.cfg");
                }
            }
            catch(Exception e)
            {
                mLog.Warn("Get Site Bin flag failed. Reason: " + e.ToString());
            }
            // Example: with the default 15360, a 500 MB site gives 201 and a 20480 MB site gives
            // 200; a size of exactly 15360 also gives 200.
            if (siteBinFlag == 0 || siteBinFlag > siteSize)
            {
                level = 201;
            }
            else
            {
                level = 200;
            }
            return level;
        }
        /// <summary>
        /// Reads VCEnv.cfg under the install directory: the farm name and agent identity come from
        /// the root element, and the backup server host and port from its first child. Parse
        /// failures here are not caught and reach the handler's outer catch.
        /// </summary>
        private void LoadEnvironment()
        {
            //Load v5 configurations
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(mRootDir + "\\data\\VCEnv.cfg");
            XmlElement root = (XmlElement)xmlDoc.FirstChild;
            if (root.HasAttribute("FarmName"))
            {
                mFarmName = root.GetAttribute("FarmName");
            }
            try
            {
                hostName = root.GetAttribute("agentName");
            }
            catch
            { }
            // GetAttribute returns an empty string for a missing attribute, so this length check
            // is what triggers the DNS fallback.
            if (hostName == null || hostName.Length <= 0)
            {
                hostName = Dns.GetHostName();
            }
            try
            {
                hostFullName = root.GetAttribute("agentAddress");
            }
            catch
            { }
            // With no configured address, the agent name is resolved through DNS and the resolved
            // host name is used.
            if (hostFullName == null || hostFullName.Length <= 0)
            {
                IPHostEntry hostEnty = Dns.GetHostEntry(hostName);
                hostFullName = hostEnty.HostName;
            }

            XmlElement bindserver = (XmlElement)root.FirstChild;

            // int.Parse throws when the port attribute is absent or non-numeric.
            serverPort = int.Parse(bindserver.GetAttribute("port"));
            mServerName = bindserver.GetAttribute("host");
        }
    }
}
