using System;
using System.Collections.Generic;
using System.DirectoryServices;
using Microsoft.SharePoint.Administration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using SyroTor;

namespace IISLogConfig
{
    class Program
    {
        static void Main(string[] args)
        {
            // Two arguments are expected. The first selects restore ("0") or configure ("1") of
            // the log fields, and a second of "1" requests the Silverlight step. StartConfig
            // catches and logs its own exceptions.
            IISLogCfgOption iisOption = new IISLogCfgOption();
            iisOption.StartConfig(args);
        }
    }

    /*
     * The IIS Log Config Class
     */
    public class IISLogCfgOption
    {
        /// <summary>
        /// Static and shared by all instances. StartConfig initializes it before reading mRootDir,
        /// the folder handed to the database wrapper.
        /// </summary>
        public static Ralmeno.Common.ServiceEnvironment mServiveEnv = new Ralmeno.Common.ServiceEnvironment();
        /// <summary>
        /// Null until StartConfig creates it, so the public Config and Restore methods depend on
        /// StartConfig having run first.
        /// </summary>
        private IISLogSQLiteWrapper sqlWrapper;
        private string mServer = string.Empty;
        /// <summary>
        /// Maps a site's PreferredInstanceId, as text, to its ServerComment, and the key is
        /// appended to the W3SVC path to reach that site's metabase node. GetVirtualDirs fills it;
        /// while it is empty, every per-site loop does nothing.
        /// </summary>
        private Dictionary<string, string> mVirtualDirs = new Dictionary<string, string>();
        private string jobId = string.Empty;
        /// <summary>
        /// Holds the isIIS6 result that gates the Silverlight step.
        /// </summary>
        private bool iSIIS6;
        /// <summary>
        /// Writing needs the "SyroTor" source on the "Ralmeno" log; creating a missing source
        /// needs administrative rights.
        /// </summary>
        private EventLog m_Logger = new EventLog("Ralmeno", ".", "SyroTor");
        /*
         * constructor
         */
        public IISLogCfgOption()
        {
            mServer = "localhost";  //Use the local machine
        }
        /*
         * startConfig
         */
        public void StartConfig(string[] op)
        {
            try
            {
                // Reads op[0] and op[1] before anything else. With fewer than two arguments this
                // throws, the catch below logs it and no step runs.
                m_Logger.WriteEntry("The Parameters : args[0] = " + op[0] + " and args[1] = " + op[1], EventLogEntryType.Information);
                // mRootDir is read on the next line, so the environment must be initialized before
                // the wrapper is built.
                mServiveEnv.initialize();
                sqlWrapper = new IISLogSQLiteWrapper(mServiveEnv.mRootDir, "IISLogCfgDB");
                
                // Must come before every operation below, because each one iterates only the ids
                // collected here.
                GetVirtualDirs();       //Get All the VirtualDirs
                
                iSIIS6 = isIIS6();
                
                // A first argument other than "0" or "1" skips the log-fields step but still
                // allows the Silverlight step.
                if (op[0].Equals("0"))  //Call Restore IISLog Operation
                {
                    m_Logger.WriteEntry("fields restore begin", EventLogEntryType.Information);
                    RestoreIISLogFields();
                }
                else if (op[0].Equals("1"))     //Configure IISLog
                {
                    m_Logger.WriteEntry("fields config begin", EventLogEntryType.Information);
                    ConfigIISLogFields();
                }
                m_Logger.WriteEntry("is iis6:" + iSIIS6.ToString() + " " + "is iis7:" + isIIS7().ToString(), EventLogEntryType.Information);
            
                // The Silverlight step runs only when the second argument is "1" and inetinfo.exe
                // reports a version beginning with "6". Otherwise the result above is only logged.
                if (op[1].Equals("1") && iSIIS6)
                {
                    m_Logger.WriteEntry("silverlight config begin", EventLogEntryType.Information);
                    ConfigIISLogSilverlight();
                }
                sqlWrapper.Dispose();
                m_Logger.WriteEntry("IISLog Config complete.", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                // An exception from argument access, the SharePoint lookup, the version check or
                // the database setup ends the run here.
                m_Logger.WriteEntry("Start Config failed. reason : " + ex.ToString(), EventLogEntryType.Error);
            }
        }
        /*
         * restore IIS log fields config
         */
        public void RestoreIISLogFields()
        {
            // Writes back the LogType, LogPluginClsid and LogExtFileFlags values saved by
            // ConfigIISLogFields for each site whose fields flag is nonzero, then clears that flag
            // so a later restore skips the site.
            Dictionary<string,string> dictFields=new Dictionary<string,string>();
            string path = "IIS://" + mServer + "/W3SVC";
            bool isRight = true;
            // A single try covers the whole loop, so an exception for one site stops processing of
            // the remaining sites. One example is a saved row that lacks a key indexed in the log
            // line below.
            try
            {
                foreach (string wa in mVirtualDirs.Keys)
                {
                        int mFieldsFlag = sqlWrapper.GetFalg(0, wa);
                        if (mFieldsFlag != 0)
                        {
                            dictFields.Clear();
                                sqlWrapper.GetIISLogFieldsCfgById(ref dictFields,wa);
                                m_Logger.WriteEntry("the restore data:prfInstanceid=" + wa.ToString() + " WebApplication=" + dictFields["WebApplication"] + " LogType=" + dictFields["LogType"] + " LogPluginClsid=" + dictFields["LogPluginClsid"] + " LogExtFileFlags=" + dictFields["LogExtFileFlags"], EventLogEntryType.Information);
                                DirectoryEntry wad = null;
                                try
                                {
                                    wad = new DirectoryEntry(path + "/" + wa);
                                    // DirectoryEntry binds when this property is read, so a
                                    // missing node throws here and the catch marks the site as
                                    // skipped. Every iteration sets isRight, either here or in the
                                    // catch, so a previous site's result never carries over.
                                    isRight = wad.SchemaClassName.Equals("IIsWebServer");
                                }
                                catch (Exception e)
                                {
                                    isRight = false;
                                    m_Logger.WriteEntry(string.Format("Can't find virtual directory [{0}] in local, webapplication is [{1}] . reason : [{2}] ", wa, mVirtualDirs[wa], e.ToString()), EventLogEntryType.Information);
                                }
                                // Six entries match the six keys ConfigIISLogFields builds. With
                                // any other count, the site and its flag stay unchanged.
                                if (isRight && dictFields.Count == 6)
                                {
                                    // The saved values come back as strings, so the numeric
                                    // properties are parsed. A non-numeric value throws and ends
                                    // the loop.
                                    wad.Properties["LogType"].Value = int.Parse(dictFields["LogType"]);
                                    wad.Properties["LogPluginClsid"].Value = dictFields["LogPluginClsid"];
                                    wad.Properties["LogExtFileFlags"].Value = int.Parse(dictFields["LogExtFileFlags"]);
                                    wad.CommitChanges();
                                    // The flag is cleared only after a successful commit, so a
                                    // site that could not be restored keeps its nonzero flag and
                                    // is tried again on the next restore.
                                    sqlWrapper.UpdateConfigStateTableFieldsFlag(0, wa);
                                }
                        }
                }
            }
            catch(Exception ex)
            {
                m_Logger.WriteEntry("Restore IISLogFields failed. reason : " + ex.ToString(), EventLogEntryType.Error);
            }
        }
        /*
        * restore IIS log silverlight configurations
        */
        public void RestoreIISLogSilverlight()
        {
            // Reverses ConfigIISLogSilverlight for each site whose Silverlight flag is nonzero. It
            // removes the current .xap mapping and re-adds the saved one, if there was one.
            Dictionary<string, string> dictFields = new Dictionary<string, string>();
            string path = "IIS://" + mServer + "/W3SVC";
            bool isRight = true;
            try
            {
                foreach (string wa in mVirtualDirs.Keys)
                {
                        int mSilverlightFlag = sqlWrapper.GetFalg(1, wa);
                        if (mSilverlightFlag != 0)
                        {
                            dictFields.Clear();
                                sqlWrapper.GetIISLogSilverlightCfgById(ref dictFields,wa);
                                DirectoryEntry wad = null;
                                try
                                {
                                    wad = new DirectoryEntry(path+"/"+wa);
                                    isRight = wad.SchemaClassName.Equals("IIsWebServer");
                                }
                                catch (Exception e)
                                {
                                    isRight = false;
                                    m_Logger.WriteEntry(string.Format("Can't find virtual directory [{0}] in local, webapplication is [{1}] . reason : [{2}] ", wa, mVirtualDirs[wa], e.ToString()), EventLogEntryType.Information);
                                }
                                // Five entries match the five keys ConfigIISLogSilverlight builds.
                                if (isRight && dictFields.Count == 5)
                                {
                                    PropertyValueCollection pvc = wad.Properties["MimeMap"];
                                    string extension = ".xap";
                                    // Only the first .xap entry is removed. The loop breaks right
                                    // after Remove because the collection being enumerated has
                                    // changed.
                                    foreach (object o in pvc)
                                    {
                                        IISOle.IISMimeType mime = (IISOle.IISMimeType)o;
                                        if (extension.Equals(mime.Extension, System.StringComparison.OrdinalIgnoreCase))
                                        {
                                            pvc.Remove(o);
                                            wad.CommitChanges();
                                            break;
                                        }
                                    }
                                    // The saved Extension and MimeType are null or empty when the
                                    // site had no .xap mapping at configure time. In that case the
                                    // mapping is only removed, which returns the site to having
                                    // none.
                                    if (!string.IsNullOrEmpty(dictFields["Extension"]) && !string.IsNullOrEmpty(dictFields["MimeType"]))
                                    {
                                        IISOle.MimeMapClass new_mime = new IISOle.MimeMapClass();
                                        new_mime.Extension = dictFields["Extension"];
                                        new_mime.MimeType = dictFields["MimeType"];
                                        try
                                        {
                                            pvc.Add(new_mime);
                                            wad.CommitChanges();
                                        }
                                        catch
                                        { 
                                        }
                                    }
                                    // The flag is cleared once the mapping has been processed, so
                                    // a later restore skips this site.
                                    sqlWrapper.UpdateConfigStateTableSilverlightFalg(0, wa);
                                }
                        }
                }
            }
            catch (Exception ex)
            {
                m_Logger.WriteEntry("Restore IISLogSilverlight failed. reason : " + ex.ToString(), EventLogEntryType.Error);
            }
        }
        /*
        * Configure IIS log silverlight 
        */
        public void ConfigIISLogSilverlight()
        {
            // For each site, replaces any .xap MIME mapping with .xap mapped to x-silverlight-2
            // and records the mapping it replaced, so RestoreIISLogSilverlight can put it back.
            Dictionary<string, string> dictFields = new Dictionary<string, string>();
            string path = "IIS://" + mServer + "/W3SVC";   //W3SVC 站点
            bool isRight=true;
            try
            {
                foreach (string wa in mVirtualDirs.Keys)
                {
                    dictFields.Clear();
                    dictFields.Add("prfInstanceid", wa);
                    dictFields.Add("WebApplication", mVirtualDirs[wa]);
                    dictFields.Add("Path", path + "/" + wa);
                    // Null here means the site had no prior .xap mapping. Both keys are filled
                    // below only if one is found, and the dictionary holds five entries either
                    // way.
                    dictFields.Add("Extension", null);
                    dictFields.Add("MimeType", null);
                    m_Logger.WriteEntry("prfInstanceid=" + wa.ToString() + " WebApplication=" + mVirtualDirs[wa].ToString() + " Path=" + path + "/" + wa.ToString() , EventLogEntryType.Information);
                    DirectoryEntry wa_directory = null;
                    try
                    {
                        wa_directory = new DirectoryEntry(path + "/" + wa);
                        isRight = wa_directory.SchemaClassName.Equals("IIsWebServer");
                    }
                    catch (Exception e)
                    {
                        isRight = false;
                        m_Logger.WriteEntry(string.Format("Can't find virtual directory [{0}] in local, webapplication is [{1}] . reason : [{2}] ", wa, mVirtualDirs[wa], e.ToString()), EventLogEntryType.Information);
                    }
                    if (isRight)
                    {
                        PropertyValueCollection pvc = wa_directory.Properties["MimeMap"];
                        string extension = ".xap";
                        string mimeType = "x-silverlight-2";
                        // Captures the first .xap entry's values before removing it. The break is
                        // needed because Remove changes the collection being enumerated.
                        foreach (object o in pvc)
                        {
                            IISOle.IISMimeType mime = (IISOle.IISMimeType)o;
                            if (extension.Equals(mime.Extension, System.StringComparison.OrdinalIgnoreCase))
                            {
                                dictFields["Extension"] = mime.Extension;
                                dictFields["MimeType"] = mime.MimeType;
                                m_Logger.WriteEntry("the old mimetype data: Extension=" + mime.Extension + "MimeType=" + mime.MimeType, EventLogEntryType.Information);
                                pvc.Remove(o);
                                wa_directory.CommitChanges();
                                break;
                            }
                        }
                        // Added whether or not an old .xap entry was found.
                        IISOle.MimeMapClass new_mime = new IISOle.MimeMapClass();
                        new_mime.Extension = extension;
                        new_mime.MimeType = mimeType;
                        // If adding throws, the exception is ignored and the database bookkeeping
                        // below still runs.
                        try
                        {
                            pvc.Add(new_mime);
                            wa_directory.CommitChanges();
                        }
                        catch
                        {
                        }
                        bool mIsCfgTableIdExist = sqlWrapper.IsIISLogCfgIdExist(wa);
                        bool mIsStateTableIdExist = sqlWrapper.IsConfigStateTableIdExist(wa);
                        int mSilverlightFlag=sqlWrapper.GetFalg(1, wa);
                        m_Logger.WriteEntry("mIsCfgTableIdExist=" + mIsCfgTableIdExist + " mIsStateTableIdExist=" + mIsStateTableIdExist+ " mSilverlightFlag=" + mSilverlightFlag, EventLogEntryType.Information);
                        #region insert or update the silverlight config data for the database
                        // Originals are saved only while the flag is 0. First run: no row and flag
                        // 0, so the row is inserted and the flag set to 1. A second configure sees
                        // flag 1 and saves nothing, which keeps the value from before the first
                        // run instead of the x-silverlight-2 mapping now in IIS. After a restore
                        // resets the flag to 0, the next configure finds the row and updates it.
                        if (dictFields.Count == 5 && !mIsCfgTableIdExist && mSilverlightFlag == 0)
                        {
                            sqlWrapper.InsertIISLogSilverlightTmpDB(dictFields);
                            // The state row may not exist yet, so it is updated or inserted
                            // depending on the check above.
                            if (mIsStateTableIdExist)
                            {
                                sqlWrapper.UpdateConfigStateTableSilverlightFalg(1, wa);
                            }
                            else if (!mIsStateTableIdExist)
                            {
                                sqlWrapper.InsertConfigStateTableSilverlightFalg(1, wa);
                            }
                        }
                        else if (dictFields.Count == 5)
                        {
                            if (mIsCfgTableIdExist && mSilverlightFlag == 0)
                            {
                                sqlWrapper.UpdateIISLogSilverlightTmpDB(dictFields);
                                if (mIsStateTableIdExist)
                                {
                                    sqlWrapper.UpdateConfigStateTableSilverlightFalg(1, wa);
                                }
                                else if (!mIsStateTableIdExist)
                                {
                                    sqlWrapper.InsertConfigStateTableSilverlightFalg(1, wa);
                                }

                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                m_Logger.WriteEntry("Configure IISLogSilverlight failed. reason : " + ex.ToString(), EventLogEntryType.Error);
            }
        }
        /*
        * Configure IIS log fields 
        */
        public void ConfigIISLogFields()
        { 
            // For each site, reads LogType, LogPluginClsid and LogExtFileFlags, overwrites them
            // with fixed values and records the originals in the database for RestoreIISLogFields.
            Dictionary<string, string> dictFields = new Dictionary<string, string>();
            string path = "IIS://" + mServer + "/W3SVC";
            bool isRight = true;
            try
            {
                foreach (string wa in mVirtualDirs.Keys)
                {
                    dictFields.Clear();
                    dictFields.Add("prfInstanceid", wa);
                    dictFields.Add("WebApplication", mVirtualDirs[wa]);
                    dictFields.Add("Path", path + "/" + wa);
                    m_Logger.WriteEntry("prfInstanceid=" + wa.ToString() + " WebApplication=" + mVirtualDirs[wa].ToString() + " Path=" + path + "/" + wa.ToString() , EventLogEntryType.Information);
                    DirectoryEntry wa_directory = null;
                    try
                    {
                        wa_directory = new DirectoryEntry(path + "/" + wa);
                        isRight = wa_directory.SchemaClassName.Equals("IIsWebServer");
                    }
                    catch (Exception e)
                    {
                        isRight = false;
                        m_Logger.WriteEntry(string.Format("Can't find virtual directory [{0}] in local, webapplication is [{1}] . reason : [{2}] ", wa, mVirtualDirs[wa], e.ToString()), EventLogEntryType.Information);
                    }
                    if (isRight)
                    {
                        // These three additions bring the dictionary to six entries, the count
                        // required by the database checks below and by RestoreIISLogFields. A null
                        // property value makes ToString throw, which ends the loop through the
                        // outer catch.
                        dictFields.Add("LogType", wa_directory.Properties["LogType"].Value.ToString());
                        dictFields.Add("LogPluginClsid", wa_directory.Properties["LogPluginClsid"].Value.ToString());
                        dictFields.Add("LogExtFileFlags", wa_directory.Properties["LogExtFileFlags"].Value.ToString());
                        m_Logger.WriteEntry("the old Fields data:LogType=" + wa_directory.Properties["LogType"].Value.ToString() + " LogPluginClsid=" + wa_directory.Properties["LogPluginClsid"].Value.ToString() + " LogExtFileFlags=" + wa_directory.Properties["LogExtFileFlags"].Value.ToString(), EventLogEntryType.Information);
                        
                            // The fixed values are committed before the database save below, so
                            // the log entry above also holds the originals.
                            wa_directory.Properties["LogType"].Value = 1;//消息记录到文件
                            wa_directory.Properties["LogPluginClsid"].Value = "{FF160663-DE82-11CF-BC0A-00AA006111E0}";
                            wa_directory.Properties["LogExtFileFlags"].Value = 4194303;//文件中记录下述属性
                                wa_directory.CommitChanges();
                        bool mIsCfgTableIdExist = sqlWrapper.IsIISLogCfgIdExist(wa);
                        bool mIsStateTableIdExist = sqlWrapper.IsConfigStateTableIdExist(wa);
                        int mFieldsFlag = sqlWrapper.GetFalg(0, wa);
                        m_Logger.WriteEntry("mIsCfgTableIdExist=" + mIsCfgTableIdExist + " mIsStateTableIdExist=" + mIsStateTableIdExist + " mFieldsFlag=" + mFieldsFlag, EventLogEntryType.Information);
                        // Uses the same scheme as the Silverlight step, with the fields flag. The
                        // originals are inserted when no row exists and updated otherwise, but
                        // only while the flag is 0, so repeated configure runs keep the values
                        // from before the first run. Both config methods use the same
                        // IsIISLogCfgIdExist check.
                        if (!mIsCfgTableIdExist && mFieldsFlag == 0 && dictFields.Count == 6)
                        {
                            sqlWrapper.InsertIISLogFieldsTmpDB(dictFields);
                            if (mIsStateTableIdExist)
                            {
                                sqlWrapper.UpdateConfigStateTableFieldsFlag(1, wa);
                            }
                            else if (!mIsStateTableIdExist)
                            {
                                sqlWrapper.InsertConfigStateTableFieldsFlag(1, wa);
                            }
                        }
                        else if (mIsCfgTableIdExist && mFieldsFlag == 0 && dictFields.Count == 6)
                        {
                            sqlWrapper.UpdateIISLogFieldsTmpDB(dictFields);
                            if (mIsStateTableIdExist)
                            {
                                sqlWrapper.UpdateConfigStateTableFieldsFlag(1, wa);
                            }
                            else if (!mIsStateTableIdExist)
                            {
                                sqlWrapper.InsertConfigStateTableFieldsFlag(1, wa);                            
                            }
                         }                        
                    }                    
                }
            }
            catch (Exception ex)
            {
                m_Logger.WriteEntry("Configure IISLogFields failed. reason : " + ex.ToString(), EventLogEntryType.Error);
            }
        }
        /*
       * Get all the Webappication
       */
        public void GetVirtualDirs()
        {
            // Collects sites from the content service's web applications first, then from the
            // administration service's, with one candidate per IisSettings value. An instance id
            // that is already present is skipped, so the first ServerComment seen for an id is
            // kept.
            foreach (SPWebApplication wa in SPWebService.ContentService.WebApplications)
            {
                foreach (SPIisSettings ssi in wa.IisSettings.Values)
                {
                    if (!mVirtualDirs.ContainsKey(ssi.PreferredInstanceId.ToString()))
                    { 
                        mVirtualDirs.Add(ssi.PreferredInstanceId.ToString(), ssi.ServerComment);
                        m_Logger.WriteEntry("GetVirtualDirs(),IisSettings.PreferredInstanceId=" + ssi.PreferredInstanceId.ToString(), EventLogEntryType.Information);
                    } 
                }
            }
            foreach (SPWebApplication wa in SPWebService.AdministrationService.WebApplications)
            {
                foreach (SPIisSettings ssi in wa.IisSettings.Values)
                {
                    if (!mVirtualDirs.ContainsKey(ssi.PreferredInstanceId.ToString()))
                    {
                        mVirtualDirs.Add(ssi.PreferredInstanceId.ToString(), ssi.ServerComment);
                        m_Logger.WriteEntry("GetVirtualDirs(),IisSettings.PreferredInstanceId=" + ssi.PreferredInstanceId.ToString(), EventLogEntryType.Information);
                    } 
                }
            }
        }
        /*
         the method only supports IIS6 
       */
        public static bool isIIS6()
        {
            // Reads the product version of inetinfo.exe in the inetsrv folder under the system
            // directory. If the file is missing, GetVersionInfo throws and StartConfig catches the
            // exception. This is a prefix test, so any version string beginning with "6" counts.
            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Environment.SystemDirectory + "\\inetsrv\\inetinfo.exe");
            return fileInfo.ProductVersion.StartsWith("6");
        }
        public static bool isIIS7()
        {
            // Performs the same check with the prefix "7". StartConfig uses it only in a log
            // message.
            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Environment.SystemDirectory + "\\inetsrv\\inetinfo.exe");
            return fileInfo.ProductVersion.StartsWith("7");
        }
    }
}
