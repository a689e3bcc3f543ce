/*
 * Takes a web application URL from the command line, looks up that SharePoint web application and
 * writes an XML description of its online content databases to data\ContentDatabase.txt under the
 * service environment's root directory. Main turns the outcome into the exit code: 0 on success, 1
 * when no argument is given or any step throws. Failures are logged as warnings, not rethrown.
 */
using Ralmeno.Common;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.SharePoint.Administration;

namespace PriteVel
{
    class Program
    {
        //log
        private static EvtaBex mLog = EvtaBex.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);

        //process env
        private static ServiceEnvironment mEnv = new ServiceEnvironment();

        static int Main(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                // A missing argument exits with 1 and never touches the output file.
                return 1;
            }
            // Only the first argument is used; any others are ignored.
            string strID = args[0];
            if (GetContentDbInfo(strID))
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        private static bool GetContentDbInfo(string url)
        {
            StreamWriter sw = null;
            try
            {
                mEnv.initialize();
                string strContentFileName = mEnv.mRootDir + "\\data\\ContentDatabase.txt";
                // The previous result is removed first, so if a later step throws, the file ends
                // up missing or empty rather than holding stale data.
                if (File.Exists(strContentFileName))
                {
                    File.Delete(strContentFileName);
                }

                sw = new StreamWriter(strContentFileName);

                // A malformed URL makes the Uri constructor throw, which lands in the catch and
                // returns false.
                SPWebApplication webApp = SPWebApplication.Lookup(new Uri(url));

                XmlDocument doc = new XmlDocument();
                XmlElement eResponse = doc.CreateElement("Response");
                eResponse.SetAttribute("type", "235");//235 for GetSPContentDatabase
                doc.AppendChild(eResponse);

                XmlElement eContentDBResponse = doc.CreateElement("SPContentDBResponse");
                eResponse.AppendChild(eContentDBResponse);

                XmlElement elementContentDbInfo = null;
                foreach (SPContentDatabase contentDatabase in webApp.ContentDatabases)
                {
                    // Databases that are not Online are skipped, so an application with none
                    // online still yields an empty SPContentDBResponse element.
                    if (contentDatabase.Status == SPObjectStatus.Online)
                    {
                        //generate xml
                        elementContentDbInfo = doc.CreateElement("SPContentDBInfo");
                        elementContentDbInfo.SetAttribute("id", contentDatabase.Id.ToString());
                        elementContentDbInfo.SetAttribute("name", contentDatabase.Name);
                        elementContentDbInfo.SetAttribute("currentSites", contentDatabase.CurrentSiteCount.ToString());
                        elementContentDbInfo.SetAttribute("siteLimit", contentDatabase.MaximumSiteCount.ToString());
                        eContentDBResponse.AppendChild(elementContentDbInfo);
                    }
                }

                //write to file
                sw.Write(doc.OuterXml);
                return true;
            }
            catch (Exception ex)
            {
                mLog.Warn("Exception occurred in getting content infomation :" + ex.ToString());
                return false;
            }
            finally
            {
                // sw is still null when the failure comes before the writer is opened, so Close is
                // skipped.
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }
    }
}
