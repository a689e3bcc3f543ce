/*
 * Writes diagnostic messages to the Windows event log, to a per-process text file under a dated
 * logs folder and, optionally, to the console, with verbosity set by a level read once from the
 * service environment. The constructor does all the setup. It resolves the root directory, prunes
 * old dated log folders, opens an event source, loads message templates keyed by id from
 * tab-separated files, builds the instance prefix and captures an OS and SharePoint version
 * string. The level methods and the Log and EdgeLog overloads all feed LogToFile and the private
 * *Internal methods. Those add the job id and prefix and pass through WriteEntry, which
 * lower-cases the text, masks password-like values and splits long text into event-log-sized
 * pieces. Level flags, output switches, the template table and the log folder are static, so every
 * instance shares them, and each new instance reloads the table and resets the folder.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Threading ;
using System.Reflection;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Ralmeno.Service;
namespace GarroZa
{
    /// <summary>
    /// Each construction rereads every template file, reruns the folder cleanup and probes the
    /// installed assemblies. The only per-instance state is the event source, the prefix, the
    /// version text and the job id.
    /// </summary>
    public class EvtaBex
    {
        /// <summary>
        /// Log Level
        /// </summary>
        private static int logLevel = -1;

        /// <summary>
        /// logType
        /// </summary>
        private static string mEventType = string.Empty;
        /// <summary>
        /// SP & OS VERSION
        /// </summary>
        private static string mSPAndOSVersion = "";
        /// <summary>
        /// 最大消息长度
        /// </summary>
        private const int MAX_MSG_LENGTH = 32766;

        /// <summary>
        /// sms path
        /// </summary>
        private static string mLogFilePath = string.Empty;
        /// <summary>
        /// log file exist  days
        /// </summary>
        private static readonly int DELDAYS = 7;
        /// <summary>
        /// When the environment's product event name equals this value, GetPrefix puts that name,
        /// rather than the caller's full type name, in front of the version.
        /// </summary>
        private const string mSMSPS = "SMMOSS";
        /// <summary>
        /// debug状态
        /// </summary>
        private static bool mIsDebug;
        /// <summary>
        /// Info状态
        /// </summary>
        private static bool mIsInfo;
        /// <summary>
        /// Warn状态
        /// </summary>
        private static bool mIsWarn;
        /// <summary>
        /// Error状态
        /// </summary>
        private static bool mIsError;

        /// <summary>
        /// eventLog 对象,写入系统日志事件使用
        /// </summary>
        private EventLog mLog;

        /// <summary>
        /// 前缀，在日志中显示
        /// </summary>
        private string prefix;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">Instance Type</param>
        /// <param name="AppName">调用此类的应用程序的名称</param>
        public EvtaBex(System.Type type, string AppName)
        {
            // Setup errors anywhere below are caught and only printed to the console, so an
            // instance can end up with no event source or a null prefix; later calls then rely on
            // their own catch blocks.
            try
            {
                
                ServiceEnvironment lServiceEnvironment = new ServiceEnvironment();
                // initialize runs before any of the environment's fields are read; the root
                // directory it provides drives both the dated log folder and the cleanup of
                // folders older than DELDAYS that follow.
                lServiceEnvironment.initialize();
                //日志文件存放路径 /logs/YYYY-MM-DD
                mLogFilePath = lServiceEnvironment.mRootDir + "\\logs\\" + DateTime.Today.Date.ToShortDateString().Replace("/", "-");
                //清除历史日志文件
                CleanLogFolder(lServiceEnvironment.mRootDir);
                // mLogFilePath, set just above, is static. It names a folder for the day the
                // latest instance was built, using the culture's short date with slashes turned
                // into dashes, so output keeps going to that folder until another instance is
                // constructed.
                mEventType = lServiceEnvironment.mProductEvent;
                // The log name is the product event name and the source is that name plus AppName,
                // so each calling application appears as its own source within the same log.
                mLog = new EventLog(lServiceEnvironment.mProductEvent, ".", lServiceEnvironment.mProductEvent + " " + AppName);
                // logLevel starts at -1, so only the first constructor in the AppDomain reads the
                // level; later instances keep that value and just reapply the flags.
                if (logLevel < 0)
                {
                    try
                    {
                        logLevel = lServiceEnvironment.mlogLevel;
                    }
                    catch (Exception err)
                    {
                        // A failure reading the level is reported to this instance's event source,
                        // and the level falls back to 3, the most verbose setting in SetLogLevel.
                        mLog.WriteEntry("Error when create Logger : " + err.Message, EventLogEntryType.Error);
                        logLevel = 3;
                    }
                }
                // SetLogLevel only sets flags to true, so it runs after logLevel holds its final
                // value; for a level outside 0 to 3 no flag is set and every *Internal method
                // writes nothing to the event log.
                SetLogLevel();
                try
                {
                    // The template table is static and rebuilt from scratch on each construction,
                    // replacing whatever an earlier instance loaded.
                    mloght = new Hashtable();
                    //Find the logs directory and read the message files
                    DirectoryInfo dir = new DirectoryInfo(lServiceEnvironment.mRootDir + "\\data\\logs\\1033");

                    // Every file in data\logs\1033 under the root is read as UTF-8 template lines;
                    // if that folder does not exist, GetFiles throws, the outer catch prints to
                    // the console and prefix is left unset.
                    foreach (FileInfo file in dir.GetFiles())
                    {
                        StreamReader sr = null;
                        // A read error inside one file is swallowed and the reader is closed in
                        // finally, so a bad file loses only its own remaining lines and the loop
                        // goes on to the next file.
                        try
                        {
                            sr = new StreamReader(file.FullName, Encoding.UTF8);
                            string line = null;
                            while ((line = sr.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(line))
                                {
                                    // Each line holds five tab-separated fields: id, level, a
                                    // third field that is read but not stored, parameter count and
                                    // message. For example, E10, 0, x, 2 and "Copy {0} to {1}"
                                    // joined by tabs yields key E10, level 0, parcount 2 and that
                                    // message.
                                    string[] strs = new string[5];
                                    bool isDataError = false;
                                    // Only the first four tabs split the line; everything after
                                    // the fourth tab, tabs included, becomes the message, and a
                                    // line with fewer than four tabs is flagged and skipped.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        int ti = line.IndexOf('\t');
                                        if (ti == -1)
                                        {
                                            isDataError = true;
                                            break;
                                        }
                                        strs[i] = line.Substring(0, ti);
                                        line = line.Substring(ti + 1);
                                    }
                                    //read done.
                                    if (!isDataError)
                                    {
                                        strs[4] = line;
                                    }

                                    if (!isDataError)
                                    {
                                        try
                                        {
                                            // A non-numeric level or count makes int.Parse throw,
                                            // and Hashtable.Add throws on a repeated id; both are
                                            // swallowed, so the line is dropped and the first
                                            // definition of an id wins.
                                            LogStruct log = new LogStruct();
                                            // The one-argument Log overload maps the stored level
                                            // 0 to Error, 1 to Warn, 2 to Info and 3 to Debug;
                                            // other values load fine but produce no file or
                                            // event-log output there.
                                            log.level = int.Parse(strs[1]);
                                            // Three of the four lookup methods compare args.Length
                                            // with parcount before formatting; the Log overload
                                            // that takes an exception does not.
                                            log.parcount = int.Parse(strs[3]);
                                            log.message = strs[4];
                                            mloght.Add(strs[0], log);
                                        }
                                        catch (Exception)
                                        {
                                        }

                                    }
                                }



                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (sr != null)
                            {
                                sr.Close();
                            }
                        }


                    }

                    // The prefix is built only if template loading completes without an escaping
                    // exception; it becomes the first line of every event-log entry and the last
                    // header field of each file record.
                    prefix = GetPrefix(type);
                }
                catch (Exception e)
                {
                    Console.WriteLine("init Logger error : " + e.StackTrace);
                }

                // Runs outside the inner try, so the version text is captured even when template
                // loading failed.
                mSPAndOSVersion = GetSPAndOSVersion();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("init Logger error : " + e.StackTrace);
            }
        }

        /// <summary>
        /// 获取此实例的前缀，类名+版本号
        /// </summary>
        /// <returns></returns>
        private string GetPrefix(Type type)
        {
            // Only the type's own attributes are scanned, since inherit is false; the first
            // AveVersionAttribute supplies the version through ToString, otherwise version keeps
            // its "0.0" default.
            object[] c = type.GetCustomAttributes(false);
            foreach (object o in c)
            {
                if (o is AveVersionAttribute)
                {
                    version = o.ToString();
                    break;
                }
            }

            // With version text V, the prefix is the product event name plus ",V" when that name
            // equals mSMSPS; otherwise it is the caller's full type name, a comma and V.
            if (mEventType == mSMSPS)
            {
                return mEventType + "," + version;
            }
            else
            {
                return type.FullName + "," + version;
            }
        }

        /// <summary>
        /// 获取应用程序名,暂时未用
        /// </summary>
        /// <returns>应用程序名</returns>
        private static string GetApplicationName()
        {
            // Returns the AppDomain friendly name with its last four characters cut off, so
            // Worker.exe becomes Worker; a null name or one shorter than five characters gives
            // NoName, and an exception is only printed to the console.
            string result = "NoName";
            try
            {
                result = System.AppDomain.CurrentDomain.FriendlyName;
                if (result == null || result.Length < 5)
                {
                    result = "NoName";
                }
                else
                {
                    result = result.Substring(0, result.Length - 4);
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message + "\n" + ee.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// 获取sps&os的版本
        /// </summary>
        /// <returns></returns>
        public static string GetSPAndOSVersion( )
        {
            // Builds the text in steps, each in its own try with an empty catch, so the result
            // holds whichever parts succeeded and is an empty string if all fail; exceptions do
            // not reach the caller.
            string osVersionAndSpVersion = "";
            try
            {
                string dllFile = "";
                string fullPath = null;
                try
                {
                    fullPath = Environment.SystemDirectory;
                    int lastind = fullPath.LastIndexOf('\\');
                    if (lastind > 0)
                    {
                        fullPath = fullPath.Substring(0, lastind);
                    }
                }
                catch (Exception ex)
                {
                }
                EventLog log = new EventLog("Ralmeno", ".", "agenttool");
                try
                {
                    // The OS part is wrapped as " System Version: " plus the name plus a space, so
                    // the SharePoint part can be appended directly after it.
                    WinVersion pageUpdate = new WinVersion();
                    string version = pageUpdate.GetVersionName();
                    osVersionAndSpVersion = " System Version: " + version + " ";
                }
                catch (Exception exp)
                {
                }
                try
                {
                    // The SharePoint part is added only when Microsoft.SharePoint.dll exists under
                    // the 12\ISAPI folder of the common program files directory; its file version
                    // is then labelled as one of two products, chosen by GetMossOrWss.
                    string strFilePath = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                    dllFile = strFilePath + "\\Microsoft Shared\\Web Server Extensions\\12\\ISAPI\\Microsoft.SharePoint.dll";
                    if (System.IO.File.Exists(dllFile))
                    {
                        FileVersionInfo checkVersion = FileVersionInfo.GetVersionInfo(dllFile);
                        if (GetMossOrWss())
                        {
                            osVersionAndSpVersion = osVersionAndSpVersion + " MOSS 2007 file Version:  " + checkVersion.FileVersion;
                        }
                        else
                        {
                            osVersionAndSpVersion = osVersionAndSpVersion+ " WSS3.0 file Version:  " + checkVersion.FileVersion;
                        }
                    }
                        
                }
                catch (Exception ex)
                {
                }
                
            }
            catch (Exception exp)
            {
            }
            return osVersionAndSpVersion;
        }

        /// <summary>
        /// Returns true when an assembly named Microsoft.Office.Server loads with the same version,
        /// public key and culture as the assembly defining SPFarm, and false on any load failure;
        /// in this class it only picks the product label in GetSPAndOSVersion.
        /// </summary>
        public static bool GetMossOrWss()
        {
            // Copying version, key and culture from the loaded SharePoint assembly makes the probe
            // ask for the matching build of the server assembly, not just any build.
            Assembly spDll = Assembly.GetAssembly(typeof(SPFarm));
            AssemblyName asmName = spDll.GetName();
            AssemblyName asmNameToBind = new AssemblyName();
            asmNameToBind.Version = asmName.Version;
            asmNameToBind.SetPublicKey(asmName.GetPublicKey());
            asmNameToBind.CultureInfo = asmName.CultureInfo;
            asmNameToBind.Name = "Microsoft.Office.Server";
            try
            {
                Assembly.Load(asmNameToBind);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Instance field filled by GetPrefix; "0.0" remains when the caller's type has no version
        /// attribute or when GetPrefix was never reached.
        /// </summary>
        private string version = "0.0";
        /// <summary>
        /// 设置日志等级,影响Logger类是否打印
        /// </summary>
        private static void SetLogLevel()
        {
            // Levels are cumulative: 3 enables Debug through Error, 2 Info through Error, 1 Warn
            // and Error, and 0 Error only. The flags are static and nothing here clears one, so a
            // flag set once stays set for every instance.
            switch (logLevel)
            {
                case 3:
                    mIsDebug = true;
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case 2:
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case 1:
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case 0:
                    mIsError = true;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 清除超出指定天数的日志记录
        /// </summary>
        /// <param name="sRootDir">sms安装的目录</param>
        private static void CleanLogFolder(string sRootDir)
        {
            // Deletes, with their contents, the folders directly under root\logs created more than
            // DELDAYS (7) days ago. The first exception, such as a missing logs folder or a locked
            // file, ends the pass silently and leaves the remaining folders for a later
            // construction.
            try
            {
                string sLogDir = sRootDir + "\\logs";
                string[] sDirs = Directory.GetDirectories(sLogDir);
                foreach (string t1 in sDirs)
                {
                    DirectoryInfo info = new DirectoryInfo(t1);
                    if (info.CreationTime.AddDays(DELDAYS) < DateTime.Now)
                    {
                        Directory.Delete(t1, true);
                    }
                }
            }
            catch
            {
            }
        }

        #region 这是对event log的操作,接口供Logger类使用

        /// <summary>
        /// 写入event log
        /// </summary>
        /// <param name="msg">内容</param>
        /// <param name="type">类型</param>
        private void WriteEntry(string msg, EventLogEntryType type)
        {
            // ChangeMessage runs first, so each event-log entry is lower-cased and masked before
            // its length is measured.
            try
            {
                msg = ChangeMessage(msg);
                // Text longer than MAX_MSG_LENGTH is split into consecutive entries. For 70000
                // characters the pieces start at 0, 32766 and 65532 with lengths 32766, 32766 and
                // 4468; iLength then turns negative and the loop stops. Exactly 32766 characters
                // still fits in one entry.
                if (msg.Length > MAX_MSG_LENGTH)
                {
                    int iLength = MAX_MSG_LENGTH;
                    int iStart = 0;
                    while (iLength > 0)
                    {
                        mLog.WriteEntry(msg.Substring(iStart, iLength), type);
                        iStart += MAX_MSG_LENGTH;
                        iLength = msg.Length - iStart;
                        if (iLength > MAX_MSG_LENGTH)
                        {
                            iLength = MAX_MSG_LENGTH;
                        }
                    }
                }
                else
                {
                    // Errors from the event log, including a null mLog after a failed constructor,
                    // are swallowed by the catch below, so logging calls do not throw from here.
                    mLog.WriteEntry(msg, type);
                }
            }
            catch 
            {
            }
        }

        #endregion

        #region IsXxxEnabled属性集
        /// <summary>
        /// 是否为调试状态
        /// </summary>
        public bool IsDebugEnabled
        {
            get
            {
                // All four Is*Enabled properties read the shared static flags set by SetLogLevel,
                // so every instance reports the same values.
                return mIsDebug;
            }
        }

        #endregion

        #region Debug
        /// <summary>
        /// 输出Debug消息，内部调用DebugInternal，
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// 
        public void Debug(string msg)
        {
            // Each public level method writes to three outputs independently. The file write
            // returns at once when file logging is off, the event-log write is gated only by the
            // level flag (not by m_LogToEventViewer), and the console write needs m_LogToConsole.
            LogToFile(JallaZa.Debug, prefix, msg);
            DebugInternal(msg);
            //Message in Console or not
            if (m_LogToConsole) System.Console.WriteLine(msg);
        }
        /// <summary>
        /// 输出Debug消息，内部调用DebugInternal，
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        public void Debug(string msg, Exception e)
        {
            // The exception form appends " : " with the exception message, then a newline and the
            // stack trace; that text goes to the file and console, while DebugInternal rebuilds
            // the same text for the event log.
            LogToFile(JallaZa.Debug, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            DebugInternal(msg, e);
            //Message in Console or not
            if (m_LogToConsole) System.Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        /// <summary>
        /// 输出Debug消息，若前缀不为空，给日志信息加上前缀
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        private void DebugInternal(string msg)
        {
            // When a job id is set, the message gains a "[jobid]" and tab prefix. The entry uses
            // the Information type with a "DEBUG:" label after the prefix line, which is what
            // tells debug entries apart from info entries in the event log.
            if (mIsDebug)
            {
                if (mJobid != string.Empty)
                {
                    msg = "[" + mJobid + "]\t" + msg;
                }
                WriteEntry(string.Format("{0}\nDEBUG:{1}", prefix, msg), EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// 输出Debug消息，内部调用DebugInternal，
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        private void DebugInternal(string msg, Exception e)
        {
            // Goes through the one-argument form, so the level check and the job id tag still
            // apply to exception messages.
            DebugInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        #endregion

        #region Info
        /// <summary>
        /// 是否为Info状态
        /// </summary>
        public bool IsInfoEnabled
        {
            get
            {
                return mIsInfo;
            }
        }
        /// <summary>
        /// 输出Info消息，调用InfoInternal
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        public void Info(string msg)
        {
            // Same three-output order as Debug, with the event-log write gated by mIsInfo.
            LogToFile(JallaZa.Info, prefix, msg);
            InfoInternal(msg);
            //Message in Console or not
            if (m_LogToConsole) System.Console.WriteLine(msg);
        }
        /// <summary>
        /// 输出Info消息，调用InfoInternal
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        public void Info(string msg, Exception e)
        {
            LogToFile(JallaZa.Info, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            InfoInternal(msg, e);
            //Message in Console or not
            if (m_LogToConsole) System.Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        /// <summary>
        /// 输出Info消息，若前缀不为空，给日志信息加上前缀
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        private void InfoInternal(string msg)
        {
            // Info entries carry no label and use the Information type, so they differ from debug
            // entries only by the absent "DEBUG:" marker.
            if (mIsInfo)
            {
                if (mJobid != string.Empty)
                {
                    msg = "[" + mJobid + "]\t" + msg;
                }
                WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Information);
            }
        }
        /// <summary>
        /// 输出Info消息，内部调用InfoInternal，
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        private void InfoInternal(string msg, Exception e)
        {
            InfoInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        #endregion

        #region Warn
        
        /// <summary>
        /// 是否为Warn状态
        /// </summary>
        public bool IsWarnEnabled
        {
            get
            {
                return mIsWarn;
            }
        }
        /// <summary>
        /// 输出Warn消息，调用WarnInternal
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        public void Warn(string msg)
        {
            LogToFile(JallaZa.Warn, prefix,msg);
            WarnInternal(msg);
            //Message in Console or not
            if (m_LogToConsole) System.Console.WriteLine(msg);
        }
        /// <summary>
        /// 输出Warn消息
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        public void Warn(string msg, Exception e)
        {
            LogToFile(JallaZa.Warn, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            WarnInternal(msg, e);
            //Message in Console or not
            if (m_LogToConsole) System.Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        /// <summary>
        /// 输出Warn消息，若前缀不为空，给日志信息加上前缀
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        private void WarnInternal(string msg)
        {
            // Warnings use the Warning entry type; this path is also the fallback in the
            // one-argument Log overload when a template id or its formatting fails.
            if (mIsWarn)
            {
                if (mJobid != string.Empty)
                {
                    msg = "[" + mJobid + "]\t" + msg;
                }
                WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Warning);
            }
        }
        /// <summary>
        /// 输出Warn消息，内部调用WarnInternal，
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        private void WarnInternal(string msg, Exception e)
        {
            WarnInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        #endregion

        #region Error
        /// <summary>
        /// 是否为错误状态
        /// </summary>
        public bool IsErrorEnabled
        {
            get
            {
                return mIsError;
            }
        }
        /// <summary>
        /// 外部调用接口,输出Error消息，调用ErrorInternal
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        public void Error(string msg)
        {
            // Besides outside callers, the Log overloads and EdgeLog use Error to report a
            // parcount mismatch, so those reports go through the same file, event-log and console
            // writes.
            LogToFile(JallaZa.Error, prefix, msg);
            ErrorInternal(msg);
            if (m_LogToConsole) System.Console.WriteLine(msg);
        }
        /// <summary>
        /// 外部调用接口,输出Error消息，调用ErrorInternal
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        public void Error(string msg, Exception e)
        {
            LogToFile(JallaZa.Error, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            ErrorInternal(msg, e);
            if (m_LogToConsole) System.Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        /// <summary>
        /// 输出Error消息，若前缀不为空，给日志信息加上前缀
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        private void ErrorInternal(string msg)
        {
            // mIsError is set at every level from 0 to 3, so error entries are written whenever
            // the level was read as one of those values.
            if (mIsError)
            {
                if (mJobid != string.Empty)
                {
                    msg = "[" + mJobid + "]\t" + msg;
                }
                WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// 输出Error消息，内部调用ErrorInternal，
        /// </summary>
        /// <param name="msg">日志信息内容</param>
        /// <param name="e">Exception异常信息</param>
        private void ErrorInternal(string msg, Exception e)
        {
            ErrorInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }
        #endregion

        #region Log方式的全局记录信息接口
        /// <summary>
        /// Console output is off by default; this switch and the ones below are static, so toggling
        /// one on any instance changes the behaviour of all instances.
        /// </summary>
        private static bool m_LogToConsole = false;
        /// <summary>
        /// 是否将日志打印在Console上
        /// </summary>
        /// <param name="enable">打印状态</param>
        public void EnableConsoleLogging(bool enable) { m_LogToConsole = enable; }
        /// <summary>
        /// Only the Log overloads and EdgeLog check this switch; the public Debug, Info, Warn and
        /// Error methods write to the event log regardless of it.
        /// </summary>
        private static bool m_LogToEventViewer = true;
        /// <summary>
        /// 是否将日志打印在系统日志中
        /// </summary>
        /// <param name="enable">打印状态</param>
        public void EnableEventViewerLogging(bool enable) { m_LogToEventViewer = enable; }
        private static bool m_LogToDebugPort = false;
        /// <summary>
        /// 是否将日志打印在调试端口上
        /// </summary>
        /// <param name="enable">打印状态</param>
        public void EnableDebugPortLogging(bool enable) { m_LogToDebugPort = enable; }
        /// <summary>
        /// File logging stays off until EnableLogFileLogging(true) is called; while it is off,
        /// LogToFile returns false immediately.
        /// </summary>
        private static bool m_LogToLogFile = false;

        /// <summary>
        /// 是否启用日志文件保存
        /// </summary>
        /// <param name="enable">Y/N</param>
        public void EnableLogFileLogging(bool enable) { m_LogToLogFile = enable; }
        //------------------------write to log file------------------------
        /// <summary>
        /// 日志文件大小
        /// </summary>
        private static long m_LogFileSize = 1024 * 1024 * 2;
        /// <summary>
        /// 保存LogInfo到文件中
        /// </summary>
        /// <param name="severity"></param>
        /// <param name="prifix"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool LogToFile(JallaZa severity, string prifix, string msg)
        {
            // Appends one record to the process's .log file in the dated folder while holding a
            // named system mutex, rotates the file once it reaches m_LogFileSize, and removes
            // files in that folder not written for seven days. Returns false only when file
            // logging is off; any other outcome, including a failed write, returns true because
            // the outer catch swallows it.
            try
            {
                if (!m_LogToLogFile) return false;
                //check the logfile target directory
                if (!Directory.Exists(mLogFilePath)) Directory.CreateDirectory(mLogFilePath);
                // The file name is the current process name plus .log; the named mutex below
                // serialises writers across all processes, whatever their names.
                string path = mLogFilePath + "\\" + Process.GetCurrentProcess().ProcessName + ".log";            
                
                // Record layout: an optional "[jobid]" and tab, the severity word and tab, the
                // current time, "[thread name-managed id]" and tab, the instance prefix, then the
                // message on its own lines followed by a dashed separator. An unnamed thread
                // leaves the text before the dash empty.
                StringBuilder content = new StringBuilder();
                if (mJobid != string.Empty)
                {
                    content.Append("[" + mJobid + "]\t");
                }
                // A severity outside the four cases adds no word, so the time becomes the first
                // field.
                switch (severity)
                {
                    case JallaZa.Error: content.Append("Error\t"); break;
                    case JallaZa.Warn: content.Append("Warn\t"); break;
                    case JallaZa.Info: content.Append("Info\t"); break;
                    case JallaZa.Debug: content.Append("Debug\t"); break;
                }
                
                content.Append(DateTime.Now);
                content.Append("\t[");
                content.Append(Thread.CurrentThread.Name);
                content.Append("-");
                content.Append(Thread.CurrentThread.ManagedThreadId.ToString());
                content.Append("]\t");
                content.Append(prefix);
                content.Append("\r\n");
                content.Append(msg);
                content.Append("\r\n------------------------------------------------------\r\n");


                Mutex m = null;
                try
                {
                    bool createdNew;
                    // Asking for initial ownership succeeds only when this call creates the mutex;
                    // if it already exists, WaitOne blocks until the current holder releases it.
                    // The append, size check, rename and cleanup all run while it is held.
                    m = new Mutex(true, "EvtaBexFileMutex20080613", out createdNew);
                    if (!createdNew) m.WaitOne();

                    //write log to the file
                    File.AppendAllText(path, content.ToString());

                    //check the file size
                    FileInfo file = new FileInfo(path);
                    // The size is checked after the append. At 2 MiB (2,097,152 bytes) or more,
                    // the file is renamed to the first unused numbered name: with app.log.1 and
                    // app.log.2 present it becomes app.log.3, and the next append starts a fresh
                    // app.log.
                    if (file.Length >= m_LogFileSize)
                    {
                        int i=1;
                        while (File.Exists(path + "." + i.ToString()))
                        {
                            i++;
                        }
                        File.Move(path, path + "." + i.ToString());
                    }
                    //delete old log files
                    string[] fileNames = Directory.GetFiles(mLogFilePath);
                    // Only files in the current dated folder are checked, and any last written
                    // more than 7 days before now are deleted; older dated folders are removed by
                    // CleanLogFolder at construction.
                    foreach (string fileName in fileNames)
                    {
                        file = new FileInfo(fileName);
                        if (file.LastWriteTime < DateTime.Now.AddDays(-7))
                        {
                            File.Delete(fileName);
                        }
                    }
                }
                finally
                {
                    // ReleaseMutex throws when this thread does not own the mutex; that exception
                    // is caught so the release attempt cannot override the outcome of the write.
                    try{
                        if (m != null)
                            m.ReleaseMutex();
                    }catch{}
                }
            }
            catch
            { }
            return true;
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// 打印在配置文件中出现的message
        /// </summary>
        /// <param name="severity">打印等级</param>
        /// <param name="formatStrId">资源ID</param>
        /// <param name="args">参数</param>
        public void Log(JallaZa severity, string formatStrId, params object[] args)
        {
            string formatstr;

            // Looks up the template by id and formats it with args, giving "[id]" on one line and
            // the formatted text on the next. An unknown id unboxes a null entry and throws, and a
            // bad format string throws too; both fall back to "[id]" followed by each argument
            // after a tab.
            try
            {
                
                // A count mismatch is reported through Error with the id and the message is
                // dropped; the return keeps a short args array from reaching string.Format.
                if (args.Length != ((LogStruct)mloght[formatStrId]).parcount)
                {
                    Error("Wrong Log Params Count:" + formatStrId);
                    return;
                }
                formatstr = "[" + formatStrId + "]\n" + string.Format(((LogStruct)mloght[formatStrId]).message, args);
            }
            catch (Exception e)
            {
                formatstr = "[" + formatStrId + "]";
                foreach (object s in args)
                {
                    formatstr = formatstr + "\t" + s;
                }
            }
            {
                string fileVersion;
                try
                {
                    // GetCallingAssembly here returns the assembly that called Log, and its file
                    // version is appended in brackets on a new line; if that lookup throws, the
                    // text is left unchanged.
                    fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                    formatstr = formatstr + "\n[" + fileVersion+"]";
                }
                catch
                {
                }

                // The file record takes the severity passed in, not the level stored with the
                // template.
                if (m_LogToLogFile) LogToFile(severity, prefix,  formatstr);

                // The event-log write goes through the *Internal methods, so it needs both this
                // switch and the matching level flag, and it skips the public methods' own file
                // and console writes.
                if (m_LogToEventViewer)
                    switch (severity)
                    {
                        case JallaZa.Error:
                            ErrorInternal(formatstr);
                            break;
                        case JallaZa.Warn:
                            WarnInternal(formatstr);
                            break;
                        case JallaZa.Info:
                            InfoInternal(formatstr);
                            break;
                        case JallaZa.Debug:
                            DebugInternal(formatstr);
                            break;
                    }
                // Console line: sortable timestamp, then process id, managed thread id and prefix
                // joined by dashes inside brackets, then the text.
                if (m_LogToConsole)
                    Console.WriteLine("{0} [{1}-{2}-{3}] {4}",
                        DateTime.Now.ToString("s"),
                            System.Diagnostics.Process.GetCurrentProcess().Id,
                            System.Threading.Thread.CurrentThread.ManagedThreadId,
                            prefix,
                            formatstr);
            }
        }
        /// <summary>
        /// 打印在配置文件中出现的message
        /// </summary>
        /// <param name="formatStrId">资源ID</param>
        /// <param name="args">参数</param>
        public void Log(string formatStrId, params object[] args)
        {
            // Severity comes from the template's stored level rather than from a parameter; when
            // the lookup or the formatting fails, isRightResid becomes false and the text is sent
            // as a warning.
            string formatStr = string.Empty;
            bool isRightResid = true;
            try
            {
                // Unlike the overload with a severity, a count mismatch is reported and formatting
                // still goes ahead; if args has too few items string.Format throws, the fallback
                // text is used and the message goes out as a warning.
                if (args.Length != ((LogStruct)mloght[formatStrId]).parcount)
                {
                    Error("Wrong Log Params Count:" + formatStrId);
                }
                formatStr = "[" + formatStrId + "]\n" + string.Format(((LogStruct)mloght[formatStrId]).message, args);
            }
            catch (Exception e)
            {
                formatStr = "[" + formatStrId + "]";
                foreach (object s in args)
                {
                    formatStr = formatStr + "\t" + s;
                }
                isRightResid = false;
            }
            {
                string fileVersion;
                try
                {
                    fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                    formatStr = formatStr + "\n[" + fileVersion + "]";
                }
                catch
                {
                }

                if (m_LogToLogFile)
                {
                    if (isRightResid)
                    {
                        // The mapping is 0 Error, 1 Warn, 2 Info, 3 Debug for both file and event
                        // log; a stored level outside these matches no case and writes to neither,
                        // although the console line below still prints when enabled.
                        switch (((LogStruct)mloght[formatStrId]).level)
                        {
                            case 0:
                                LogToFile(JallaZa.Error, prefix, formatStr);
                                break;
                            case 1:
                                LogToFile(JallaZa.Warn, prefix, formatStr);
                                break;
                            case 2:
                                LogToFile(JallaZa.Info, prefix, formatStr);
                                break;
                            case 3:
                                LogToFile(JallaZa.Debug, prefix, formatStr);
                                break;
                        }
                    }
                    else
                        LogToFile(JallaZa.Warn, prefix, formatStr);
                }
                if (m_LogToEventViewer)
                {
                    if (isRightResid)
                    {

                        switch (((LogStruct)mloght[formatStrId]).level)
                        {
                            case 0:
                                ErrorInternal(formatStr);
                                break;
                            case 1:
                                WarnInternal(formatStr);
                                break;
                            case 2:
                                InfoInternal(formatStr);
                                break;
                            case 3:
                                DebugInternal(formatStr);
                                break;
                        }
                    }
                    else
                    {
                        WarnInternal(formatStr);
                    }
                }
                if (m_LogToConsole)
                    Console.WriteLine("{0} [{1}-{2}-{3}] {4}",
                        DateTime.Now.ToString("s"),
                            System.Diagnostics.Process.GetCurrentProcess().Id,
                            System.Threading.Thread.CurrentThread.ManagedThreadId,
                            prefix,
                            formatStr);
            }
        }

        /// <summary>
        /// 打印在配置文件中出现的message
        /// </summary>
        /// <param name="severity">打印等级</param>
        /// <param name="e">Exception异常信息</param>
        /// <param name="formatStrId">资源ID</param>
        /// <param name="args">参数</param>
        public void Log(JallaZa severity, Exception e, string formatStrId, params object[] args)
        {
            // No parameter-count check here; a mismatch matters only if string.Format throws,
            // which switches to the "[id]" fallback with tab-separated arguments.
            string formatStr = null;
            try
            {
                formatStr = "[" + formatStrId + "]\n" + string.Format(((LogStruct)mloght[formatStrId]).message, args);
            }
            catch (Exception ef)
            {
                formatStr = "[" + formatStrId + "]";
                foreach (object s in args)
                {
                    formatStr = formatStr + "\t" + s;
                }
            }
            {
                string fileVersion;

                try
                {
                    fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                    formatStr = formatStr + "\n[" + fileVersion + "]";
                }
                catch
                {
                }

                // The file record holds only the formatted template; the exception's message and
                // stack trace are added only by the *Internal(msg, e) calls and by the console
                // line.
                if (m_LogToLogFile) LogToFile(severity, prefix, formatStr);

                if (m_LogToEventViewer)
                    switch (severity)
                    {
                        case JallaZa.Error:
                            ErrorInternal(formatStr, e);
                            break;
                        case JallaZa.Warn:
                            WarnInternal(formatStr, e);
                            break;
                        case JallaZa.Info:
                            InfoInternal(formatStr, e);
                            break;
                        case JallaZa.Debug:
                            DebugInternal(formatStr, e);
                            break;
                    }
                // The console form adds a second line with the exception type name and message,
                // followed by the stack trace.
                if (m_LogToConsole)
                    Console.WriteLine("{0} [{1}-{2}-{3}] {4}\nError details({5}): {6}\n{7}",
                        DateTime.Now.ToString("s"),
                            Process.GetCurrentProcess().Id,
                            Thread.CurrentThread.ManagedThreadId,
                            prefix,
                            formatStr,
                            e.GetType().Name,
                            e.Message,
                            e.StackTrace);
            }
        }
        #endregion

        #region this is for EdgeSitePaperLog
        /// <summary>
        /// Differs from Log(severity, ...) in three ways: it puts a tab instead of a newline after
        /// "[id]", it falls back to using the id itself as a format string, and it appends the
        /// calling assembly's full name and file version plus the OS and SharePoint text captured
        /// at construction.
        /// </summary>
        public void EdgeLog(JallaZa severity, string formatStrId, params object[] args)
        {
            string formatstr;

            try
            {

                if (args.Length != ((LogStruct)mloght[formatStrId]).parcount)
                {
                    Error("Wrong Log Params Count:" + formatStrId);
                    return;
                }
                formatstr = "[" + formatStrId + "]\t" + string.Format(((LogStruct)mloght[formatStrId]).message, args);
            }
            catch (Exception e)
            {
                // For an unknown id or a bad template, the id is tried as a composite format
                // string with args, and if that also throws the id is used verbatim, so literal
                // text can be passed in place of an id.
                try
                {
                    formatstr = string.Format(formatStrId, args);
                }
                catch
                {
                    formatstr = formatStrId;
                }
            }
            {
                string fileVersion;
                try
                {
                    // On success the text becomes two leading spaces, the message, a tab, then a
                    // bracket holding the calling assembly's full name, " File Version:" with its
                    // file version, mSPAndOSVersion and " ]". If the version lookup throws, no
                    // suffix is added.
                    fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                    formatstr = " " + formatstr + "\t[" + Assembly.GetCallingAssembly().FullName.ToString() + " File Version:" + fileVersion;
                    formatstr = " " + formatstr + mSPAndOSVersion + " ]";
                }
                catch
                {
                }

                if (m_LogToLogFile) LogToFile(severity, prefix, formatstr);

                // This routes through the public Error, Warn, Info and Debug methods, which also
                // call LogToFile and print to the console. With file or console output on, the
                // text is therefore written there a second time, and the console copy appears as
                // plain text.
                if (m_LogToEventViewer)
                    switch (severity)
                    {
                        case JallaZa.Error:
                            Error(formatstr);
                            break;
                        case JallaZa.Warn:
                            Warn(formatstr);
                            break;
                        case JallaZa.Info:
                            Info(formatstr);
                            break;
                        case JallaZa.Debug:
                            Debug(formatstr);
                            break;
                    }
                if (m_LogToConsole)
                    Console.WriteLine("{0} [{1}-{2}-{3}] {4}",
                        DateTime.Now.ToString("s"),
                            System.Diagnostics.Process.GetCurrentProcess().Id,
                            System.Threading.Thread.CurrentThread.ManagedThreadId,
                            prefix,
                            formatstr);
            }
        }

        #endregion
        /// <summary>
        /// jobid 
        /// </summary>
        private string mJobid = string.Empty;
        /// <summary>
        /// 设置当前jobid
        /// </summary>
        /// <param name="jobid"></param>
        public void SetCurrentJobid(string jobid)
        {
            // The job id is per instance and tags every event-log message and file record until
            // changed; string.Empty turns the tag off, while null differs from string.Empty and
            // produces an empty "[]" tag.
            mJobid = jobid;
        }
        /// <summary>
        /// change message
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string ChangeMessage(string msg)
        {
            // Lower-cases the whole message before masking, so the searches for "pass" and "pwd"
            // also match upper-case spellings and the event-log text ends up lower case; if a step
            // throws, the message is returned as far as it got.
            try
            {
                msg = msg.ToLower();
                msg = Replace(msg, "pass");
                msg = Replace(msg, "pwd");
            }
            catch (Exception ex)
            {}
            return msg;
        }
        /// <summary>
        /// Replace the special character
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string Replace(string msg, string key)
        {
            // result collects masked chunks and untouched text in order; if anything throws, the
            // catch returns what had been built so far, which may be empty.
            string result = "";
            try
            {
                int start = 0;
                int length = msg.Length;
                // When the key is absent, IndexOf returns -1, the loop is skipped and the whole
                // message is copied through as the tail.
                int indexPass = msg.IndexOf(key, start);
                bool bContinue = true;
                // Masks a fixed 18-character window after each key. For example, with "pass" found
                // at index 10, the text from the current start up to index 28 goes through
                // ReplacePassword, the rest of the value up to the next whitespace is dropped and the
                // search resumes there. The loop only runs while the key
                // is found past index 0.
                while (indexPass > 0)
                {
                    // When the 18-character window would pass the end, the rest of the message
                    // from start is masked in one call and bContinue prevents a tail copy.
                    // Example: in "user=a pass=abc def" (19 characters), "pass" is at 7 and 7 + 18
                    // = 25 exceeds 19, so ReplacePassword gets the whole string and returns
                    // "user=a pass=******".
                    if ((indexPass + 18) > length)
                    {
                        bContinue = false;
                        string temp = msg.Substring(start);
                        result += ReplacePassword(temp, key);
                        start = indexPass;
                        break;
                    }
                    // The chunk ends exactly 18 characters past the key's position; with start 0
                    // and the key at 10, it covers indexes 0 to 27.
                    string sub = msg.Substring(start, (indexPass + 18 - start));
                    result += ReplacePassword(sub, key);
                    start = msg.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }, indexPass + 18);
                    // With no whitespace after the window, start becomes length, the next IndexOf
                    // finds nothing and the tail copied below is empty.
                    if (start < 0)
                    {
                        start = length;
                    }
                    indexPass = msg.IndexOf(key, start);
                }
                string tail = "";
                // The tail is appended only when the loop ended because the key was not found;
                // after the end-of-text branch the rest is already in result.
                if (bContinue)
                {
                    tail = msg.Substring(start);
                    result += tail;
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        
        }
        private string ReplacePassword(string msg,string key)
        {
            // Masks from the first occurrence of key in the chunk. If more than 18 characters
            // follow the key's start, the 18 characters starting one past its first letter are
            // replaced, and string.Replace changes every identical run in the chunk; otherwise
            // everything from the key to the end becomes key followed by "=******".
            int ind = msg.IndexOf(key);
            if(ind<0)
                return msg;
            // For chunks cut by Replace, the key sits exactly 18 characters before the chunk end,
            // so end is 0; in the end-of-text branch it is negative. Both cases take the else
            // branch below.
            int end = msg.Length-(ind+18);
            if (end > 0)
            {
                string sub = msg.Substring(ind+1, 18);
                msg = msg.Replace(sub, key + "=******");
            }
            else
            {
                string sub = msg.Substring(ind);
                msg = msg.Replace(sub, key + "=******");
            }
            return msg;
        }

        #region properties


        /// <summary>
        /// 日志数据包含的内容，可读属性为了方便再以后功能改变时，在此函数中需改更改相关代码
        /// </summary>
        private struct LogStruct
        {
            /// <summary>
            /// 日志等级 a enum:JallaZa
            /// </summary>
            public int level;
            /// <summary>
            /// 参数个数
            /// </summary>
            public int parcount;

            /// <summary>
            /// 日志内容
            /// </summary>
            public string message;
        }
        /// <summary>
        /// 存储日志文件中的数据，是一个hash表
        /// </summary>
        private static Hashtable mloght;

        #endregion
    }
}
