/*
 * Main runs only when the runtime check returns 1 and exactly four arguments are given: args[0] is
 * a root folder, args[1] a site URL, args[2] a connection string and args[3] a mode. It first
 * makes sure a fixed set of files exists under the root's Config folder. It then reads every row
 * of NorreZo4_SPProperty, appending one "Property_Id:value" line per row to Setting.txt. Under
 * elevated privileges it opens the site, passes its owner groups to FarmAccountUser.GetFarmUser,
 * and in "Design" mode rewrites the account XML on the Central Administration design list item.
 * Any exception closes the database objects that were created and writes the message and stack
 * trace to Log\Log.txt under args[0].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Xml;

namespace NorveRa
{
    internal partial class Program
    {
        /// <summary>
        /// Seconds, so one hour; applied to the property query so a slow database is not cut off at
        /// the default timeout.
        /// </summary>
        private const int COMMAND_TIMEOUT = 3600;

        /// <summary>
        /// Taken from args[2]; at the end of Design mode the same string is also tested as a file
        /// path, and that file is deleted when it exists and is non-empty.
        /// </summary>
        private static string mConnectionString;

        /// <summary>
        /// The connection, command and reader are static fields so the catch block can close
        /// whichever of them was created before a failure.
        /// </summary>
        private static SqlConnection mConn;

        private static SqlCommand mCmd;

        private static SqlDataReader mDataReader;

        /// <summary>
        /// Created before the elevated delegate runs; the delegate loads the design account XML
        /// into it and edits its nodes in place.
        /// </summary>
        private static XmlDocument xDoc;

        /// <summary>
        /// Id of the row currently being read, passed to MyGetPropertyValue for rows marked
        /// deleted.
        /// </summary>
        private static string propertyId;

        public static List<string> checkList;

        public static List<string> searchList;

        public static Hashtable mFarmUser = new Hashtable();

        /// <summary>
        /// Opened from args[1] inside the elevated delegate.
        /// </summary>
        private static SPSite site;

        private static SPWeb web;

        private static StringBuilder sizeInfo;

        /// <summary>
        /// Set to args[0] plus "\Config"; every file path built in Main sits under it.
        /// </summary>
        public static string mRootDir;

        public static XmlDocument doc;

        /// <summary>
        /// Delegate handed to RunWithElevatedPrivileges; its body is the whole SharePoint part of
        /// Main.
        /// </summary>
        private static SPSecurity.CodeToRunElevated c;

        static void Main(string[] args)
        {
            List<Assembly> searchAssemblies = Invoker.RelatedAssemblies;
            try
            {
                // All work depends on this returning 1; otherwise Main returns without touching
                // files or the database.
                if (EmRuntime__.__emruntime_gxxx() == 1)
                {
                    List<string> filePath = new List<string>();
                    // Any other argument count skips everything without logging.
                    if (args.Length == 4)
                    {
                        mConnectionString = args[2];
                        mConn = new SqlConnection(mConnectionString);
                        string sql = "Select * from NorreZo4_SPProperty";
                        mCmd = new SqlCommand(sql, mConn);
                        mCmd.CommandTimeout = COMMAND_TIMEOUT;
                        mConn.Open();
                        // The reader is opened here but only consumed after the config files are
                        // ensured below.
                        mDataReader = mCmd.ExecuteReader();
                        xDoc = new XmlDocument();
                        // Example: args[0] "C:\App" gives "C:\App\Config" and
                        // "C:\App\Config\Setting.txt".
                        mRootDir = args[0] + "\\Config";
                        if (!Directory.Exists(mRootDir))
                        {
                            Directory.CreateDirectory(mRootDir);
                        }
                        string path = mRootDir + "\\Setting.txt";
                        string taskPath = mRootDir + "\\Task.txt";
                        string startServedTimePath = mRootDir + "\\StartServedTime.txt";
                        string stopServedTimePath = mRootDir + "\\StopServedTime.txt";
                        string historyPath = mRootDir + "\\History.xml";
                        string maxLogSizePath = mRootDir + "\\MaxLogSize.txt";
                        string settingPath = mRootDir + "\\Setting.xml";
                        string settingSizePath = mRootDir + "\\Setting_size.xml";
                        string recentPath = mRootDir + "\\Setting_Recent.xml";
                        string searchSizePath = mRootDir + "\\Setting_Search_size.txt";
                        string sampleSizePath = mRootDir + "\\Setting_Sample_size.txt";
                        string backUp1003 = mRootDir + "\\1003_backup.xml.arc";
                        string exportConfig = mRootDir + "\\ExportConfig.xml";
                        string mailSmptPath = mRootDir + "\\MailInfo.txt";
                        filePath.Add(path);
                        filePath.Add(taskPath);
                        filePath.Add(startServedTimePath);
                        filePath.Add(stopServedTimePath);
                        filePath.Add(historyPath);
                        filePath.Add(maxLogSizePath);
                        filePath.Add(settingPath);
                        filePath.Add(settingSizePath);
                        filePath.Add(recentPath);
                        filePath.Add(searchSizePath);
                        filePath.Add(sampleSizePath);
                        filePath.Add(backUp1003);
                        filePath.Add(exportConfig);
                        filePath.Add(mailSmptPath);
                        // Creates each missing file empty and closes the handle at once so later
                        // FileStream and FileInfo calls can open it; existing files keep their
                        // content.
                        foreach (string item in filePath)
                        {
                            if (!File.Exists(item))
                            {
                                File.Create(item).Close();
                            }
                        }
                        // Setting.txt is not cleared first, so each run appends its lines after
                        // any left by earlier runs.
                        while (mDataReader.Read())
                        {
                            propertyId = mDataReader["Property_Id"].ToString();
                            // A deleted row writes "Id:" with no value, and only when
                            // MyGetPropertyValue returns something non-empty for that id; other
                            // rows write "Id:" followed by Configuration_Value decrypted with
                            // Constants.Encryptkey.
                            if (Convert.ToBoolean(mDataReader["Is_Delete"]) == true)
                            {
                                if (!string.IsNullOrEmpty(MyGetPropertyValue(propertyId)))
                                {
                                    // Reopened in append mode for each row; the using blocks flush
                                    // and release the file before the next row.
                                    using (FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write))
                                    {
                                        using (StreamWriter writer = new StreamWriter(fs))
                                        {
                                            writer.WriteLine(mDataReader["Property_Id"].ToString() + ":");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                using (FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write))
                                {
                                    using (StreamWriter writer = new StreamWriter(fs))
                                    {
                                        writer.WriteLine(mDataReader["Property_Id"].ToString() + ":" + Utility.DecryptText(mDataReader["Configuration_Value"].ToString(), Constants.Encryptkey));
                                    }
                                }
                            }
                        }
                        // Closed before the elevated code runs.
                        if (mDataReader != null) mDataReader.Close();
                        // Runs through RunWithElevatedPrivileges, so the SPSite objects opened
                        // inside use the elevated identity.
                        c = new SPSecurity.CodeToRunElevated(delegate()
                        {
                            site = new SPSite(args[1]);
                            web = site.OpenWeb();
                            SPGroupCollection groups = web.Site.OwnerGroups;
                            FarmAccountUser.GetFarmUser(groups);
                            // Ordinal, case-sensitive match; any other mode stops after
                            // GetFarmUser.
                            if (args[3].Equals("Design"))
                            {
                                // First site of the first content database of the local Central
                                // Administration web application; an empty collection throws and
                                // ends in the catch block.
                                using (SPSite OASite = new SPSite(SPAdministrationWebApplication.Local.ContentDatabases[0].Sites[0].ID))
                                {
                                    using (SPWeb OAWeb = OASite.OpenWeb())
                                    {
                                        SPListItemCollection destColls = Utility.GetDesignAccountList(OAWeb);
                                        // Only the first list item is read and updated; its
                                        // Row_Status is captured before any change so the else
                                        // branch can write it back unchanged.
                                        string designRowStatus = destColls[0]["Row_Status"].ToString();
                                        string designConfiguration = destColls[0]["Configuration_Value"].ToString();
                                        xDoc.LoadXml(designConfiguration);
                                        // Selects XmlKey elements directly under a root XmlNode;
                                        // only the first match is used.
                                        XmlNodeList xnl = xDoc.SelectNodes("XmlNode/XmlKey");
                                        if (xnl.Count != 0)
                                        {
                                            string accUser = xnl[0].Attributes["AccUsername"].Value.ToString();
                                            string accPassword = xnl[0].Attributes["AccPassword"].Value.ToString();
                                            string accType = xnl[0].Attributes["AccType"].Value.ToString();
                                            // An empty username or password leaves the list item
                                            // untouched.
                                            if (!string.IsNullOrEmpty(accUser) && !string.IsNullOrEmpty(accPassword))
                                            {
                                                // The creation loop already made the backup file, so
                                                // in practice this runs when Setting.txt is empty,
                                                // meaning no property rows were written.
                                                if (!File.Exists(backUp1003) || new FileInfo(path).Length == 0)
                                                {
                                                    // Saves the configuration string as read, before any
                                                    // attribute is changed, so the backup keeps the
                                                    // account values that the next branch may clear.
                                                    XmlDocument backUpXDoc = new XmlDocument();
                                                    backUpXDoc.LoadXml(designConfiguration);
                                                    if (File.Exists(backUp1003))
                                                    {
                                                        File.Delete(backUp1003);
                                                    }
                                                    File.Create(backUp1003).Close();
                                                    backUpXDoc.Save(backUp1003);
                                                }
                                                // Empty Setting.txt clears the account and sets
                                                // Row_Status 2; otherwise the account values are
                                                // written back, the password passed through
                                                // EncryptText, with the original status.
                                                if (new FileInfo(path).Length == 0)
                                                {
                                                    xnl[0].Attributes["AccUsername"].Value = "";
                                                    // The password slot holds the encrypted form of an
                                                    // empty string rather than a blank value.
                                                    xnl[0].Attributes["AccPassword"].Value = Utility.EncryptText("", Constants.Encryptkey);
                                                    xnl[0].Attributes["AccType"].Value = "";
                                                    destColls[0]["Row_Status"] = 2;
                                                    destColls[0]["Configuration_Value"] = xDoc.InnerXml;
                                                    destColls[0].Update();
                                                }
                                                else
                                                {
                                                    xnl[0].Attributes["AccUsername"].Value = accUser;
                                                    // The password as read from the XML is passed
                                                    // through EncryptText before being stored.
                                                    xnl[0].Attributes["AccPassword"].Value = Utility.EncryptText(accPassword, Constants.Encryptkey);
                                                    xnl[0].Attributes["AccType"].Value = accType;
                                                    destColls[0]["Row_Status"] = designRowStatus;
                                                    destColls[0]["Configuration_Value"] = xDoc.InnerXml;
                                                    destColls[0].Update();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no XmlKey present, the value is replaced by a
                                            // fresh key holding an empty user and type and the
                                            // encrypted empty password, and Row_Status becomes 1.
                                            string accInfo = string.Format("<XmlNode><XmlKey AccUsername=\"{0}\" AccPassword=\"{1}\" AccType=\"{2}\" /></XmlNode>", "", Utility.EncryptText("", Constants.Encryptkey), "");
                                            destColls[0]["Row_Status"] = 1;
                                            destColls[0]["Configuration_Value"] = accInfo;
                                            destColls[0].Update();
                                        }
                                        if (File.Exists(mConnectionString) && new FileInfo(mConnectionString).Length != 0)
                                        {
                                            File.Delete(mConnectionString);
                                        }
                                    }
                                }
                            }
                        });
                        SPSecurity.RunWithElevatedPrivileges(c);
                    }
                }
            }
            catch (Exception e)
            {
                // Each object is closed only if it was created, since the failure may come before
                // the query.
                if (mDataReader != null) mDataReader.Close();
                if (mCmd != null) mCmd.Dispose();
                if (mConn != null) mConn.Close();
                string logPathRoot = args[0] + "\\Log";
                string logPath = args[0] + "\\Log\\Log.txt";
                if (!Directory.Exists(logPathRoot))
                {
                    Directory.CreateDirectory(logPathRoot);
                }
                if (!File.Exists(logPath))
                {
                    File.Create(logPath).Close();
                }
                // File.OpenWrite does not truncate or append: writing starts at the beginning of
                // any existing log.
                using (FileStream fs = File.OpenWrite(logPath))
                {
                    using (StreamWriter writer = new StreamWriter(fs))
                    {
                        writer.WriteLine(e.Message + ":" + e.StackTrace);
                    }
                }
            }
        }
    }
}
