/*
 * Connects to Windows network shares given as UNC paths, using the mpr.dll calls
 * WNetAddConnection2W and WNetCancelConnection2, and reference-counts those connections per remote
 * host across all instances. The constructors normalize the user name, and the three- and
 * four-argument forms call SetupSharePath. SetupSharePath rewrites IPv6 paths and resolves the
 * host to an IP string. Under a lock on the static mNetShares it then reuses a matching entry,
 * waits for another user's entry to be released, or creates the connection. Dispose resolves the
 * same key, lowers the count, and when the entry is no longer in use cancels the connection and
 * wakes a waiter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using Ralmeno.FSDL.Common;

namespace RalmeNo.FileShare
{
    public class FSDLNetWorkShareReader : IDisposable
    {
        /// <summary>
        /// The support for IP 6 under net shared-path in windows is weak; so need add this string to resolve the problem.
        /// </summary>
        private const String AddRare = ".ipv6-literal.net";
        /// <summary>
        /// Set only by the four-argument constructor. A profile entry is shared whatever the user
        /// name, is force-cancelled and re-created when no cache entry exists, and is never removed
        /// by Dispose.
        /// </summary>
        private bool mIsProfile;

        private static AveConLogger mLog = AveConLogger.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Keyed by the lower-case host IP string, or by the host name when resolution fails, so
        /// two different shares on one host share a single count. The dictionary also serves as the
        /// monitor that SetupSharePath waits on and Dispose pulses.
        /// </summary>
        private static Dictionary<string, NetShareInfo> mNetShares = new Dictionary<string, NetShareInfo>();
        /// <summary>
        /// Created by the first SetupSharePath. If ConvertIPv6AddressForNetShare runs before that,
        /// the resulting NullReferenceException is caught and the path is returned unchanged.
        /// </summary>
        private static FSDLServiceEnvironment mEnv = null;

        /// <summary>
        /// Filled on the first resolution of each host name and never refreshed, so later DNS
        /// changes are not seen by this process.
        /// </summary>
        private static Dictionary<string, string> mNetMapping = new Dictionary<string, string>();

        /// <summary>
        /// Takes a one-element NETRESOURCEW array marshalled as a pointer and returns 0 or a Win32
        /// error code.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetAddConnection2W")]
        public static extern int WNetAddConnection2W([In,MarshalAs(UnmanagedType.LPArray)] NETRESOURCEW[] lpNetResource, [In,MarshalAs(UnmanagedType.LPWStr)] string lpPassword, [In,MarshalAs(UnmanagedType.LPWStr)] string UserName, [In] int dwFlags);

        /// <summary>
        /// Called with force set to true from SetupSharePathInternal, SetupSharePath and Dispose;
        /// its return code is ignored each time.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetCancelConnection2")]
        public static extern int WNetCancelConnection2(string lpName, int dwFlags, bool fForce);

        private string mUserName = string.Empty;
        private string mPassword = string.Empty;
        private string mRemotePath = string.Empty;

        /// <summary>
        /// This constrctor doesn't get person username and password.
        /// So need to call SetupSharePath to do net share setup.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public FSDLNetWorkShareReader(string userName, string password)
        {
            // Replace removes every occurrence of .\ and not only the leading one, so .\admin
            // becomes admin. Unlike the other constructors, this one keeps the original case.
            if (userName.StartsWith(@".\")) 
            {
                userName = userName.Replace(@".\", "");
            }
            mUserName = userName;
            mPassword = password;
        }

        /// <summary>
        /// Get the machine name from the file path
        /// </summary>
        /// <param name="netsharePath"></param>
        /// <returns></returns>
        private static string GetMachineNameOrIP(string netsharePath) 
        {
            // Splitting on backslashes with empty entries removed makes the host the first entry,
            // so \\server\share yields server. An empty path yields an empty string, and a null
            // path throws inside the try and also yields an empty string.
            try
            {
                string[] snames = netsharePath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                if (snames.Length > 0) 
                {
                    return snames[0];
                }
            }
            catch 
            {
                return string.Empty;
            }

            return string.Empty;
        }

        // Getting the unc path then setup network sharing
        // The path must with \\ at first
        // Domain user is not the same as computer user
        // Machine\Username or Host\Username format accepted.
        /// <summary>
        /// Cannot put the code into the constructor, if an exception happened in constructor
        /// then the destructor isn't called.
        /// </summary>
        /// <param name="path">its format : \\IPAddress_Or_HostName\ShareName</param>
        public FSDLNetWorkShareReader(string userName, string password, string path)
        {
            if (userName.StartsWith(@".\"))
            {
                userName = userName.Replace(@".\", "");
            }
            mUserName = userName.ToLower();  // must be lower, because for now in product it check lower case username in other place.
            mPassword = password;

            if (SetupSharePath(path) != 0)
            {
                throw new Exception("Connect to net share path (" + mRemotePath + ") failed.");
            }
        }

        /// <summary>
        /// Indicate the net share path is profile or not
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="path"></param>
        /// <param name="isProfile"></param>
        public FSDLNetWorkShareReader(string userName, string password, string path, bool isProfile)
        {
            if (userName.StartsWith(@".\"))
            {
                userName = userName.Replace(@".\", "");
            }
            mUserName = userName.ToLower();  // must be lower, because for now in product it check lower case username in other place.
            mPassword = password;
            // Must be set before SetupSharePath, which reads it when no cache entry exists for the
            // host.
            mIsProfile = isProfile;

            if (SetupSharePath(path) != 0)
            {
                throw new Exception("Connect to net share path (" + mRemotePath + ") failed.");
            }
        }

        /// <summary>
        /// For IPv6,file path connot use ":" and "%",	ipv6 path like:\\fc01-0510-09ff-019b-0000-0000-0000-2009.ipv6-literal.net\Share
        /// so in order to keep net sharing working normally after user enter ipv6 address, need convented it into standard file path.
        /// </summary>
        /// <param name="remotepath"></param>
        /// <returns></returns>
        public static string ConvertIPv6AddressForNetShare(string remotepath)
        {
            // Acts only when the environment is in IPv6 mode and the path starts with a double
            // backslash. If the path contains colons, every colon, including any in the share
            // part, becomes a dash and the suffix is added. If it has no colons, the suffix is
            // added only when the host, with dashes read back as colons, resolves to an IPv6
            // address. Example: \\fc01::2009\Share becomes \\fc01--2009.ipv6-literal.net\Share.
            string HostPath;
            string originalAddress = remotepath;
            try
            {
                if (mEnv.mIsIPv6 && remotepath.StartsWith(@"\\"))
                {
                    if (remotepath.IndexOf(":") == -1)
                    {
                        //for host name contains '-', but no ':' in file path
                        HostPath = GetHostPath(remotepath);
                        if (CheckIfAnIPv6Address(HostPath))
                        {
                            AddRareForIPv6(ref remotepath, HostPath);
                        }
                        return remotepath;
                    }
                    remotepath = remotepath.Replace(":", "-");
                    HostPath = GetHostPath(remotepath);
                    AddRareForIPv6(ref remotepath, HostPath);
                    return remotepath;
                }
                return remotepath;
            }
            catch (Exception ex)
            { 
                mLog.Log(JallaZa.Warn, "NetWorkShareReader00199", "An error occurred while converting the ipv6 address:" + ex.ToString() + " address:" + remotepath);
                return originalAddress;
            }
        }

        /// <summary>
        /// Returns the text between the leading two characters and the next backslash, or the rest
        /// of the string when no backslash follows; both \\host\share and \\host give host.
        /// </summary>
        private static string GetHostPath(string remotepath)
        {
            int Hosttail = 0;
            Hosttail = remotepath.IndexOf("\\", 2);
            if (Hosttail - 2 > 0)
            {
                return remotepath.Substring(2, Hosttail - 2);
            }
            return remotepath.Substring(2);
        }

        /// <summary>
        /// Turns a dash-form host back into colon form and passes it to DNS. An IPv6 literal comes
        /// back as itself without a lookup, so an IPv6 family in the result means true; lookup
        /// failures are logged and count as false.
        /// </summary>
        private static bool CheckIfAnIPv6Address(string HostPath)
        {
            if (HostPath.IndexOf("-") == -1)
            {
                //must exist ‘-’, for example exist '.' for ipv4
                return false;
            }
            if (HostPath.EndsWith(AddRare, StringComparison.OrdinalIgnoreCase))
            {
                HostPath = HostPath.Replace(AddRare, null);
            }
            HostPath = HostPath.Replace("-", ":");
            try
            {
                System.Net.IPAddress[] ipAddresses = System.Net.Dns.GetHostAddresses(HostPath);
                foreach (System.Net.IPAddress ipAddrss in ipAddresses)
                {
                    if (ipAddrss.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "NetWorkShareReader00249", "An error occurred while getting host addresses:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The suffix is inserted after every occurrence of HostPath in the path.
        /// </summary>
        private static void AddRareForIPv6(ref string remotepath, string HostPath)
        {
            if (HostPath.EndsWith(AddRare, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            remotepath = remotepath.Replace(HostPath, HostPath + AddRare);
        }

        /// <summary>
        /// Registers a connection to the UNC path without a local drive name, using the given
        /// credentials. When the call returns 1219 and IsReSetupConflictNetShare is set, the
        /// existing connection to that path is force-cancelled and the add is retried once. The
        /// final code goes back to SetupSharePath, which accepts 0 and 1219 and throws on anything
        /// else.
        /// </summary>
        private static int SetupSharePathInternal(string path, string username, string password)
        {
            NETRESOURCEW[] MyResource = new NETRESOURCEW[1];
            MyResource[0] = new NETRESOURCEW();
            MyResource[0].dwType = 1;
            int flag = 16;
            MyResource[0].lpLocalName = null;
            MyResource[0].lpRemoteName = path;
            MyResource[0].lpProvider = null;
            int retcode = WNetAddConnection2W(MyResource, password, username, flag);
            if (retcode != 0)
            {
                if (retcode == 1219 && mEnv.IsReSetupConflictNetShare)
                {
                    if (mLog.IsDebugEnabled)
                    {
                        string msg = string.Format("The net share path '{0}' has already been used. We will close the current connection and resetup it.",path);
                        mLog.Log(JallaZa.Debug, "NetWorkShareReader00289", msg);
                    }
                    WNetCancelConnection2(path, 0, true);
                    retcode = WNetAddConnection2W(MyResource, password, username, flag);
                }

                if (retcode == 1219 && mLog.IsDebugEnabled) 
                {
                    mLog.Log(JallaZa.Warn, "NetWorkShareReader00299", String.Format("Connect to net share path '{0}' return 1219 error, ignore it", path));
                }
            }
            return retcode;
        }

        /// <summary>
        /// setup share path with the given username and password
        /// the path accepted format: \\ipaddress\sharename or \\host\sharename
        /// the username accepted format: username or domain\username
        /// </summary>
        /// <param name="fileDir"></param>
        /// <returns></returns>
        public int SetupSharePath(string fileDir)
        {
            // Created once and kept for the process; it supplies mIsIPv6 and
            // IsReSetupConflictNetShare.
            if (mEnv == null)
            {
                mEnv = new FSDLServiceEnvironment();
                mEnv.initialize();
            }

            this.mRemotePath = ConvertIPv6AddressForNetShare(fileDir);  //For IPv6 Common

            // A host name is replaced by its first DNS address, cached in mNetMapping, so a name
            // and the literal IP it resolves to map to the same cache key. If resolution throws,
            // the lower-case name stays the key.
            string org = GetMachineNameOrIP(this.mRemotePath).ToLower();
            System.Net.IPAddress temp;
            try
            {
                temp = null;
                // On failure TryParse leaves temp null, which marks the host-name case.
                System.Net.IPAddress.TryParse(org, out temp);
                if (temp == null)
                {
                    if (mNetMapping.ContainsKey(org)) 
                    {
                        org = mNetMapping[org];
                    }
                    else 
                    {
                        string tmpIP = System.Net.Dns.GetHostEntry(org).AddressList[0].ToString();
                        mNetMapping.Add(org, tmpIP);
                        org = tmpIP;
                    }
                }
            }
            catch 
            {
                mLog.Log(JallaZa.Debug, "NetWorkShareReader00340", "An error occured while getting IP from hostname." + org);
            }


            // The lock serializes cache changes, and Monitor.Wait releases it while another user's
            // entry blocks this one.
            lock (mNetShares)
            {
                bool isConnected = false;
                // The 30 minutes bound the total wait across loop iterations, not each single
                // wait.
                DateTime startTime = DateTime.Now;
                TimeSpan maxWaitTime = new TimeSpan(0, 30, 0);
                while (!isConnected)
                {
                    NetShareInfo share = null;
                    if (mNetShares.TryGetValue(org, out share))
                    {
                        // A case-insensitive user match, or a profile entry, is reused. If the
                        // path then no longer exists, the entry is dropped along with the count
                        // just added, and the next iteration creates a new connection.
                        if (String.Compare(share.Username, mUserName, true) == 0 || share.IsProfile)
                        {
                            share.Count++;
                            isConnected = true;
                            try
                            {
                                if (!Directory.Exists(mRemotePath))
                                {
                                    mNetShares.Remove(org);
                                    isConnected = false;

                                    mLog.Log(JallaZa.Debug, "NetWorkShareReader00371", "The exist connection has exception. mRemotePath: " + mRemotePath);
                                }
                                else
                                {
                                    mLog.Log(JallaZa.Debug, "NetWorkShareReader00358", "Use the exist connection. mRemotePath: " + mRemotePath);
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            // timeout check
                            TimeSpan usedTime = DateTime.Now - startTime;
                            // Monitor.Wait also returns when its timeout runs out, so this check
                            // runs again before every wait, and each wait gets only the time left.
                            // Example: after 10 minutes of waiting, the next wait is at most 20
                            // minutes.
                            if (usedTime > maxWaitTime)
                            {
                                throw new Exception(String.Format("Cannot setup net share '{0}' after '{1}'", mRemotePath, usedTime));
                            }

                            // this thread doesn't own the lock now
                            Monitor.Wait(mNetShares, maxWaitTime - usedTime);
                        }
                    }
                    else
                    {
                        // A profile share is force-cancelled first, so the add below uses these
                        // credentials rather than an existing connection to the same path.
                        if (mIsProfile) 
                        {
                            WNetCancelConnection2(mRemotePath, 0, true);
                        }

                        // try setup net share path
                        int ret = SetupSharePathInternal(mRemotePath, mUserName, mPassword);
                        if (ret == 0 || ret == 1219)
                        {
                            // setup share share succeed or the share has setup already.

                            // create new connection
                            mNetShares[org] = new NetShareInfo(mUserName.ToLower(), 1, mIsProfile);
                            isConnected = true;

                            mLog.Log(JallaZa.Debug, "NetWorkShareReader00386", "Create new connection. mRemotePath: " + mRemotePath);
                        }
                        else
                        {
                            // Win32Exception(ret) supplies the system message for the code; the
                            // error names the original fileDir, not the converted path.
                            Win32Exception e = new Win32Exception(ret);
                            throw new Exception(String.Format("Cannot connect to net share path '{0}'. Error:{1}. ErrorCode:{2}.", fileDir, e.Message, e.NativeErrorCode));
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Recomputes the host key from mRemotePath the same way SetupSharePath does. For this
        /// user's entry or a profile entry the count drops, and the method returns without touching
        /// the Windows connection while the count stays above zero or the entry is a profile.
        /// Otherwise, including when no entry or another user's entry exists, it force-cancels the
        /// connection and wakes one waiter. Example: two readers for one user and host give Count
        /// 2; the first Dispose returns at 1, and the second removes the entry and cancels.
        /// Exceptions are logged, not thrown.
        /// </summary>
        public void Dispose()
        {
            try
            {   
                string org = GetMachineNameOrIP(this.mRemotePath).ToLower();
                System.Net.IPAddress temp;
                try
                {
                    temp = null;
                    System.Net.IPAddress.TryParse(org, out temp);
                    if (temp == null)
                    {
                        if (mNetMapping.ContainsKey(org))
                        {
                            org = mNetMapping[org];
                        }
                        else
                        {
                            string tmpIP = System.Net.Dns.GetHostEntry(org).AddressList[0].ToString();
                            mNetMapping.Add(org, tmpIP);
                            org = tmpIP;
                        }
                    }
                }
                catch 
                {
                    mLog.Log(JallaZa.Debug, "NetWorkShareReader00460", "An error occured while getting IP from hostname.");
                }

                lock (mNetShares)
                {
                    NetShareInfo share = null;
                    if (mNetShares.TryGetValue(org, out share))
                    {
                        if (String.Compare(share.Username, mUserName, true) == 0 || share.IsProfile)
                        {
                            share.Count--;
                            // clean the connection 
                            if (share.Count <= 0 && !share.IsProfile)
                            {
                                mNetShares.Remove(org);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (mLog.IsDebugEnabled)
                        {
                            mLog.Log(JallaZa.Warn, "NetWorkShareReader00425", String.Format("The username doesn't match for '{0}'. Expected:{1}, but:{2}", 
                                mRemotePath, mUserName, share.Username, mUserName));
                        }
                    }
                    else if (mLog.IsDebugEnabled)
                    {
                        mLog.Log(JallaZa.Warn, "NetWorkShareReader00433", String.Format("Cannot find cache information for '{0}'", mRemotePath));
                    }

                    WNetCancelConnection2(mRemotePath, 0, true);
                    Monitor.Pulse(mNetShares);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "NetWorkShareReader00232", ex.ToString());
            }
        }
    }
}
