/*
 * Pairs two incoming connections that share a job id, one sending and one receiving, and relays
 * data between them on a per-job forwarding thread. ConnectToAPVCService stores each socket in a
 * shared Hashtable keyed by job id and marks its side unmatched. A background thread polls every
 * two seconds, starts a ForwardDataThread once both sides are unmatched, and drops pairs left
 * half-connected for ten minutes. A second background thread can dump the table for monitoring.
 * Every access to the table locks on the table itself.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.DirectoryServices;
using System.Security.Principal;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using System.Reflection;

namespace Ralmeno.Service
{
    public  class AgentToAgentCommunication
    {
        /// <summary>
        /// Used as both the send and the receive timeout on each incoming socket: 13 * 60 * 1000 =
        /// 780000 ms.
        /// </summary>
        public const int TIMEOUT = 13 * 60 * 1000; //13分钟
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps lower-cased job id to its AveNetworkWrapperPair. ForwardDataThread also removes
        /// entries, so every access must lock this object.
        /// </summary>
        public static Hashtable mConnections = new Hashtable();
        public static ServiceEnvironment mEnv = new ServiceEnvironment();
        public static string mTempDir = "C:\\";

        /// <summary>
        /// Runs once before the class is first used, so both polling threads start with the first
        /// connection. Failures are swallowed; a failed environment initialization leaves mTempDir
        /// at the C drive root.
        /// </summary>
        static AgentToAgentCommunication()
        {
            try
            {
                mEnv.initialize();
                mTempDir = mEnv.mRootDir + "\\temp";
            }
            catch
            {
            }

            //连接匹配线程, 检查并匹配数据连接.
            try
            {
                Thread t = new Thread(new ThreadStart(MatchPairThread));
                t.Name = "MatchPairThread";
                t.IsBackground = true;
                t.Start();
            }
            catch
            {
            }

            //Dump线程，按需要把当前AA连接信息写到物理文件中，用于监控。
            try
            {
                Thread t = new Thread(new ThreadStart(MonitorStatusThread));
                t.Name = "MonitorStatusThread";
                t.IsBackground = true;
                t.Start();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Every five seconds, while the marker file exists, appends one block per pair to
        /// DumpAAStatus.txt in mTempDir: match flags, socket state, the mStatus step code and the
        /// last check time. An exception ends the loop and the thread for good.
        /// </summary>
        public static void MonitorStatusThread()
        {
            try
            {
                while (true)
                {
                    if (File.Exists("C:\\DumpAAStatus.ralmeno"))
                    {
                        StringBuilder text;
                        AveNetworkWrapperPair pair;
                        // Writing the file while holding the lock keeps the dump consistent with
                        // concurrent updates, but blocks pairing and forwarders during the write.
                        lock (mConnections)
                        {
                            text = new StringBuilder();
                            foreach (string jobId in mConnections.Keys)
                            {
                                pair = (AveNetworkWrapperPair)mConnections[jobId];
                                text.Append("Dump Time: " + DateTime.Now.ToString() + "\n");
                                text.Append("JobID: " + pair.mJobId + "\n");
                                text.Append("Sender.mMatched: " + pair.mSender.mMatched + "\n");
                                if (pair.mSender.mAveNetwork != null)
                                {
                                    text.Append("Sender.mSocket.Connected: " + pair.mSender.mAveNetwork.Connected.ToString() + "\n");
                                }
                                text.Append("Receiver.mMatched: " + pair.mReceiver.mMatched + "\n");
                                if (pair.mReceiver.mAveNetwork != null)
                                {
                                    text.Append("Receiver.mSocket.Connected: " + pair.mReceiver.mAveNetwork.Connected.ToString() + "\n");
                                }
                                text.Append("Status: " + pair.mStatus + "\n");
                                text.Append("LastCheckMatchedTime: " + pair.mLastCheckMatchedTime.ToString() + "\n");
                                text.Append("-------------------------------------------\n");
                            }
                            System.IO.File.AppendAllText(mTempDir + "\\DumpAAStatus.txt", text.ToString(), System.Text.Encoding.UTF8);
                        }
                    }
                    Thread.Sleep(5000);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// A pair with both sides unmatched (both freshly connected) gets a new forwarder. A pair
        /// with both sides matched gets its timestamp refreshed. A pair with exactly one fresh side
        /// is torn down once that timestamp is over ten minutes old; for example, a sender with no
        /// receiver after ten minutes. Only the removal is guarded, so any other exception stops
        /// all further pairing.
        /// </summary>
        public static void MatchPairThread()
        {
            try
            {
                while (true)
                {
                    AveNetworkWrapperPair pair = null;
                    bool removePairFlag = false;
                    lock (mConnections)
                    {
                        foreach (string jobId in mConnections.Keys)
                        {
                            pair = (AveNetworkWrapperPair)mConnections[jobId];

                            // Setting both flags to true claims the pair, so the next pass does
                            // not start a second forwarder for it.
                            if (!pair.mSender.mMatched && !pair.mReceiver.mMatched)
                            {
                                pair.mSender.mMatched = true;
                                pair.mReceiver.mMatched = true;

                                // A forwarder left from an earlier session of this job is aborted
                                // before the new one starts. Abort failures are ignored.
                                if (pair.mForwardThread != null)
                                {
                                    try
                                    {
                                        pair.mForwardThread.Abort();
                                    }
                                    catch
                                    {
                                    }
                                }
                                // The forwarder copies both socket references here, so later
                                // replacements in the pair do not change the sockets a running
                                // thread uses.
                                ForwardDataThread d = new ForwardDataThread(pair);
                                Thread forwarder = new Thread(new ThreadStart(d.run));
                                pair.mForwardThread = forwarder;
                                forwarder.Name = "ForwardDataThread " + jobId;
                                forwarder.IsBackground = true;
                                forwarder.Start();
                            }
                            else if (pair.mSender.mMatched && pair.mReceiver.mMatched)
                            {
                                pair.mLastCheckMatchedTime = DateTime.Now;
                            }
                            else if (pair.mLastCheckMatchedTime.AddMinutes(10) < DateTime.Now)
                            {
                                removePairFlag = true;
                                AAUtil.Trace("Not matched for 10 miniutes. " + jobId);
                                // Breaking leaves pair pointing at the expired entry. The removal
                                // runs after enumeration because a Hashtable cannot change while
                                // it is being enumerated, so at most one expired pair goes per
                                // pass.
                                break;
                            }
                        }
                        if (removePairFlag)
                        {
                            try
                            {
                                // If any shutdown or abort throws, Remove is skipped and the next
                                // pass, finding the same stale pair, tries again.
                                if (pair.mSender.mAveNetwork != null)
                                {
                                    pair.mSender.mAveNetwork.Shutdown();
                                }
                                if (pair.mReceiver.mAveNetwork != null)
                                {
                                    pair.mReceiver.mAveNetwork.Shutdown();
                                }
                                if (pair.mForwardThread != null)
                                {
                                    pair.mForwardThread.Abort();
                                }

                                mConnections.Remove(pair.mJobId);
                                AAUtil.Trace("Remove pair. " + pair.mJobId);
                            }
                            catch
                            {
                            }
                        }
                    }
                    Thread.Sleep(2000);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Registers a socket as the sender or receiver of a job, using the attributes
        /// connectionType, jobId and optionally checkTargetProcess with targetProcessId. A missing
        /// attribute or unparsable value throws to the caller. Pairing happens later, on
        /// MatchPairThread.
        /// </summary>
        public static void ConnectToAPVCService(XmlNode xmlMessage, AveNetwork socket)
        {
            socket.SendTimeOut = TIMEOUT;
            socket.ReceiveTimeOut = TIMEOUT;

            string connectionType = xmlMessage.Attributes["connectionType"].Value;
            string jobId = xmlMessage.Attributes["jobId"].Value.ToLower();

            if (xmlMessage.Attributes["checkTargetProcess"] != null)
            {
                bool checkTargetProcess = bool.Parse(xmlMessage.Attributes["checkTargetProcess"].Value);
                int targetProcessId = int.Parse(xmlMessage.Attributes["targetProcessId"].Value);
                // When the target process is gone, GetProcessById throws and targetProcess stays
                // null. The peer then gets a Failed message and the socket is closed without
                // touching the table.
                if (checkTargetProcess && targetProcessId != -1)
                {
                    Process targetProcess = null;
                    try
                    {
                        targetProcess = Process.GetProcessById(targetProcessId);
                    }
                    catch
                    {

                    }
                    if (targetProcess == null || targetProcess.HasExited)
                    {
                        ForwardDataThread.SendFailedOpenConnectionMessage(socket, jobId);
                        socket.Shutdown();
                        return;
                    }
                }
            }

            lock (mConnections)
            {
                // The first side to arrive creates the pair; the other slot keeps its default flag
                // of true until its own socket arrives.
                if (!mConnections.ContainsKey(jobId))
                {
                    mConnections.Add(jobId, new AveNetworkWrapperPair(jobId));
                }
                AveNetworkWrapperPair pair = (AveNetworkWrapperPair)mConnections[jobId];

                // Any connectionType other than Sender, in any letter case, is treated as the
                // receiver.
                if (connectionType.Equals("Sender", StringComparison.OrdinalIgnoreCase))
                {
                    pair.mSender.mAveNetwork = socket;
                    pair.mSender.mMatched = false;
                    AAUtil.Trace("Sender connected. " + jobId);

                    try
                    {
                        // A matched receiver with a socket or forwarder belongs to an earlier
                        // session. Closing it and aborting the forwarder ends that session, and
                        // the pair can match again only after a new receiver socket sets its flag
                        // false. On a brand-new pair, both are null and nothing happens.
                        if (pair.mReceiver.mMatched)
                        {
                            if (pair.mReceiver.mAveNetwork != null)
                            {
                                pair.mReceiver.mAveNetwork.Shutdown();
                            }
                            if (pair.mForwardThread != null)
                            {
                                pair.mForwardThread.Abort();
                            }
                        }
                    }
                    catch
                    {
                    }

                }
                else
                {
                    pair.mReceiver.mAveNetwork = socket;
                    pair.mReceiver.mMatched = false;
                    AAUtil.Trace("Receiver connected. " + jobId);
                    try
                    {
                        // Mirrors the sender case: a new receiver ends any running session by
                        // closing the matched sender's socket.
                        if (pair.mSender.mMatched)
                        {
                            if (pair.mSender.mAveNetwork != null)
                            {
                                pair.mSender.mAveNetwork.Shutdown();
                            }
                            if (pair.mForwardThread != null)
                            {
                                pair.mForwardThread.Abort();
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

        }
    }
}
