/*
 * Turns the job's content.tree file into a stream of NodeItem objects through a producer-consumer
 * queue. GetTotalItemsNumber has to be called first. It reads every line into totalItems, counts
 * the item lines and starts a background thread running BuildFromPath. That thread parses each
 * non-empty line into a NodeItem and enqueues it. Callers consume items by enumerating the
 * builder, and MoveNext blocks until an item arrives or the producer finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Ralmeno.Common;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    class BackupItemBuilder : IEnumerator<NodeItem>, IEnumerable<NodeItem>
    {
        private EvtaBex mLog;
        private BackupConfig mConfig;
        /// <summary>
        /// Set only by the producer, under the mBackupQueue lock. Once it is true, MoveNext stops
        /// waiting and returns false when the queue is empty.
        /// </summary>
        private bool mFinish = false;
        private Queue<NodeItem> mBackupQueue = new Queue<NodeItem>();

        private NodeItem mCurrent;
        /// <summary>
        /// Filled completely by GetTotalItemsNumber before the producer thread starts, so this
        /// non-thread-safe queue is never touched by two threads at once.
        /// </summary>
        private Queue<string> totalItems;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackupItemBuilder(BackupConfig config, EvtaBex log)
        {
            this.mLog = log;
            this.mConfig = config;
            totalItems = new Queue<string>();
        }

        #region Move From Start Transaction END

        public bool finished { [MethodImpl(MethodImplOptions.NoInlining)] get { return mFinish; } }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetBackupItems()
        {
            // A background thread does not keep the process alive, so the producer ends if the
            // process exits first.
            Thread t = new Thread(BuildFromPath) { IsBackground = true };
            t.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFromPath()
        {
            if (mLog.IsDebugEnabled) // for debug level logging
            {
                string param = "Build From Path";
                mLog.Log(JallaZa.Debug, Resources.LogMessage.RT07Backup000024, param);
            }
            string line = string.Empty;
            try
            {
                // The count is taken once, so the loop dequeues exactly the lines that were loaded
                // before the thread started.
                int count = totalItems.Count;
                while (count > 0)
                {
                    line = totalItems.Dequeue();
                    count--;
                    if (!(string.IsNullOrEmpty(line)))
                    {
                        // Each line is parsed and enqueued under the queue lock, and Pulse wakes
                        // one consumer blocked in MoveNext. A line that fails to parse is logged
                        // and skipped, and the loop continues.
                        lock (mBackupQueue)
                        {
                            try
                            {
                                NodeItem node = new NodeItem(mConfig.StoreType);
                                node.PerseLine(line);
                                mBackupQueue.Enqueue(node);
                                Monitor.Pulse(mBackupQueue);
                            }
                            catch (Exception ex)
                            {
                                mLog.Log(JallaZa.Error, Resources.LogMessage.RT07Backup000025, ex.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mLog.Log(JallaZa.Error, Resources.LogMessage.RT07Backup000023, e.ToString());
            }
            // Runs even when the loop threw. mFinish is set under the lock and PulseAll wakes
            // every waiting consumer, so none of them waits forever.
            lock (mBackupQueue)
            {
                mFinish = true;
                Monitor.PulseAll(mBackupQueue);
            }
        }
        /// <summary>
        /// Loads content.tree from JobDir into totalItems and returns how many lines start with two
        /// tabs. For the lines "1\tA", "\t\tB" and "\t\tC" it returns 2. Blank lines are still
        /// queued but not counted. It also starts the producer, so it has to be called exactly once
        /// before enumerating; otherwise MoveNext waits indefinitely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetTotalItemsNumber()
        {
            if (mLog.IsDebugEnabled) // for debug level logging
            {
                string param = "Get Total Items Number";
                mLog.Log(JallaZa.Debug, Resources.LogMessage.RT07Backup000024, param);
            }
            int count = 0;
            using (StreamReader streamReader = new StreamReader(mConfig.JobDir + @"\content.tree"))
            {
                string line = string.Empty;
                while (streamReader.Peek() != -1)
                {
                    line = streamReader.ReadLine();
                    totalItems.Enqueue(line);
                    if (!string.IsNullOrEmpty(line) && line.StartsWith("\t\t"))
                        count++;
                }
            }
            // The producer starts only after the reader is closed and every line is queued.
            GetBackupItems();
            return count;
        }

        #endregion Move From Start Transaction End

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns this object, so all enumerations share one position and one queue; a second
        /// foreach continues where the first stopped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<NodeItem> GetEnumerator()
        {
            return this;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveNext()
        {
            lock (mBackupQueue)
            {
                // The loop rechecks the condition after each wake-up. It returns false only when
                // the queue is empty and the producer has finished, so items queued before mFinish
                // are still delivered.
                while (mBackupQueue.Count == 0 && !mFinish)
                {
                    Monitor.Wait(mBackupQueue);
                }
                if (mBackupQueue.Count == 0)
                    return false;
                mCurrent = mBackupQueue.Dequeue();
                // Wakes one other thread waiting on the queue, if any.
                Monitor.Pulse(mBackupQueue);
            }
            return true;
        }
        
        public NodeItem Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return mCurrent; } }
        object System.Collections.IEnumerator.Current { [MethodImpl(MethodImplOptions.NoInlining)] get { return Current; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IEnumerator.Reset()
        {
        }

        /// <summary>
        /// Reads retractedWebapplication.txt from JobDir, splitting each line on tabs and mapping
        /// the second field to the third parsed as an integer; for "a\tWebApp1\t5" it maps WebApp1
        /// to 5. A missing file is logged as fatal and then thrown. A duplicate key, a line with
        /// fewer than three fields or a non-numeric third field also throws. The file is deleted
        /// only after every line has been read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, int> GetRetractWebappInfo()
        {
            Dictionary<string, int> returnValue = new Dictionary<string, int>();
            string retractedMaps = mConfig.JobDir + @"\retractedWebapplication.txt";
            if (!File.Exists(retractedMaps))
            {
                mLog.Log(JallaZa.Fatal, Resources.LogMessage.RT07Backup000003, retractedMaps);
                throw new Exception("The file " + retractedMaps + " does not exist");
            }
            string line = string.Empty;
            string[] items = null;
            using (StreamReader streamReader = new StreamReader(retractedMaps))
            {
                while (streamReader.Peek() != -1)
                {
                    line = streamReader.ReadLine();

                    items = line.Split('\t');

                    // Add rather than the indexer, so a second line with the same second field
                    // throws ArgumentException instead of overwriting the first.
                    returnValue.Add(items[1], int.Parse(items[2]));
                }
            }
            File.Delete(retractedMaps);
            return returnValue;
        }
    }
}
