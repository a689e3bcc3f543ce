/*
 * Checks that the account named in an optional user.txt is a SharePoint farm administrator, then
 * discovers the farm's components and saves them as an XML catalog in the folder given as the
 * first argument. If user.txt exists and its account is not in the group, a hidden catalog is
 * written and discovery is skipped. Otherwise the service environment is initialized, discovery
 * builds a node tree, the tree is turned into XML, and the root element gets childFarm, parentFarm
 * and show attributes before being saved. Any exception is logged as critical instead of being
 * thrown.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Common;
using Ralmeno.Sms;
using System.Security.Principal;
using System.Xml;
using System.IO;


namespace Ralmeno.Sms
{
    [AveVersion("$Revision: 103703 $")]
    class AveSPFarm2007Browser
    {



        /// <summary>
        /// Logger shared by Main, keyed by reflection to the type that declares this field.
        /// </summary>
        private static EvtaBex mLog =
        EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// args[0] is a folder path used for both user.txt and FarmDiscoveryResult.xml; args[1]
        /// equal to "1" turns on MOSS admin discovery. Missing arguments raise an exception that
        /// the catch block logs.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                mLog.Log(JallaZa.Error, "AveSPFarm2000037", "");

                //this condition will check the user name in user.txt
                //will check the admin user name with farm user name.
                if (System.IO.File.Exists(args[0] + "\\user.txt"))
                {
                    string lFarm = System.IO.File.ReadAllText(args[0] + "\\user.txt", System.Text.Encoding.UTF8);
                    bool match = false;
                    
                    // First site of the local Central Administration web application, whose root
                    // web holds the "Farm Administrators" group.
                    SPSite WebServiceSite = SPAdministrationWebApplication.Local.Sites[0];

                    foreach(SPUser lUser in WebServiceSite.RootWeb.Groups["Farm Administrators"].Users)
                    { 
                        // Both sides are lowercased, so case is ignored, but the whole file text
                        // is compared and must hold only the login name.
                        if (lUser.LoginName.ToLower() == lFarm.ToLower())
                        {
                            match = true;
                            break;
                        }
                    }

                    WebServiceSite.RootWeb.Dispose();
                    WebServiceSite.Dispose();

                    if (!match)
                    {
                        // show="false" marks the catalog as hidden, with no parent farm.
                        System.IO.File.WriteAllText(args[0] + "\\FarmDiscoveryResult.xml", "<BackupCatalog childFarm=\"false\" parentFarm=\"\"  show=\"false\"  />", System.Text.Encoding.UTF8);
                        mLog.Log(JallaZa.Error, "AveSPFarm2000053", "");
                        return;
                    }
                }


                bool isMOSSAdminInstalled = (args[1] == "1");
                ServiceEnvironment lServiceEnv = new ServiceEnvironment();
                lServiceEnv.initialize();
                FarmDiscovery lFarmDiscovery = new FarmDiscovery();
                lFarmDiscovery.DiscoverFarmComponents(isMOSSAdminInstalled);
                string lResultFile = BackupTreeUtility.BackupNodeToBackupCatalogXml(lFarmDiscovery.RootNode);
                // Registered before IsMOSSInstallation and the Invoker calls below, which reach
                // Office Server types by name.
                SharePointDLLs.RegisterWithInvoker();
                XmlDocument lTemp = new XmlDocument();
                lTemp.LoadXml(lResultFile);

                if (SharePointDLLs.IsMOSSInstallation())
                {
                    //get the Farm properitis
                    object _lFarm = Invoker.GetStaticProperty("Microsoft.Office.Server.Administration.ServerFarm", "Local");

                    // When no farm object is returned, this code sets neither childFarm nor
                    // parentFarm.
                    if (_lFarm != null)
                    {
                        var child = (bool)Invoker.GetProperty(_lFarm, "IsChildFarm");

                        if (child == true)
                        {
                            lTemp.DocumentElement.SetAttribute("childFarm", "true");
                            var parentFarm = (string)Invoker.GetProperty(_lFarm, "ParentFarmConnectionString");
                            var connectionStr = new SqlConnectionStringBuilder();
                            connectionStr.ConnectionString = parentFarm;                            
                            // The farm's registered name plus a suffix; a farm named "Farm1" gives
                            // "Farm1 - Parent Farm".
                            var parentFarmName = RegisterParameters.mFarmName + " - Parent Farm";
                            lTemp.DocumentElement.SetAttribute("parentFarm", parentFarmName);
                        }
                        else
                        {
                            lTemp.DocumentElement.SetAttribute("childFarm", "false");
                            lTemp.DocumentElement.SetAttribute("parentFarm", "");
                        }

                    }
                }
                else
                {
                    lTemp.DocumentElement.SetAttribute("childFarm", "false");
                    lTemp.DocumentElement.SetAttribute("parentFarm", "");
                }

                lTemp.DocumentElement.SetAttribute("show", "true");
                // Only the root element's outer XML is kept, so any XML declaration is dropped.
                lResultFile = lTemp.DocumentElement.OuterXml;

                System.IO.File.WriteAllText(args[0] + "\\FarmDiscoveryResult.xml", lResultFile, System.Text.Encoding.UTF8);

                mLog.Log(JallaZa.Error, "AveSPFarm2000101", "");
            }
            catch (Exception ex)
            {
                // A failure before the final write means this run saves no result file.
                mLog.Log(JallaZa.Critical, "AveSPFarm2000105", ex.Message, ex.Message, ex.StackTrace);
            }
        }
    }
}
