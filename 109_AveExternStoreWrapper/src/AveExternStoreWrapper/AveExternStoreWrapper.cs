/*
 * Connects SharePoint's external blob storage calls to an archiver process that listens on a local
 * TCP port read from the registry. On the write path, CheckRuleAndConnectServ returns 1 to leave a
 * document in normal SharePoint storage. It returns 0 only after it has opened a connection and
 * the archiver's reply does not send the document back; the caller then streams content with
 * WriteToStream and collects the stub with GetBlobStub. On the read path, GetFile sends a request
 * built from a stub and keeps the connection open, GetFileSize parses the size from that stub, and
 * ReadData pulls chunks into caller buffers. Each instance owns one connection in mNetWorker,
 * while the rule tables, update time and flags are static, shared by all instances and loaded once
 * from a settings file when the type initializes.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.IO.Compression;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using ArchiveBrowser;
using Microsoft.Win32;
using Ralmeno.Common;

namespace AveExternStoreWrapper
{
   /// <summary>
   /// The fixed Guid gives the class a stable COM class identity, matching the interface it
   /// implements.
   /// </summary>
   [Guid("594f9f89-b77a-4243-b73c-4ee3ff36e7c7")]
   public class AveExternStoreWrapper: IAveExternStoreWrapper
   {
       /// <summary>
       /// Taken from EvtaBex's static log, so EvtaBex's static constructor runs before any static
       /// initializer below that logs.
       /// </summary>
       public static EventLog mLog = EvtaBex.mlog;
       /// <summary>
       /// Filled by GetDocumentRule from the settings root's updateTime attribute and sent as the
       /// updateTime attribute in every archiver request. It is declared before mSiteIDConfig so
       /// that this empty initializer runs first and does not overwrite the loaded value.
       /// </summary>
       private static string mUpdateTime = string.Empty;
       /// <summary>
       /// These two flags are set inside GetDocumentRule. Static initializers run in textual order,
       /// so these false defaults are applied before the rule load at mSiteIDConfig and do not
       /// reset it.
       /// </summary>
       private static bool mHasDefaultDrive = false;
       private static bool mDiscoverNewEnable = false; 
       /// <summary>
       /// Must be initialized before mSiteIDConfig, because GetDocumentRule builds the settings
       /// file path from it.
       /// </summary>
       private static string mRootDir = GetRootDir();
       /// <summary>
       /// Keyed by a web application URL; the value is the discoverNew flag from the settings file,
       /// or "0" for web applications first seen at runtime. It is created before mSiteIDConfig
       /// because GetDocumentRule adds to it.
       /// </summary>
       private static Dictionary<string, string> mWebAppConfig = new Dictionary<string, string>();
       /// <summary>
       /// Maps a site ID to "flag|minSize|fileFilterSelected|fileFilterId". It is null when the
       /// settings file is absent, and CheckRuleAndConnectServ then sends every non-alwaysBackup
       /// document to normal storage.
       /// </summary>
       private static Dictionary<Guid, string> mSiteIDConfig = GetDocumentRule();
       /// <summary>
       /// Evaluated once at type load, so a change in log level needs a reload of the type to take
       /// effect.
       /// </summary>
       private static bool mDebugLog = CheckDebugLogLevel();
       /// <summary>
       /// Set by GetFile and parsed by GetFileSize, so GetFileSize needs an earlier GetFile on the
       /// same instance; before that it is null and GetFileSize returns 0.
       /// </summary>
       private string mStubInfo;
       /// <summary>
       /// The instance's single archiver connection: created by GetConnection, used by every send
       /// and receive, and set to null after error replies, failed GetFile calls or Dispose.
       /// </summary>
       private AveNetwork mNetWorker;
       public static long length = 0;
       private DateTime ArchTime = DateTime.MinValue;
               
       #region IAveExternStoreWrapper Members
       /// <summary>
       /// Performs no setup and always reports success.
       /// </summary>
       public int Initialize()
       {
           return 0;
       }

       /// <summary>
       /// Types 2 and 3 both write Information entries; any type outside 0 to 3 writes nothing.
       /// </summary>
       public void WriteEvent(string message, int type)
       {
           switch (type)
           {
               case 0: //Error              
                    mLog.WriteEntry(message,EventLogEntryType.Error);
                    break;
                case 1: //Warning                 
                    mLog.WriteEntry(message,EventLogEntryType.Warning);
                    break;
                case 2: //Informal fundamental
                    mLog.WriteEntry(message,EventLogEntryType.Information);
                    break;
                case 3: //Informal debug
                    mLog.WriteEntry(message, EventLogEntryType.Information);
                    break;
                default:
                    break;
            }
       }

       /// <summary>
       /// Closes the connection and clears the field, so a second call finds null and does nothing.
       /// </summary>
       public void Dispose()
       {
           if (mNetWorker != null)
           {
               mNetWorker.CloseInternalSocket();
               mNetWorker = null;
           }
        }

       /// <summary>
       /// Hands the caller a fresh 65536-byte array, which the caller then passes to ReadData.
       /// </summary>
       public int GetBuffer(ref byte[] buffer)
       {
           buffer = new byte[65536];
           return 0;
       }

       /// <summary>
       /// Receives up to size bytes from the open connection into the start of buffer and returns
       /// the count ReceiveBinary reports. Any exception closes the socket, is logged and yields
       /// -1.
       /// </summary>
       public int ReadData(ref byte[] buffer, int size, long fileOffset)
       {          
            try
            {
                return mNetWorker.ReceiveBinary(buffer, 0, size);
            }
            catch (Exception e)
            {
                mNetWorker.CloseInternalSocket();
                mLog.WriteEntry("Read file error:" + e.Message, EventLogEntryType.Error);
                return -1;
            }
       }

       /// <summary>
       /// Derives an install directory from the service's ImagePath by cutting off the last two
       /// path segments. For example, "\"C:\A\bin\svc.exe\"" becomes "C:\A". A missing key, a
       /// missing value or any error leaves the result as an empty string.
       /// </summary>
       private static string GetRootDir()
        {
            string dir = "";
            try
            {
                RegistryKey k = null;
                // The second key is tried only when the first one cannot be opened.
                k = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\RalmeNo - DocAve CE Client Service", false);
                if (k == null)
                {
                    //Windows 2000
                    k = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", false);

                }
                if (k != null)
                {
                    try
                    {
                        string s = (string)k.GetValue("ImagePath");
                        int j = s.LastIndexOf('\\');
                        if (j > 0)
                        {
                            j--;
                            // This overload searches backward from index j over j characters, so
                            // it finds the separator before the directory that holds the
                            // executable.
                            j = s.LastIndexOf('\\', j, j);
                        }
                        if (j > 0)
                        {
                            dir = s.Substring(0, j);
                        }
                        // A quoted ImagePath keeps its opening quote after the cut; the closing
                        // quote was already removed along with the file name.
                        if (dir.StartsWith(@"""") == true)
                        {
                            dir = dir.Substring(1);
                        }
                    }
                    catch (Exception e)
                    {
                        AveExternStoreWrapper.mLog.WriteEntry("Can't get Root Dir " + e.ToString(), EventLogEntryType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.WriteEntry("Get RootDir Exception: " + ex.ToString(), EventLogEntryType.Warning);
            }

            return dir;
        }

       /// <summary>
       /// Returns 0 when the archiver accepted the request and the connection stays open for
       /// ReadData, -2 when no connection could be made, and -1 on an error reply or an exception.
       /// The stub bytes are copied, decoded as UTF-8 and turned into one request message.
       /// </summary>
       public long GetFile(Guid siteId, [In] uint cbBinaryId, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pbBinaryId)
       {
           try
           {
               mLog.WriteEntry("Enter the GetFile.");

               byte[] blobByte = new byte[2048];

               ///将stub信息放在byte[]中
               for (int i = 0; i < cbBinaryId; i++)
               {
                   blobByte[i] = pbBinaryId[i];
               }
               // A zero is written after the copied bytes, but decoding stops at cbBinaryId, so
               // the zero never reaches the string.
               blobByte[cbBinaryId] = 0;
               string strStub = Encoding.UTF8.GetString(blobByte, 0, (int)cbBinaryId);

               ///连接Archiver的Socket
               int port = GetArchivePort();
               string strRead = string.Empty;
               // Stubs with the FSDL prefix are forwarded whole. Other stubs begin with a
               // 16-character field, which is moved into the request header, and the remainder is
               // what GetFileSize later parses as XML with a size attribute.
               if (strStub.StartsWith("FSDL", StringComparison.InvariantCultureIgnoreCase) == true)
               {
                   mStubInfo = strStub;
                   strRead = "FSDL:WebMessage:BlobCom:0:" + strStub;
               }
               else
               {
                   string clearDataTime = strStub.Substring(0, 16);
                   strStub = strStub.Remove(0, 16);
                   mStubInfo = strStub;
                   // Fields are tab-separated, and the message ends with a tab and a NUL
                   // character.
                   strRead = "RalmenoRestore" + clearDataTime + ":Ask:Display\tQuery:" + strStub + "<SiteId updateTime=\"" + mUpdateTime + "\">" + siteId.ToString() + "</SiteId>\t\0";
               }

               int result = GetConnection(port);
               if (result < 0)
               {
                   return -2;
               }

               mNetWorker.SendMessage(strRead);

               ///接收是否是Error
               string strError = mNetWorker.ReceiveMessage();
               // Only a reply starting with "error", in any case, counts as failure; just the text
               // after its last colon is logged.
               if (strError.StartsWith("error", StringComparison.OrdinalIgnoreCase))
               {
                   string msg = strError.Substring(strError.LastIndexOf(':') + 1);
                   mLog.WriteEntry("GetFilePath error: " + msg, EventLogEntryType.Error);
                   mNetWorker.CloseInternalSocket();
                   mNetWorker = null;
                   return -1;
               }      
           }
           catch (Exception ex)
           {
               mLog.WriteEntry("GetFile Error:" +ex.ToString(), EventLogEntryType.Error);
               // In the exception path the connection is shut down rather than closed, and the
               // field is cleared so that no later call reuses it.
               if (mNetWorker != null)
               {
                   mNetWorker.Shutdown();
                   mNetWorker = null;
               }
               return -1;
           }
           return 0;
       }

       /// <summary>
       /// Reads the ServPort value and falls back to 10107 when the key is missing, the value is
       /// missing, or the value is not a DWORD. In every one of these cases the failure surfaces as
       /// a caught exception, which is logged.
       /// </summary>
       private int GetArchivePort()
       {
           int iPort = 10107;
           RegistryKey k=null;
           try
           {
               k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5\ArchAudit", false);
               iPort = (int)k.GetValue("ServPort");
           }
           catch (Exception e)
           {
               mLog.WriteEntry("Can not get the archive port:" + e.Message, EventLogEntryType.Error);
           }
           finally
           {
               if (k != null)
                   k.Close();
           }
           return iPort;
        }

        /// <summary>
        ///judge if has ralmeno productname.
        /// </summary>
        public bool JudgeHasProduct(string ProductSeriName, string ProductName)
        {
            // True only when the key exists and has a path value.
            bool ret = false;
            // Registry errors are logged, and the result stays false.
            try
            {
                RegistryKey localRegistry = Registry.LocalMachine;
                RegistryKey ralmenoDock = localRegistry.OpenSubKey("Software\\" + ProductSeriName + "\\" + ProductName, false);
                if (ralmenoDock != null && ralmenoDock.GetValue("path")!=null)
                {
                    ret=true;
                }
            }
            catch (Exception e)
            {
                AveExternStoreWrapper.mLog.WriteEntry("judge has product error:" + e.Message, EventLogEntryType.Error);
            }
            return ret;
        }

        /// <summary>
        /// Opens a connection to the loopback address and stores it in mNetWorker, returning 1.
        /// When the connect fails and the product key lacks a path value, it returns -1. Otherwise
        /// it reads agentType from VCEnv.cfg under the install directory, and an error loading that
        /// file propagates to the caller.
        /// </summary>
        private int GetConnection(int port)
        {
            int ret = 1;
            try
            {
                mNetWorker = AveNetwork.Connect("127.0.0.1", port);
            }
            catch (Exception e)
            {
                mLog.WriteEntry("Get Connection Error: " + e.ToString(), EventLogEntryType.Information);
                if (JudgeHasProduct("ralmeno", "DocAve5"))
                {
                    long agentType = 0;
                    XmlDocument VCEnvDoc = new XmlDocument();
                    VCEnvDoc.XmlResolver = null;
                    VCEnvDoc.Load(mRootDir +@"\data\VCEnv.cfg");
                    XmlElement node = VCEnvDoc.DocumentElement;
                    if (node.HasAttribute("agentType"))
                    {
                        agentType = (long)Int64.Parse(node.GetAttribute("agentType"));
                    }

                    // When any of these four bits is set, ret stays 1; when none is set, ret
                    // becomes -1. The error entry that follows is written either way.
                    if (((agentType & 4096) != 0)
                            || ((agentType & 70368744177664) != 0)
                            || ((agentType & 35184372088832) != 0)
                            || ((agentType & 140737488355328) != 0))
                    {
                        mLog.WriteEntry("This Agent has been installed Archiver.", EventLogEntryType.Information);
                    }
                    else
                    {
                        mLog.WriteEntry("This Agent hasn't been installed Archiver.");
                        ret = -1;
                    }

                    mLog.WriteEntry("Connect to 127.0.0.1 failed, The ArchServ process maybe down, Please Restart APVCService and try again." , EventLogEntryType.Error);
                }
                else
                {
                    mLog.WriteEntry("There is not DocAve in this machine",EventLogEntryType.Information);
                    return -1;
                }
            }

            return ret;
        }
        /// <summary>
        /// Runs during static initialization: it is true when the service environment's log level
        /// is 3 or higher, and false on any exception.
        /// </summary>
        private static bool CheckDebugLogLevel()
        {
            bool result = false;
            try
            {
                ServiceEnvironment se = new ServiceEnvironment();
                if (se.mlogLevel >= 3)
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                mLog.WriteEntry("CheckLogevelException: " + e.ToString());
                result = false;
            }
            return result;
        }

       /// <summary>
       /// Finds the size in the XML inside mStubInfo. For an FSDL stub, the XML starts after the
       /// first colon and carries a FileSize attribute, so "FSDL:&lt;b FileSize=\"10\"/&gt;" gives
       /// 10. Any other stub is itself XML with a size attribute. Any parse failure, or a null
       /// mStubInfo, is logged and returns 0.
       /// </summary>
       public long GetFileSize()
       {
           string sReq = string.Empty;
           try
           {
               if (mStubInfo.StartsWith("FSDL",StringComparison.InvariantCultureIgnoreCase) == true)
               {
                   sReq = mStubInfo.Substring(mStubInfo.IndexOf(":") + 1);
                   XmlDocument doc = new XmlDocument();
                   doc.XmlResolver = null;
                   doc.LoadXml(sReq);
                   XmlElement root = doc.DocumentElement;
                   long size = long.Parse(root.GetAttribute("FileSize"));
                   return size;
               }
               else
               {
                   XmlDocument doc = new XmlDocument();
                   doc.XmlResolver = null;
                   doc.LoadXml(mStubInfo);
                   XmlElement root = doc.DocumentElement;
                   long result = 0;
                   result= long.Parse(root.GetAttribute("size"));
                   return result;
               }
            }
            catch (Exception e)
            {
                 mLog.WriteEntry("GetFileSize Error:" + e.Message, EventLogEntryType.Error);
                 return 0;
            }
       }

       /// <summary>
       /// Sends the bytes over the connection that CheckRuleAndConnectServ left open after
       /// returning 0. It returns 0 on success, or -1 after logging an error.
       /// </summary>
       public int WriteToStream(int transportDataSize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] byte[] transportData)
       {
            try
            {
                mNetWorker.SendBinary(transportData, 0, transportDataSize);
                return 0;
            }
            catch (Exception e)
            {
                WriteEvent("StoreFile error:  " + e.ToString(), 0);
                return -1;
            }
       }
       /// <summary>
       /// Reads from the same connection that WriteToStream used and leaves it open for Dispose.
       /// BlobId is replaced by a new array whose length equals the encoded reply.
       /// </summary>
       public int GetBlobStub(Guid SiteId, ulong cbSize, int BlSiz, ref byte[] BlobId)
       {
           string strRecvMsg = string.Empty;
           try
           {
               // The archiver's next message is the stub, returned as UTF-8 bytes. A reply
               // starting with Error, or a failed receive, returns -1.
               strRecvMsg = mNetWorker.ReceiveMessage();

               if (strRecvMsg.StartsWith("Error", StringComparison.OrdinalIgnoreCase))
               {
                   return -1;
               }

               BlobId = Encoding.UTF8.GetBytes(strRecvMsg);
           }
           catch (Exception e)
           {
               AveExternStoreWrapper.mLog.WriteEntry("Error occurred while getting the blobId :" + e.ToString());
               return -1;
           }
           return 0;
       }

       /// <summary>
       /// Returns 0 when the caller should stream the document to the archiver over the connection
       /// now held in mNetWorker, and 1 when it should use normal SharePoint storage. Any exception
       /// also yields 1. Unless alwaysBackup is set, cached per-site rules are checked first, and
       /// some cases return 1 without any network traffic. The surviving cases ask the archiver,
       /// and its verdict is cached for the site.
       /// </summary>
       public int CheckRuleAndConnectServ(int transportDataSize, ulong cbSize, Guid siteId, bool alwaysBackup, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] fileHeadContent)
       {
           string strRead = string.Empty;
           try
           {
                WriteDebugLog("StartCheckRule : " + cbSize.ToString() + "\t" + siteId.ToString() + "\t" + alwaysBackup.ToString());
                if (alwaysBackup == false)
                {
                    if (mSiteIDConfig == null)
                        return 1;

                    if (mSiteIDConfig.ContainsKey(siteId) == true)
                    {                          
                        // Example entry: "1|1048576|true,0|5,0,0,0,0" means enabled, at least
                        // 1048576 bytes, filtering on and unknown types rejected, with type
                        // bitmasks 5,0,0,0,0.
                        string[] configValues = mSiteIDConfig[siteId].Split('|');                     
                        ulong sizenumber = ulong.MaxValue;
                        int filetype = int.MaxValue;
                        try
                        {
                            // An unparsable minimum keeps ulong.MaxValue, so the size test below
                            // passes only when cbSize is itself ulong.MaxValue.
                            sizenumber = Convert.ToUInt64(configValues[1]);
                        }
                        catch { }  //judge the sizeNumber equals to ulong.MaxValue.

                        try
                        {
                            // An exception from type detection is logged as a warning and sends
                            // the document to normal storage.
                            filetype = AveFileSignatureChecker.GetFileTypes(fileHeadContent);
                        }
                        catch (Exception e)
                        {
                            WriteEvent("Error occurs when get file type: " + e.ToString(), 1);
                            return 1;
                        }

                        //checkNum,docSize,fileType,suffixType;
                        if (configValues[0].Equals("0", StringComparison.OrdinalIgnoreCase) == false     //0==Disable or the doc size less than specified size or not match filter rule, then skip this document. 
                            && cbSize >= sizenumber && (CheckFileFilterRule(filetype, configValues[2], configValues[3])==true))     //2==filefilterselected, 3=filefilterid.
                        {
                            //doc will be process as normal.
                        }
                        else if (configValues[1].Equals(int.MaxValue.ToString(), StringComparison.OrdinalIgnoreCase)//full webapp backup
                                    || configValues[2].Equals("-1", StringComparison.OrdinalIgnoreCase)
                                    || configValues[3].Equals("-1", StringComparison.OrdinalIgnoreCase))
                        {
                            if (AddWebAppOrSiteConfig(siteId, configValues[1], configValues[2], configValues[3])==true) 
                            {
                                return 1;           //doc will be process as normal.
                            }
                        }
                        else
                        {
                            // This document is disabled, so, the next step is redirect to content database.
                            return 1;
                        }
                    }
                    else //this site id didn't include in document rule, check web application rule
                    {
                        // A site with no entry is treated as web-application-level only when some
                        // web application in the settings has discoverNew set to "1"; otherwise
                        // the document goes straight to normal storage.
                        if (mDiscoverNewEnable == true)
                        {
                            if (AddWebAppOrSiteConfig(siteId, int.MaxValue.ToString(), "-1", "-1")==true)   //directly process this action for speeding up the performance.
                            {
                                return 1;           //doc will be process as normal.
                            }

                        }
                        else
                            return 1;           //doc will be process as sharepoint normal flow.
                    }
                }//end of alwaysBackup==flase

                // Every case that reaches this point asks the archiver, including documents that
                // passed the local rule.
                int port = GetArchivePort();

                strRead = "RealTimeArchiveBackup:UpLoad<Request siteId=\"" + siteId.ToString() + "\" fileSize=\"" + cbSize.ToString()
                     + "\" updateTime=\"" + mUpdateTime + "\" alwaysBackup=\"" + alwaysBackup.ToString() + "\"/>\t\0";

                // A negative result from GetConnection means there is no usable archiver, so the
                // document falls back to normal storage.
                int result = GetConnection(port);
                if (result < 0)
                {
                    return 1; //normal technique;
                }

                mNetWorker.SendMessage(strRead);
                string strRecv = mNetWorker.ReceiveMessage();
                WriteDebugLog(strRecv);
                // These defaults are the values cached when the reply carries no extra fields; the
                // ulong.MaxValue filter values make CheckFileFilterRule accept every file type.
                string remoteLognumber = int.MaxValue.ToString();
                string remoteMaxsizenumber = ulong.MaxValue.ToString();
                string remoteFileFilterId = ulong.MaxValue.ToString();
                if (strRecv.StartsWith("error", StringComparison.OrdinalIgnoreCase))
                {
                    string msg = strRecv.Substring(strRecv.LastIndexOf(':') + 1);
                    mLog.WriteEntry("GetBackupStream error: " + msg, EventLogEntryType.Error);
                    mNetWorker.CloseInternalSocket();
                    mNetWorker = null;
                    return 1; //normal technique;
                }
                // A reply such as "Yes|1024||" is split into parts. Non-empty fields override the
                // defaults, so the site would be cached as
                // "1|1024|18446744073709551615|18446744073709551615", and strRecv keeps only the
                // verdict "Yes".
                if (strRecv.IndexOf('|') > 0)   //"log"|LogNumber|maxSizeNumber
                {
                    string[] responseStr = strRecv.Split('|');
                    if (string.IsNullOrEmpty(responseStr[1]) == false)
                    {                      
                        remoteLognumber = responseStr[1];
                    }

                    if (string.IsNullOrEmpty(responseStr[2]) == false)
                        remoteMaxsizenumber = responseStr[2];

                    if (string.IsNullOrEmpty(responseStr[3]) == false)
                        remoteFileFilterId = responseStr[3];
                    
                    strRecv = responseStr[0];
                }

                if (strRecv.StartsWith("Yes", StringComparison.OrdinalIgnoreCase))
                {
                    if (alwaysBackup == false)
                    {
                        // Only the first verdict for a site is cached; an entry that already
                        // exists is left unchanged.
                        lock (mSiteIDConfig)
                        {
                            if (mSiteIDConfig.ContainsKey(siteId) == false)
                            {
                                mSiteIDConfig.Add(siteId, "1|" + remoteLognumber + "|" + remoteMaxsizenumber+"|"+ remoteFileFilterId);
                            }
                        }
                    }

                    // The connection stays open, because the caller must next send the content
                    // with WriteToStream.
                    return 0; //donot stream out the file content; 
                }
                else if (strRecv.StartsWith("No", StringComparison.OrdinalIgnoreCase))
                {
                    if (alwaysBackup == false)
                    {
                        lock (mSiteIDConfig)
                        {
                            if (mSiteIDConfig.ContainsKey(siteId) == false)
                            {
                                // A cached flag of "0" makes later documents for this site fail
                                // the first test of the local rule.
                                mSiteIDConfig.Add(siteId, "0|" +remoteLognumber + "|" + remoteMaxsizenumber+"|"+ remoteFileFilterId);
                            }
                        }
                    }

                    return 1; // Not In Rule, donot process it;
                }
                else if (strRecv.StartsWith("ToDB", StringComparison.OrdinalIgnoreCase))
                {
                    return 1; // Log has been uploaded, begin the SP database backup.
                }
            }
            catch (Exception e)
            {
                AveExternStoreWrapper.mLog.WriteEntry("Error occurs when CheckRuleAndConnectServ: " + e.ToString(), EventLogEntryType.Error);
                return 1;
            } 
           // A reply that is not Yes, No or ToDB also returns 0 with the connection open.
           return 0;
       }

        /// <summary>
        /// if cant find document rule, it is a webapp rule.
        ///  1.whether it is the first time.
        ///  2.if it is, adding this info into sp record.
        ///  3.forbid normal technique for the next time and release the document that catched.
        /// </summary>
        private static bool AddWebAppOrSiteConfig(Guid siteId,string sizenumber,string fileFilterSelected,string fileFilterId )
        {
            // Looks up the site's web application by its default-zone URL. If the URL is unknown,
            // it records the URL with "0" and returns false, so the caller asks the archiver. If
            // the URL is known with a value other than "1", it stores a flag-0 entry for the site
            // and returns true. For example, a second document from the same site then goes to
            // normal storage. A value of "1" returns false.
            bool result;
            using (SPSite ss = new SPSite(siteId))
            {
                string key = ss.WebApplication.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                if (mWebAppConfig.ContainsKey(key))
                {
                     //DiscoverNew, use "1|" to indicate the discover new webapplication syn.
                    if (mWebAppConfig[key].Equals("1")==false)
                    {
                        AddSiteConfig(siteId,string.Format("{0}|{1}|{2}|{3}","0",sizenumber,fileFilterSelected,fileFilterId));
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    AddWebAppConfig(key, "0");
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the value only if the key is new; an existing value is kept.
        /// </summary>
        private static void AddWebAppConfig(string key, string value)
        {
            lock (mWebAppConfig)
            {
                if (mWebAppConfig.ContainsKey(key) == false)
                {
                    mWebAppConfig.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Unlike AddWebAppConfig, this replaces an existing entry, so a site's cached rule can be
        /// downgraded to flag 0.
        /// </summary>
        private static void AddSiteConfig(Guid key, string value)
        {
            lock (mSiteIDConfig)
            {
                if (mSiteIDConfig.ContainsKey(key) == false)
                {
                    mSiteIDConfig.Add(key, value);
                }
                else
                {
                    mSiteIDConfig[key] = value;
                }
            }
        }

        /// <summary>
        /// Returns null when the settings file is absent. Any load or parse error is logged, and
        /// the rules gathered so far are returned, which is an empty map when the RTFarm node is
        /// missing. Each RTWebapp element records url-to-discoverNew in mWebAppConfig, where the
        /// first occurrence wins, and any discoverNew value of "1" turns on discovery. Each child
        /// rule that has an id becomes an entry; for a duplicate id, the first one is kept.
        /// </summary>
        private static Dictionary<Guid, string> GetDocumentRule()
        {
            string path = mRootDir + @"\data\SP2007\Arch\RealTimeArchiveSetting.cfg";
            Dictionary<Guid, string> dictTemp = new Dictionary<Guid, string>();
            try
            {
                if (File.Exists(path) == false)
                {
                    dictTemp = null;
                    return dictTemp;
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path);
                XmlElement root = doc.DocumentElement;
                XmlElement rtFarmNode=(XmlElement)root.SelectSingleNode("/RTSetting/RTFarm");
                mHasDefaultDrive = !rtFarmNode.GetAttribute("defaultLogicId").Equals("-1");
                mUpdateTime = root.GetAttribute("updateTime");

                foreach (XmlNode webapp in doc.GetElementsByTagName("RTWebapp"))
                {
                    ///web application info.                    
                    if (webapp.Attributes["url"] != null
                        &&  webapp.Attributes["discoverNew"] != null
                        && mWebAppConfig.ContainsKey(webapp.Attributes["url"].Value) == false)
                    {
                        //avoid repeatedly opration.
                        mWebAppConfig.Add(webapp.Attributes["url"].Value, webapp.Attributes["discoverNew"].Value);
                        if (mDiscoverNewEnable == false && webapp.Attributes["discoverNew"].Value.Equals("1"))
                        {
                            mDiscoverNewEnable = true;
                        }
                    }

                    foreach(XmlNode documentrule in webapp.ChildNodes)
                    {
                        StringBuilder sb = new StringBuilder();
                        string checkflag;
                        string sizenumber;
                        string  fileFilterSelected;
                        string fileFilterId;
                        if (documentrule.Attributes["checkNumber"] != null)
                        {
                            checkflag = documentrule.Attributes["checkNumber"].Value;
                        }
                        else
                        {
                            // A missing attribute takes the defaults used here: enabled "1", size
                            // int.MaxValue, and ulong.MaxValue for both filter fields.
                            checkflag = "1";
                        }
                        if (documentrule.Attributes["minSize"] != null)
                        {
                            sizenumber = documentrule.Attributes["minSize"].Value;
                        }
                        else
                        {
                            // This int.MaxValue default is the value that CheckRuleAndConnectServ
                            // later treats as marking a web-application-level rule.
                            sizenumber = Int32.MaxValue.ToString();
                        }
                        if (documentrule.Attributes["fileFilterIdSelect"] != null)
                        {
                            fileFilterSelected = documentrule.Attributes["fileFilterIdSelect"].Value;
                        }
                        else
                        {
                            fileFilterSelected = UInt64.MaxValue.ToString();
                        }
                        if (documentrule.Attributes["fileFilterId"] != null)
                        {
                            fileFilterId = documentrule.Attributes["fileFilterId"].Value;
                        }
                        else
                        {
                            fileFilterId = UInt64.MaxValue.ToString();
                        }

                        sb.AppendFormat("{0}|{1}|{2}|{3}", checkflag,sizenumber,fileFilterSelected,fileFilterId);
                        // A malformed id makes the Guid constructor throw, which stops the load
                        // and is logged by the catch below.
                        if (documentrule.Attributes["id"] != null && !dictTemp.ContainsKey(new Guid(documentrule.Attributes["id"].Value)))
                        {
                            dictTemp.Add(new Guid(documentrule.Attributes["id"].Value), sb.ToString());
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                mLog.WriteEntry("InitExtenderRule Exception: " + ex.ToString(), EventLogEntryType.Warning);
            }

            return dictTemp;
        }

        /// <summary>
        /// fileFilterSelected has the form "enabled,unknownAllowed", and fileFilterId is a comma
        /// list of decimal bitmasks. A type t selects mask t/63 and bit t%63; for example, type 70
        /// is accepted when bit 7 of the second mask is set. Types of 315 and above fall into the
        /// default case and are rejected.
        /// </summary>
        private static bool CheckFileFilterRule(int fileType, string fileFilterSelected, string fileFilterId)
        {
            /*
             * fileFilter selected             
             * 1,2,--selected--"true"
             * selet all, donot need to judge file type, and file id.
             */
            if (fileFilterSelected.Equals(ulong.MaxValue.ToString(), StringComparison.OrdinalIgnoreCase) ||
                fileFilterId.Equals(ulong.MaxValue.ToString(), StringComparison.OrdinalIgnoreCase))
                return true;

            string[] configValues = fileFilterSelected.Split(',');           
            // Filtering turned off accepts every type.
            if (configValues[0].Equals("false", StringComparison.OrdinalIgnoreCase)) //else doc will be process as normal. 
                return true;
            
            if (fileType == -1) //file type been not found.
            {
                if (configValues[1].Equals("1", StringComparison.OrdinalIgnoreCase)) //file suffix selected.
                    return true;
                else
                    return false;
            }

            bool bLength = false;   
            string[] configFileIds = fileFilterId.Split(',');       
            switch(fileType/63)
            {
                case 0:
                    bLength= CheckFileFilter(fileType, configFileIds[0]);
                    break;
                case 1:
                    bLength= CheckFileFilter(fileType%63, configFileIds[1]);
                    break;
                case 2:
                    bLength= CheckFileFilter(fileType%63, configFileIds[2]);
                    break;
                case 3:
                    bLength= CheckFileFilter(fileType%63, configFileIds[3]);
                    break;
                case 4:
                    bLength= CheckFileFilter(fileType%63, configFileIds[4]);
                    break;
                default:
                    break;
            }
            return bLength;
        }
           
        /// <summary>
        /// Parses the decimal mask and tests one bit; for example, mask "5" at position 2 gives
        /// 5&gt;&gt;2 = 1, so the result is true. A parse failure propagates to
        /// CheckRuleAndConnectServ, which falls back to normal storage.
        /// </summary>
        private static bool CheckFileFilter(int position, string fileFilter)
        {
            long fileGroup = long.Parse(fileFilter);
            if (((fileGroup >> position) & 0x01) == 0x01)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Converts the doc size to byte. 
        /// Set MB as default.
        /// </summary>
        /// <param name="docSize">Size of the doc.</param>
        /// <param name="unit">The unit to convert.</param>
        private static void ConverToByteSize(ref ulong docSize, string unit)
        {
            // Multiplies docSize by the factor for its unit, and any unit not listed counts as MB;
            // for example, 3 with "KB" becomes 3072 and 3 with "TB" becomes 3145728.
            switch (unit)
            {
                case "GB":
                    docSize = docSize * 1024 * 1024 * 1024Ul;
                    break;
                case "MB":
                    docSize = docSize * 1024 * 1024Ul;
                    break;
                case "KB":
                    docSize = docSize * 1024Ul;
                    break;
                default:
                    docSize = docSize * 1024 * 1024Ul;
                    break;
            }
        }

        /// <summary>
        /// Maps each rule id found two levels below the given node to its minSize string. A missing
        /// attribute or a duplicate id throws, which is logged, and the entries added before that
        /// point are returned.
        /// </summary>
        private static Hashtable GenerateSiteIdList(XmlNode farmNode)
        {
            Hashtable htForSiteIdList = new Hashtable();
            try
            {
                XmlNodeList farmList = farmNode.ChildNodes;

                XmlNodeList xmlNodeListdocRule = null;

                foreach (XmlNode webAppRule in farmList)
                {
                    xmlNodeListdocRule = webAppRule.ChildNodes;
                    foreach (XmlNode docRule in xmlNodeListdocRule)
                    {
                        htForSiteIdList.Add(docRule.Attributes["id"].Value, docRule.Attributes["minSize"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.WriteEntry("on getting the real time archive rule:" + ex.ToString(), EventLogEntryType.Error);
            }
            return htForSiteIdList;
        }

        /// <summary>
        /// Writes only when the log level checked at type load was 3 or higher.
        /// </summary>
        private static void WriteDebugLog(string message)
        {
            if (mDebugLog == true)
            {
                mLog.WriteEntry(message);
            }
        }
        #endregion
    }
}
