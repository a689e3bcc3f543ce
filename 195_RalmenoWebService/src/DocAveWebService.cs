/*
 * Exposes an ASMX web service that relays XML messages and raw queue bytes over TCP to an agent
 * host. It also keeps per-session FIFO queues of byte arrays in application state, so callers can
 * pass data to each other through the server. The relay methods go through AveCommunicationUtil,
 * which reads a registry path and a config file to choose IPv4 or IPv6, connects a socket, and
 * frames each XML string in a DataBlock. That frame has a 16-byte header carrying type, flag and a
 * big-endian payload length written by AveConverter. The buffer methods share one DataBufferCenter
 * stored under a fixed Application key, created lazily and guarded by Application.Lock.
 * EventLogger writes progress to the Windows event log after lowercasing each message and masking
 * the text that follows password keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Win32;

namespace Ralmeno.WebService 
{

    /// <summary>
    /// DocAve web 服务
    /// </summary>
    [System.Web.Services.WebService(Namespace = "http://www.ralmeno.com/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class DocAveWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// Application-state key under which the single DataBufferCenter shared by every request is
        /// stored; all buffer methods below read and lazily create the entry under this one name.
        /// </summary>
        private const string DATA_BUFFER_CENTER_KEY_VALUE = "Ralmeno_DocAve_DataBufferCenter";

        #region Methods for web service vstestmoniter

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns>服务器当前时间</returns>
        [WebMethod]
        public string ServerTime()
        {
            // Logs the call and returns the local server clock formatted by DateTime.ToString()
            // with the current thread culture; exceptions are rethrown to the SOAP layer.
            try
            {
                EventLogger.Info("Someone call ServerTime function.");
                return DateTime.Now.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Methods for Agent with web service.
        /// <summary>
        /// Send message to DocAveEnt or DocAveAgent for no confirm.
        /// </summary>
        [WebMethod]
        public void  SendMessageWithoutConfirmW(string agentHost, string agentPort, string xmlMessage)
        {
            // The port arrives as text; int.Parse throws FormatException on non-numeric input
            // before any connection is tried, and the bool result of the typed overload is
            // dropped.
            SendMessageWithoutConfirm(agentHost, int.Parse(agentPort), xmlMessage);
        }
        /// <summary>
        /// Send message to DocAveEnt or DocAveAgent for no confirm.
        /// </summary>
        [WebMethod]
        public bool SendMessageWithoutConfirm(string agentHost, int agentPort, string xmlMessage)
        {
            try
            {
                // A fresh GUID ties the begin and end log entries of one forward together, since
                // concurrent requests log on different threads.
                Guid session = Guid.NewGuid();
                string session_str = session.ToString();
                EventLogger.Info(string.Format("Begin forward message to {0}:{1} without confirm,session: {2} threadid: {3} Message: {4}", agentHost, agentPort, session_str, Thread.CurrentThread.ManagedThreadId, xmlMessage));
                // Returns true once the message is written; connection, DNS or config failures
                // come back as exceptions rather than false.
                bool b = AveCommunicationUtil.SendMessageWithoutConfirm(agentHost, agentPort, xmlMessage);
                EventLogger.Info(string.Format("End forward message to {0}:{1} without confirm,session: {2} threadid: {3}.", agentHost, agentPort, session_str, Thread.CurrentThread.ManagedThreadId));
                return b;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Send message to DocAveEnt or DocAveAgent and need confirm.
        /// </summary>
        /// <returns>string</returns>
        [WebMethod]
        public string SendMessageWithConfirmW(string agentHost, string agentPort, string xmlMessage)
        {
            string confirm_str = string.Empty;
            // The bool is ignored, so callers of this variant get only the reply text, which is
            // the UTF-8 payload of the agent's framed reply.
            bool ret =SendMessageWithConfirm(agentHost, int.Parse(agentPort), xmlMessage, out confirm_str);
            return confirm_str;
        }
        /// <summary>
        /// Send message to DocAveEnt or DocAveAgent and need confirm.
        /// </summary>
        [WebMethod]
        public bool SendMessageWithConfirm(string agentHost, int agentPort, string xmlMessage, out string confirmMsg)
        {
            try
            {
                Guid session = Guid.NewGuid();
                string session_str = session.ToString();
                EventLogger.Info(string.Format("Begin forward message to {0}:{1} with confirm,session: {2} threadid: {3} Message: {4}", agentHost, agentPort, session_str, Thread.CurrentThread.ManagedThreadId, xmlMessage));
                // Blocks until the agent sends one framed reply, which becomes confirmMsg; a
                // connection closed before a full frame arrives throws.
                bool b = AveCommunicationUtil.SendMessageWithConfirm(agentHost, agentPort, xmlMessage, out confirmMsg);
                EventLogger.Info(string.Format("Get response message: {0},session: {1} threadid: {2}", confirmMsg, session_str, Thread.CurrentThread.ManagedThreadId));
                return b;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        [WebMethod]
        public Boolean SendMqMessage(string agentHost, int agentPort, byte[] aveMQMessageBytes) {
            try
            {
                // Unlike the XML relays, this path performs an MQConnect handshake first and then
                // sends the bytes without a frame header; see AveCommunicationUtil.SendMqMessage.
                return AveCommunicationUtil.SendMqMessage(agentHost, agentPort, aveMQMessageBytes);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        
        [WebMethod]
        public int PutDataBuffer(string sessionId, byte[] dataBuffer)
        {
            try
            {
                // Application.Lock serializes this with every other buffer method across all
                // requests, so the lazy creation below happens once and queue updates never
                // interleave; the finally block releases it even when the add throws.
                Application.Lock();
                object temp = Application[DATA_BUFFER_CENTER_KEY_VALUE];
                if (temp == null)
                {
                    // The first buffer call of the application creates the center, and later calls
                    // find it.
                    Application[DATA_BUFFER_CENTER_KEY_VALUE] = new DataBufferCenter();
                }
                DataBufferCenter buffercenter = (DataBufferCenter)Application[DATA_BUFFER_CENTER_KEY_VALUE];
                // An unknown session id gets a new empty line, so no separate create call is
                // needed before the first put.
                DataBufferLine bufferline = buffercenter.GetDataBufferLine(sessionId);
                bufferline.AddDataBuffer(dataBuffer);
                // Returns the number of arrays now queued for the session, not bytes; e.g. a third
                // put on a fresh session returns 3.
                return bufferline.Size;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Application.UnLock();
            }
        }

       
        [WebMethod]
        public int GetDataBufferCount(string sessionId)
        {
            try
            {
                Application.Lock();
                object temp = Application[DATA_BUFFER_CENTER_KEY_VALUE];
                if (temp == null)
                {
                    Application[DATA_BUFFER_CENTER_KEY_VALUE] = new DataBufferCenter();
                }
                DataBufferCenter buffercenter = (DataBufferCenter)Application[DATA_BUFFER_CENTER_KEY_VALUE];
                // Asking about an unknown session registers an empty line for it as a side effect
                // and returns 0.
                DataBufferLine bufferline = buffercenter.GetDataBufferLine(sessionId);
                return bufferline.Size;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Application.UnLock();
            }
        }
       
        [WebMethod]
        public byte[] GetDataBuffer(string sessionId)
        {
            try
            {
                Application.Lock();
                object temp = Application[DATA_BUFFER_CENTER_KEY_VALUE];
                if (temp == null)
                {
                    Application[DATA_BUFFER_CENTER_KEY_VALUE] = new DataBufferCenter();
                }
                DataBufferCenter buffercenter = (DataBufferCenter)Application[DATA_BUFFER_CENTER_KEY_VALUE];
                DataBufferLine bufferline = buffercenter.GetDataBufferLine(sessionId);
                // Dequeues the oldest array, so arrays come out in put order; null when nothing is
                // queued.
                byte[] buffer = bufferline.GetDataBuffer();
                // Once the last array is taken, or when the line was empty from the start, the
                // session entry is dropped so idle sessions do not pile up; a later put recreates
                // it.
                if (bufferline.Size == 0)
                {
                    buffercenter.RemoveDataBufferLine(sessionId);
                }
                return buffer;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Application.UnLock();
            }
        }
        
        /// <summary>
        /// 删除共享缓冲区
        /// </summary>
        /// <param name="sessionId">缓冲区ID</param>
        /// <returns>删除成功，返回true;否则抛异常</returns>
        [WebMethod]
        public bool RemoveDataBuffers(string sessionId)
        {
            try
            {
                Application.Lock();
                object temp = Application[DATA_BUFFER_CENTER_KEY_VALUE];
                if (temp == null)
                {
                    Application[DATA_BUFFER_CENTER_KEY_VALUE] = new DataBufferCenter();
                }
                DataBufferCenter buffercenter = (DataBufferCenter)Application[DATA_BUFFER_CENTER_KEY_VALUE];
                // Ensures the entry exists before removal, so the method returns true for unknown
                // sessions as well as known ones.
                buffercenter.GetDataBufferLine(sessionId);
                buffercenter.RemoveDataBufferLine(sessionId);
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Application.UnLock();
            }
        }

     

        /// <summary>
        /// 获取共享缓冲区的大小
        /// </summary>
        /// <returns>共享缓冲区的大小</returns>
        [WebMethod]
        public long GetTotalBufferLengthCached()
        {
            try
            {
                Application.Lock();
                object temp = Application[DATA_BUFFER_CENTER_KEY_VALUE];
                // No center yet means nothing was ever cached, so 0 is returned without creating
                // one; the finally block still unlocks.
                if (temp == null)
                {
                    return 0;
                }
                DataBufferCenter buffercenter = (DataBufferCenter)Application[DATA_BUFFER_CENTER_KEY_VALUE];

                // Sums byte lengths across every session, unlike GetDataBufferCount, which counts
                // arrays.
                return buffercenter.GetTotalBufferSize();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Application.UnLock();
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps session ids to their DataBufferLine queues in a Hashtable; lookup and removal lock the
    /// table itself in addition to any outer lock the caller holds.
    /// </summary>
    public class DataBufferCenter
    {
        private Hashtable mBufferLines = new Hashtable();

        /// <summary>
        /// Get-or-create: returns the existing line for the id, or adds and returns a new empty
        /// one, so callers never receive null. A null id makes Hashtable throw
        /// ArgumentNullException.
        /// </summary>
        public DataBufferLine GetDataBufferLine(string bufferLineId)
        {
            lock (mBufferLines)
            {
                DataBufferLine bufferline = null;
                if (mBufferLines.ContainsKey(bufferLineId))
                {
                    bufferline = (DataBufferLine)mBufferLines[bufferLineId];
                }
                else
                {
                    bufferline = new DataBufferLine();
                    mBufferLines.Add(bufferLineId, bufferline);
                }
                return bufferline;
            }
        }

        /// <summary>
        /// Hashtable.Remove ignores a key that is not present, so removing the same id twice is
        /// harmless.
        /// </summary>
        public void RemoveDataBufferLine(string bufferLineId)
        {
            lock (mBufferLines)
            {
                mBufferLines.Remove(bufferLineId);
            }
        }

        /// <summary>
        /// Walks every line without taking the table lock; the only caller in this service runs it
        /// while holding Application.Lock, which every writer here also takes.
        /// </summary>
        public long GetTotalBufferSize()
        {
            long result = 0;
            foreach (DataBufferLine bufferline in mBufferLines.Values)
            {
                result += bufferline.GetTotalBufferSize();
            }
            return result;
        }
    }

    /// <summary>
    /// FIFO queue of byte arrays for one session, bounded both in entry count and in the size of
    /// any single array.
    /// </summary>
    public class DataBufferLine
    {
        private int MAX_BUFFER_COUNT_OF_BUFFERLINE = 64;

        /// <summary>
        /// Per-array ceiling of 1048576 bytes (1 MiB); an array of exactly that length is accepted.
        /// </summary>
        int MAX_BUFFER_SIZE = 1048576;

        LinkedList<byte[]> mBuffers = new LinkedList<byte[]>();

        /// <summary>
        /// Counts queued arrays, not bytes; GetTotalBufferSize gives bytes.
        /// </summary>
        public int Size
        {
            get
            {
                return mBuffers.Count;
            }
        }

        public void AddDataBuffer(byte[] buffer)
        {
            // The count check runs before the add, so with 256 entries one more is accepted, and
            // the next add, with 257 present, throws.
            if (mBuffers.Count > 256)
            {
                throw new Exception(string.Format("The size of data buffer line in web proxy server exceeds it max size {0} ", MAX_BUFFER_COUNT_OF_BUFFERLINE));
            }
            else if (buffer.Length > MAX_BUFFER_SIZE)
            {
                throw new Exception(string.Format("The size of data buffer you want to put into web proxy server exceeds it max size {0} ", MAX_BUFFER_SIZE));
            }
            mBuffers.AddLast(buffer);
        }

        /// <summary>
        /// Removes and returns the head, so arrays leave in the order they were added; null signals
        /// an empty queue.
        /// </summary>
        public byte[] GetDataBuffer()
        {
            if (mBuffers.Count == 0)
            {
                return null;
            }
            else
            {
                byte[] result = mBuffers.First.Value;
                mBuffers.RemoveFirst();
                return result;
            }
        }

        /// <summary>
        /// Uses LongLength and a long total so the center's sum across many sessions is kept in 64
        /// bits; e.g. 257 arrays of 1 MiB give 269484032.
        /// </summary>
        public long GetTotalBufferSize()
        {
            long result = 0;
            foreach (byte[] buffer in mBuffers)
            {
                result += buffer.LongLength;
            }
            return result;
        }
    }

    /// <summary>
    /// Static wrapper over one EventLog instance chosen once in the static constructor; the three
    /// write methods share the same masking and version prefix, and every failure is swallowed so
    /// logging does not break a web call.
    /// </summary>
    public class EventLogger
    {
        private static EventLog mEventLog;
        private static string mFileVersion = string.Empty;
        private static string mRalmenoLog = "Ralmeno";
        private static string mApplicationLog = "Application";
        private static string mRalmenoEventSource = "DocAve WebService";
        private static string mApplicationEventSource = "Ralmeno DocAve WebService";

        static EventLogger()
        {
            try
            {
                // Reads the file version of the assembly that triggered the static constructor;
                // any failure falls back to a fixed text.
                mFileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
            }
            catch
            {
                mFileVersion = "UnKnown Version";
            }
            try
            {
                // Creating an event source needs rights the process may lack; on any failure in
                // this block the constructor falls back to a source in the Application log.
                if (!EventLog.SourceExists(mRalmenoEventSource))
                {
                    EventLog.CreateEventSource(mRalmenoEventSource, mRalmenoLog);
                }
                mEventLog = new EventLog(mRalmenoLog);
                mEventLog.Source = mRalmenoEventSource;
            }
            catch (Exception ex1)
            {
                // Fallback: registers a second source under the standard Application log and
                // records the first failure as a warning. If this attempt fails before an instance
                // is assigned, mEventLog stays null and later writes are dropped, because each
                // write catches the resulting exception.
                try
                {
                    if (!EventLog.SourceExists(mApplicationEventSource))
                    {
                        EventLog.CreateEventSource(mApplicationEventSource, mApplicationLog);
                    }
                    mEventLog = new EventLog(mApplicationLog);
                    mEventLog.Source = mApplicationEventSource;
                    mEventLog.WriteEntry(ex1.ToString(), EventLogEntryType.Warning);
                }
                catch
                {
                }
            }
        }

        public static void Info(string value)
        {
            try
            {
                // Masking runs before the prefix is added, so the version text keeps its case
                // while the message itself is lowercased.
                value = ChangeMessage(value);
                mEventLog.WriteEntry(string.Format("[FileVersion: {0} , {1}]", mFileVersion, value), EventLogEntryType.Information);
            }
            catch
            {
            }
        }

        public static void Error(string value)
        {
            try
            {
                value = ChangeMessage(value);
                mEventLog.WriteEntry(string.Format("[FileVersion: {0} , {1}]", mFileVersion, value), EventLogEntryType.Error);
            }
            catch
            {
            }
        }

        public static void Warning(string value)
        {
            try
            {
                value = ChangeMessage(value);
                mEventLog.WriteEntry(string.Format("[FileVersion: {0} , {1}]", mFileVersion, value), EventLogEntryType.Warning);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 将消息先转换为小写,后将消息中 pass 和 pwd 后面的18个字符替换为密文
        /// </summary>
        private static string ChangeMessage(string msg) 
        {
            try 
            {
                // The whole message is lowercased first, so logged text, including host names and
                // XML, appears in lower case; a null message throws here, is caught, and null is
                // returned.
                msg = msg.ToLower();
                // The keys are masked one after the other; "password" contains "pass", so the
                // first call also covers it.
                msg=Replace(msg, "pass");
                msg = Replace(msg, "pwd");
            }
            catch (Exception e) { }
            return msg;
        }
        /// <summary>
        /// 替换密码
        /// </summary>
        private static string Replace(string msg, string key) 
        {
            // Builds the masked message piece by piece: each match contributes the text from the
            // current position through 18 characters past the key's start, masked by
            // ReplacePassword, and scanning resumes at the next whitespace after that window.
            string result = "";
            try
            {
               
                string[] array = new string[] { };
                int i = 0;
                int c = msg.Length;

                // Case-insensitive search, although input coming through ChangeMessage is already
                // lowercase.
                int index = msg.IndexOf(key, i, StringComparison.OrdinalIgnoreCase);

                bool flg = true;

                while (index > 0)
                {
                    // The key is too close to the end for a full 18-character window, so the whole
                    // rest of the message from i is masked from the key onward, and flg stops the
                    // tail from being appended again.
                    if (index + 18 > c)
                    {
                        flg = false;
                        array = new string[] { msg.Substring(i) };
                        result += ReplacePassword(array[0], key);
                        i = index;
                        break;
                    }
                    else
                    {
                        // Example with key pwd in "user=a pwd=secret123456789 x" (length 28):
                        // index is 7 and the window ends at 25, so "user=a pwd=secret12345678"
                        // goes to ReplacePassword and becomes "user=a pwd=******"; the next
                        // whitespace from 25 is at 26, so the leftover '9' is skipped and the tail
                        // " x" is appended.
                        array = new string[] { msg.Substring(i, index + 18 - i) };
                        result += ReplacePassword(array[0], key);

                        // Characters after the window up to the next space, tab or newline are
                        // dropped, so a longer secret does not leak its remainder; with no
                        // whitespace left, i becomes the end and nothing more is appended.
                        i = msg.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }, index + 18);
                        if (i < 0)
                        {
                            i = c;
                        }

                        index = msg.IndexOf(key, i, StringComparison.OrdinalIgnoreCase);
                    }
                }
                string m = "";

                // Only when the loop ended without reaching the end branch does the untouched text
                // from i onward still need appending.
                if (flg)
                {
                    m = msg.Substring(i);
                    result += m;
                }
               
            }
            catch (Exception ex) { }
            // On an exception the pieces built so far are returned, which may be shorter than the
            // input.
            return result;
        }

        /// <summary>
        /// 替换密码
        /// </summary>
        private static string ReplacePassword(string msg, string key)
        {
            int index = msg.IndexOf(key, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return msg;
            }
            // a counts the characters beyond the 18-character window that starts at the key; when
            // positive, exactly those 18 characters are replaced, otherwise everything from the
            // key to the end is, in both cases by the key followed by a fixed mask.
            int  a= msg.Length - (index + 18);
            if (a > 0)
            {
                string orginMsg = msg.Substring(index, 18);
                // string.Replace swaps every occurrence of that text within the segment, not only
                // the one found at index.
                msg = msg.Replace(orginMsg, key + "=******");  
            }
            else 
            {
                string orginMsg = msg.Substring(index);
                msg = msg.Replace(orginMsg, key + "=******");  
            }
            return msg;
        }
    }

    /// <summary>
    /// Opens one TCP connection per call to an agent, picks the address family from a local config
    /// file, and exchanges DataBlock frames; socket, DNS and config failures surface as exceptions.
    /// </summary>
    public class AveCommunicationUtil
    {
        public static bool SendMessageWithoutConfirm(string agentHost, int agentPort, string xmlMsg)
        {
            string confirmMessage = string.Empty;
            // The out value is discarded; this variant writes the frame and closes without reading
            // a reply.
            return SendMessage(false, agentHost, agentPort, xmlMsg, out confirmMessage);
        }

        public static bool SendMessageWithConfirm(string agentHost, int agentPort, string xmlMsg, out string confirmMsg)
        {
            return SendMessage(true, agentHost, agentPort, xmlMsg, out confirmMsg);
        }

        public static bool SendMqMessage(string agentHost, int agentPort, byte[] aveMQMessageBytes)
        {
            // The install directory comes from the registry; a missing key or value makes this
            // line throw NullReferenceException before any network work.
            string dataPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ralmeno\\DocAve5").GetValue("Path").ToString();
            XmlDocument vcXmlDoc = new XmlDocument();
            vcXmlDoc.XmlResolver = null;
            vcXmlDoc.Load(Path.Combine(dataPath, "data\\VCEnv.cfg"));
            // The first node of VCEnv.cfg is cast to an element, and its optional isIPv6 attribute
            // picks the family; an absent attribute means IPv4, and a value other than true or
            // false makes bool.Parse throw.
            XmlElement e2 = (XmlElement)vcXmlDoc.FirstChild;
            bool isIPv6 = false;
            if (e2.Attributes["isIPv6"] != null)
            {
                isIPv6 = bool.Parse(e2.Attributes["isIPv6"].Value);
            }
            IPHostEntry ips = null;
            if (isIPv6)
            {
                // Under IPv6 the IPv4 loopback literal is rewritten to ::1 so the lookup can
                // return an IPv6 address.
                if (agentHost.Equals("127.0.0.1", StringComparison.OrdinalIgnoreCase))
                {
                    agentHost = "::1";
                }
                ips = Dns.GetHostEntry(agentHost);
            }
            else
            {
                // With IPv6 off, the older IPv4 resolver is used.
                ips = Dns.GetHostByName(agentHost);
            }
            Socket soc;
            soc = new Socket(isIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ip = null;
            AddressFamily addressStyle = System.Net.Sockets.AddressFamily.InterNetwork;
            if (isIPv6)
            {
                addressStyle = System.Net.Sockets.AddressFamily.InterNetworkV6;
            }

            // The first address whose family matches the socket's is used; if none matches, ip
            // stays null and Connect throws.
            foreach (IPAddress curr in ips.AddressList)
            {
                if (curr.AddressFamily == addressStyle)
                {
                    ip = curr;
                    break;
                }
            }
            TcpClient tc = null;
            try
            {
            soc.Connect(ip, agentPort);
            tc = new TcpClient();
            tc.Client = soc;
            NetworkStream ns = tc.GetStream();
            // Handshake: a framed MQConnect request, then a framed XML reply whose root status
            // attribute must equal "0"; any other status throws, with the reply's message
            // attribute as the text.
            SendMessage(ns, "<MQConnect type=\"1\" />");
            string responseMessage = ReceiveMessage(ns);
            XmlDocument reponseDoc = new XmlDocument();
            reponseDoc.XmlResolver = null;
            reponseDoc.LoadXml(responseMessage);
            if (String.Compare(reponseDoc.DocumentElement.Attributes["status"].Value, "0", StringComparison.OrdinalIgnoreCase) != 0)
            {
                throw new Exception(reponseDoc.DocumentElement.Attributes["message"].Value);
            }
            // After the handshake the payload bytes are written as given, with no DataBlock header
            // added; one framed reply is then read and its content ignored, so the method waits
            // for it before returning true.
            ns.Write(aveMQMessageBytes, 0, aveMQMessageBytes.Length);
            ReceiveMessage(ns);
            return true;
            }
            finally
            {
                // Closes both the client and the socket even when the handshake or the write
                // throws.
                if (tc != null)
                {
                    tc.Close();
                }
                soc.Close();
            }
        }

        /// <summary>
        /// Shared path for both XML relays: the same config lookup and address choice as
        /// SendMqMessage, then one framed message and, when needConfirm is set, one framed reply
        /// read back as text.
        /// </summary>
        static bool SendMessage(bool needConfirm, string agentHost, int agentPort, string xmlMsg, out string confirmMsg)
        {
            string dataPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ralmeno\\DocAve5").GetValue("Path").ToString();
            XmlDocument vcXmlDoc = new XmlDocument();
            vcXmlDoc.XmlResolver = null;
            vcXmlDoc.Load(Path.Combine(dataPath, "data\\VCEnv.cfg"));
            XmlElement e2 = (XmlElement)vcXmlDoc.FirstChild;
            bool isIPv6 = false;
            if (e2.Attributes["isIPv6"] != null)
            {
                isIPv6 = bool.Parse(e2.Attributes["isIPv6"].Value);
            }
            IPHostEntry ips = null;
            if (isIPv6)
            {
                if (agentHost.Equals("127.0.0.1", StringComparison.OrdinalIgnoreCase))
                {
                    agentHost = "::1";
                }
                ips = Dns.GetHostEntry(agentHost);
            }
            else
            {
                ips = Dns.GetHostByName(agentHost);
            }
            Socket soc;
            soc = new Socket(isIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ip = null;
            AddressFamily addressStyle = System.Net.Sockets.AddressFamily.InterNetwork;
            if (isIPv6)
            {
                addressStyle = System.Net.Sockets.AddressFamily.InterNetworkV6;
            }

            foreach (IPAddress curr in ips.AddressList)
            {
                if (curr.AddressFamily == addressStyle)
                {
                    ip = curr;
                    break;
                }
            }
            soc.Connect(ip, agentPort);

            TcpClient tc = new TcpClient();
            // Timeouts of 300000 ms (five minutes) are set on the client before the connected
            // socket is attached to it.
            tc.SendTimeout = 300000;
            tc.ReceiveTimeout = 300000;
            tc.Client = soc;
            NetworkStream ns = tc.GetStream();
            SendMessage(ns, xmlMsg);
            if (needConfirm)
            {
                confirmMsg = ReceiveMessage(ns);
            }
            else
            {
                confirmMsg = string.Empty;
            }
            ns.Close();
            tc.Close();
            return true;
        }

        /// <summary>
        /// Reads one full frame and decodes its payload as UTF-8, skipping the 16-byte header; the
        /// buffer read is the one ReceiveDataBlock may have replaced with a larger array.
        /// </summary>
        static string ReceiveMessage(NetworkStream ns)
        {
            DataBlock dataBlock = new DataBlock();
            ReceiveDataBlock(ns, dataBlock);
            return Encoding.UTF8.GetString(dataBlock.Buffer, DataBlock.DATA_BLOCK_HEADER_LEN, dataBlock.DataSize);
        }

        static void SendMessage(NetworkStream ns, string xmlMessage)
        {
            // Header fields written before PutBinary survive if it grows the buffer, because it
            // copies the header into the new array.
            byte[] xmlMsgBuffer = Encoding.UTF8.GetBytes(xmlMessage);
            DataBlock dataBlock = new DataBlock();
            dataBlock.Type = DataBlock.MESSAGE_TYPE;
            dataBlock.DataSize = xmlMsgBuffer.Length;
            dataBlock.PutBinary(xmlMsgBuffer);
            SendDataBlock(ns, dataBlock);
        }

        static void SendDataBlock(NetworkStream ns, DataBlock dataBlock)
        {
            // Writes exactly header plus payload; e.g. a 300-byte message sends 316 bytes, not the
            // whole 65536-byte buffer.
            ns.Write(dataBlock.Buffer, 0, dataBlock.DataSize + DataBlock.DATA_BLOCK_HEADER_LEN);
        }

        static void ReceiveDataBlock(NetworkStream ns, DataBlock dataBlock)
        {
            // The header is read first because the DataSize inside it decides how many payload
            // bytes follow and whether the default buffer is large enough.
            SafeReceive(ns, dataBlock.Buffer, 0, DataBlock.DATA_BLOCK_HEADER_LEN);

            // Payloads up to 65520 bytes fit after the header in the default 65536-byte buffer;
            // e.g. DataSize 100000 takes the else branch and gets a 100016-byte buffer with the
            // header copied in.
            if (dataBlock.DataSize <= DataBlock.DATA_BLOCK_SIZE - DataBlock.DATA_BLOCK_HEADER_LEN)
            {
                SafeReceive(ns, dataBlock.Buffer, DataBlock.DATA_BLOCK_HEADER_LEN, dataBlock.DataSize);
            }
            else
            {
                // Only message frames may exceed the default size; any other type over the limit
                // throws before its payload is read.
                if (dataBlock.Type != DataBlock.MESSAGE_TYPE)
                {
                    throw new Exception("The real data block size is bigger than the set size. The data block type:" + dataBlock.Type);
                }

                byte[] buffer = new byte[DataBlock.DATA_BLOCK_HEADER_LEN + dataBlock.DataSize];
                Array.Copy(dataBlock.Buffer, 0, buffer, 0, DataBlock.DATA_BLOCK_HEADER_LEN);

                SafeReceive(ns, buffer, DataBlock.DATA_BLOCK_HEADER_LEN, dataBlock.DataSize);

                dataBlock.Buffer = buffer;
            }
            // Frames with the encrypted flag bit set are rejected after being fully read, since
            // this code has no decryption step; the byte Flag is widened to long for the mask
            // test.
            if ((dataBlock.Flag & DataBlock.SERVERSIDE_ENCRYPTED) != 0)
            {
                throw new Exception("DataBlok need decrypt.");
            }
        }

        /// <summary>
        /// NetworkStream.Read can return fewer bytes than asked, so this loops until length bytes
        /// have arrived from offset onward; a return of 0 means the peer closed, and it throws
        /// instead of spinning.
        /// </summary>
        static void SafeReceive(NetworkStream ns, byte[] buffer, int offset, int length)
        {
            int bytesReceived = 0;
            int totalReceived = 0;
            while (totalReceived < length)
            {
                bytesReceived = ns.Read(buffer, offset + totalReceived, length - totalReceived);
                if (bytesReceived <= 0)
                {
                    throw new Exception("Read data from a closed connection.");
                }
                totalReceived = totalReceived + bytesReceived;
            }
        }
    }
    
    /// <summary>
    /// Fixed-layout frame: a 16-byte header followed by the payload. Byte 0 is the type, byte 1 the
    /// flags, and bytes 5 to 8 the payload length in big-endian order; the other header bytes are
    /// left zero in frames built here.
    /// </summary>
    class DataBlock
    {
        public const int DATA_BLOCK_SIZE = 65536;
        public const int DATA_BLOCK_HEADER_LEN = 16;
        public const long SERVERSIDE_ENCRYPTED = 0x0000000000000020;
        public const byte MESSAGE_TYPE = 0x50;
        private byte[] m_buffer;

        public byte Type
        {
            get { return m_buffer[0]; }
            set { m_buffer[0] = value; }
        }

        public byte Flag
        {
            get { return m_buffer[1]; }
            set { m_buffer[1] = value; }
        }

        /// <summary>
        /// Reads and writes the big-endian length at offset 5 through AveConverter, so it always
        /// reflects the buffer currently held.
        /// </summary>
        public int DataSize
        {
            get { return AveConverter.ToBigInt(m_buffer, 5); }
            set { AveConverter.ToBigBytes(value, m_buffer, 5); }
        }

        /// <summary>
        /// The setter lets ReceiveDataBlock swap in a larger buffer; the header accessors then read
        /// from the new array.
        /// </summary>
        public byte[] Buffer
        {
            get { return m_buffer; }
            set { m_buffer = value; }
        }

        public DataBlock()
        {
            m_buffer = new byte[DATA_BLOCK_SIZE];
        }

        /// <summary>
        /// Copies the payload after the header, growing the buffer first when the payload would not
        /// fit, and keeps the header bytes across the grow.
        /// </summary>
        public void PutBinary(byte[] data)
        {
            byte[] temp = m_buffer;
            if (data.Length > (m_buffer.Length - DATA_BLOCK_HEADER_LEN))
            {
                m_buffer = new byte[data.Length + DATA_BLOCK_HEADER_LEN];
                Array.Copy(temp, 0, m_buffer, 0, DATA_BLOCK_HEADER_LEN);
            }
            data.CopyTo(m_buffer, DATA_BLOCK_HEADER_LEN);
        }
    }

    class AveConverter
    {
        /// <summary>
        /// Writes a as four big-endian bytes from offset to offset+3 and returns the byte count;
        /// e.g. 300 (0x12C) is stored as 00 00 01 2C, and negative values keep their
        /// two's-complement bytes.
        /// </summary>
        public static int ToBigBytes(int a, byte[] buf, int offset)
        {
            buf[offset + 3] = (byte)(a);
            a >>= 8;
            buf[offset + 2] = (byte)(a);
            a >>= 8;
            buf[offset + 1] = (byte)(a);
            a >>= 8;
            buf[offset] = (byte)(a);
            a >>= 8;

            return 4;
        }

        /// <summary>
        /// Inverse of ToBigBytes: each step shifts the running value left 8 bits and adds the next
        /// byte, so 00 00 01 2C gives 0, 0, 1, then 300.
        /// </summary>
        public static int ToBigInt(byte[] buf, int offset)
        {
            int i, temp = 0;
            for (i = 0; i < 4; i++)
            {
                temp <<= 8;
                temp += buf[offset++];
            }
            return temp;
        }
    }

}
