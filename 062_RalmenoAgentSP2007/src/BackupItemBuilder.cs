/*
 * Turns the job's content.tree file into NodeItem objects, producing them on a background thread
 * for an enumerating consumer. GetTotalItemsNumber must run first. It reads every line into
 * totalItems, counts the site lines, and only then starts BuildFromPath. BuildFromPath parses each
 * non-blank line into a NodeItem and enqueues it under the mBackupQueue lock. The builder is its
 * own enumerator, so a foreach over it calls MoveNext, which waits on that lock until an item
 * arrives or the producer finishes. GetRetractWebappInfo separately reads a tab-separated file of
 * web application URLs and ids, then deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralmeno.Common;
using System.Threading;

namespace Ralmeno.AgentSP2007
{
    internal class BackupItemBuilder : IEnumerable<NodeItem>, IEnumerator<NodeItem>
    {
        #region Construction

        /// <summary>
        /// Create an instance of BackupItemBuilder.
        /// </summary>
        /// <param name="config">Configuration.</param>
        /// <param name="log">Logger.</param>
        public BackupItemBuilder(BackupConfig config, EvtaBex log)
        {
            this.mLog = log;
            this.mConfig = config;
            // GetTotalItemsNumber fills this with every raw line before the producer thread
            // starts; only BuildFromPath dequeues from it.
            this.totalItems = new Queue<string>();
        }
        #endregion

        #region Private Methods
        private EvtaBex mLog;
        /// <summary>
        /// Also serves as the monitor that both threads lock, wait and pulse on, so MoveNext and
        /// BuildFromPath touch the queue and mFinish only while holding it.
        /// </summary>
        private Queue<NodeItem> mBackupQueue = new Queue<NodeItem>();
        private BackupConfig mConfig;
        private bool mFinish = false;
        private NodeItem mCurrent;
        private Queue<string> totalItems;
        /// <summary>
        /// Reads mFinish without taking the queue lock.
        /// </summary>
        public bool finished { get { return this.mFinish; } }

        /// <summary>
        /// Get all items that need to be backuped.
        /// </summary>
        private void GetBackupItems()
        {
            // The thread is a background thread, so it does not keep the process alive. The call
            // returns at once, and items appear in the queue as they are parsed.
            new Thread(this.BuildFromPath) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Create a backup structure from actual file paths.
        /// </summary>
        private void BuildFromPath()
        {
            if (mLog.IsDebugEnabled)
            {
                string fun = "Build From Path";
                mLog.Log(JallaZa.Verbose, "RT07Backup000024", fun);
            }

            string tmp = string.Empty;

            try
            {
                // The count is taken once up front and includes blank lines, which are dropped
                // below.
                int i = this.totalItems.Count;
                while (i > 0)
                {
                    tmp = totalItems.Dequeue();
                    i--;

                    if (string.IsNullOrEmpty(tmp))
                    {
                        continue;
                    }

                    lock (this.mBackupQueue)
                    {
                        try
                        {
                            NodeItem item = new NodeItem();

                            // PerseLine throws AveException for a tabs-only line or a line with
                            // more than two leading tabs. The catch below logs it, that line is
                            // skipped, and the loop goes on.
                            item.PerseLine(tmp);

                            this.mBackupQueue.Enqueue(item);
                            // Wakes one thread waiting in MoveNext, if any. With none waiting the
                            // pulse is lost, which is harmless because MoveNext checks the count
                            // before it waits.
                            Monitor.Pulse(this.mBackupQueue);
                        }

                        catch (Exception x)
                        {
                            mLog.Log(JallaZa.Error, "RT07Backup000025", x.ToString());
                        }
                    }
                }
                // MoveNext returns false only once this is true and the queue is empty; a consumer
                // already waiting on the empty queue is woken to see it.
                lock (this.mBackupQueue)
                {
                    this.mFinish = true;
                    Monitor.Pulse(this.mBackupQueue);
                }
            }

            catch (Exception x)
            {
                mLog.Log(JallaZa.Error, "RT07Backup000023", x.ToString());
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get the total number of items that need to be backuped.
        /// </summary>
        /// <returns>Total number of items.</returns>
        public int GetTotalItemsNumber()
        {
            if (mLog.IsDebugEnabled)
            {
                string fun = "Get Total Items Number";
                mLog.Log(JallaZa.Verbose, "RT07Backup000024", fun);
            }

            int itemCount = 0;

            // A missing file makes the StreamReader constructor throw before anything is queued or
            // the producer is started.
            using (StreamReader reader = new StreamReader(mConfig.JobDir + @"\content.tree"))
            {
                string tmp = string.Empty;

                while (reader.Peek() != -1)
                {
                    tmp = reader.ReadLine();
                    // Every line, blank or not, is queued, so BuildFromPath sees the file exactly
                    // as it was read.
                    this.totalItems.Enqueue(tmp);
                    if (string.IsNullOrEmpty(tmp))
                    {
                        continue;
                    }

                    // Only lines that start with two tabs (site level) are counted. For example, a
                    // farm line, one "\tWebApp" line and two "\t\tSite" lines give 2. The farm and
                    // web application items that the enumerator also yields are not in this count.
                    if (tmp.StartsWith("\t\t"))
                    {
                        itemCount++;
                    }
                }
            }

            // The producer starts only after the whole file is queued, so totalItems is never read
            // and written by two threads at once.
            GetBackupItems();
            return itemCount;
        }

        #endregion


        #region IDisposable Members

        public void Dispose()
        {
            // We don't have any resource to relese, 
            // so we don't need to implement this method.
        }

        #endregion

        #region IEnumerable<NodeItem> Members

        public IEnumerator<NodeItem> GetEnumerator()
        {
            // Returns the builder itself, so enumeration state is shared: a second foreach resumes
            // where the first stopped instead of restarting.
            return this;
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IEnumerator<NodeItem> Members

        public bool MoveNext()
        {
            lock (this.mBackupQueue)
            {
                if (this.mBackupQueue.Count == 0)
                {
                    if (this.mFinish)
                        return false;
                }

                // Waits once. Monitor.Wait releases the lock until BuildFromPath pulses, either
                // after an enqueue or after setting mFinish. With a single consumer, an empty
                // queue on waking means the producer has finished, and returning false ends the
                // enumeration.
                if (this.mBackupQueue.Count == 0 && !this.mFinish)
                    Monitor.Wait(this.mBackupQueue);
                if (this.mBackupQueue.Count == 0)
                    return false;

                this.mCurrent = this.mBackupQueue.Dequeue();

                // BuildFromPath never waits, so this pulse can only wake another thread blocked in
                // MoveNext.
                Monitor.Pulse(this.mBackupQueue);
            }

            return true;
        }

        public NodeItem Current
        {
            get { return this.mCurrent; }
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        /// <summary>
        /// Does nothing, so the sequence cannot be restarted, and items already taken are gone from
        /// the queue.
        /// </summary>
        void System.Collections.IEnumerator.Reset()
        {

        }

        #endregion
        #region Retract
        /// <summary>
        /// Get the retracted webapp info.
        /// </summary>
        /// <returns>a Dictionary with url and id.</returns>
        public Dictionary<string, int> GetRetractWebappInfo()
        {
            Dictionary<string, int> applistDic = new Dictionary<string, int>();
            string file = mConfig.JobDir + @"\retractedWebapplication.txt";
            if (!File.Exists(file))
            {
                mLog.Log(JallaZa.FatalError, "RT07Backup000003", file);
                throw new Exception("The file " + file + " does not exist");
            }
            string line = string.Empty;
            string[] arr = null;
            using (StreamReader reader = new StreamReader(file))
            {
                while (reader.Peek() != -1)
                {
                    line = reader.ReadLine();
                    // Each line needs at least three tab-separated fields, and field 0 is ignored.
                    // For example, "x\tA\t5" adds key "A" with value 5. A duplicate URL, a
                    // non-numeric id or a short line throws and stops the read.
                    arr = line.Split('\t');
                    //1 for app url
                    //2 for app id
                    applistDic.Add(arr[1], int.Parse(arr[2]));
                }
            }
            // Reached only if every line parsed, so a failed read leaves the file in place. After
            // a successful read the file is gone, and a second call throws.
            File.Delete(file);
            return applistDic;
        }
        #endregion
    }
}
