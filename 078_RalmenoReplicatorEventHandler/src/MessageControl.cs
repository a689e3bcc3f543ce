/*
 * Batches queued event strings and sends them over a network client from a single pool worker.
 * Callers add strings to MsgQueue. The worker moves up to 128 at a time into a shared buffer,
 * wraps the buffer in an EventMode element and sends it, reconnecting on failure. The buffer is
 * cleared only after a successful send, so unsent content is retried on the next cycle. The
 * mThreadDead flag, guarded by mThreadLock, lets Instance restart a worker that has died.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Ralmeno.Replicator.EventHandler
{
    public class MessageControl
    {
        public static LinkedList<string> MsgQueue = new LinkedList<string>();
        /// <summary>
        /// Holds the concatenated batch awaiting send; it is emptied only by a successful
        /// SendMessage or by Update before refilling.
        /// </summary>
        private static StringBuilder mMegXml = new StringBuilder();
        private static MessageControl mInstance;
        private static EventNetWork mNetWork;
        /// <summary>
        /// True when no worker is running; the static constructor sets it to true so the first
        /// StartSendMessageThread call queues a worker.
        /// </summary>
        static bool mThreadDead;
        /// <summary>
        /// Queue size that forces a pending buffer to be replaced; each batch holds 1024 / 8 = 128
        /// messages.
        /// </summary>
        private static readonly int mLimitCachLength = 1024;
        private static readonly object mThreadLock = new object();


        static MessageControl()
        {
            try
            {
                mThreadDead = true;
            }
            catch (Exception err)
            {
                EventTracer.Error(err.ToString());
            }
        }

        MessageControl()
        {
            Initail();
        }

        public static MessageControl Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new MessageControl();
                }
                // Runs on every access, so a worker that ended with an exception is queued again.
                StartSendMessageThread();
                return mInstance;
            }
        }

        private static void Initail()
        {
            try
            {
                CreateConnect();
                StartSendMessageThread();
            }
            catch (Exception err)
            {
                EventTracer.Error("Initial MessageOut Instance error!" + err.ToString());
            }
        }

        private static void CreateConnect()
        {
            if (mNetWork != null)
            {
                mNetWork.StopClient();
            }
            mNetWork = new EventNetWork(EventConfig.ListenerPort);
            mNetWork.StartClient();
        }

        private static void DisConnect()
        {
            mNetWork.StopClient();
        }

        private static void SendMessageThread(object stateInfo)
        {
            try
            {
                EventTracer.Info("The SendMessageThread Started.");
                // Only in a process with this main-module name is the worker made a foreground
                // thread, so the process stays alive while messages are pending.
                bool bMacthed = Process.GetCurrentProcess().MainModule.ModuleName.Equals("DocAveSPFarm2007CentralAdmin.exe", StringComparison.OrdinalIgnoreCase);
                if (bMacthed)
                {
                    Thread.CurrentThread.IsBackground = false;
                }
                DateTime lastReportTime = DateTime.Now;
                while (true)
                {
                    // Every five minutes the worker logs the queue depth and, when sending is
                    // disabled, runs the uninstall check.
                    if (lastReportTime.AddMinutes(5) < DateTime.Now)
                    {
                        lastReportTime = DateTime.Now;
                        int gotCount = MsgQueue.Count;
                        if (gotCount > 0)
                        {
                            EventTracer.Debug("Send Queue Report:Got " + gotCount);
                        }
                        if (!EventConfig.IsSendMessage)
                        {
                            EventConfig.CheckOurProductUninstalled();
                        }
                    }
                    // Spends about three seconds here, filling the buffer at most once and
                    // otherwise sleeping one second per pass.
                    DateTime waitTime = DateTime.UtcNow.AddMilliseconds(3000);
                    bool bUpdated = false;
                    while (DateTime.UtcNow < waitTime)
                    {
                        if (!bUpdated && MsgQueue.Count > 0)
                        {
                            Update(MsgQueue.Count);
                            bUpdated = true;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    if (mMegXml.Length > 0)
                    {
                        SendMessage();
                    }
                    if (bMacthed)
                    {
                        if (MsgQueue.Count == 0)
                        {
                            // Returns the worker to the background once the queue is drained, so
                            // the process can exit.
                            Thread.CurrentThread.IsBackground = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Marks the worker dead so the next Instance access queues a new one.
                mThreadDead = true;
                EventTracer.Error("Send Message Thread ShutDown." + ex.ToString());
            }

        }

        private static void Update(int Count)
        {
            // A buffer still awaiting send is kept unless the queue has reached 1024 entries.
            if (mMegXml.Length > 0)
            {
                if (Count < mLimitCachLength)
                {
                    return;
                }
            }
            mMegXml.Length = 0;
            int gotCount = mLimitCachLength / 8;
            // For example, a Count of 300 moves 128 messages, and a Count of 40 moves all 40.
            Count = Count > gotCount ? gotCount : Count;
            for (int i = 0; i < Count; i++)
            {
                mMegXml.Append(MsgQueue.First.Value);
                lock (MsgQueue)
                {
                    MsgQueue.RemoveFirst();
                }
            }
        }

        private static void SendMessage()
        {
            int retry = 0;//limit for try
            bool bRet;
            string sMsg = string.Empty;
            string xml = "<EventMode>" + mMegXml + "</EventMode>";
            do
            {
                bRet = mNetWork.SendMessage(xml, out sMsg);
                if (bRet)
                {
                    break;
                }
                else if (EventConfig.IsListenerDown(sMsg))
                {
                    // A down listener ends the attempt without reconnecting, and the buffer stays
                    // for the next cycle.
                    EventConfig.CheckOurProductUninstalled();
                    break;
                }
                // retry is checked before it is incremented, so at most 12 sends and 11 reconnects
                // happen: the twelfth failure sees 11 > 10.
                if (retry++ > 10)
                {
                    break;
                }
                Thread.Sleep(100);
                CreateConnect();
            }
            while (bRet == false);

            //if send success clear xml buffer ,else cache message in memory until reconnect sucess
            if (bRet)
            {
                mMegXml.Length = 0;
            }
        }

        private static void StartSendMessageThread()
        {
            lock (mThreadLock)
            {
                if (mThreadDead)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(SendMessageThread));
                    mThreadDead = false;
                }
            }
        }
    }
}
