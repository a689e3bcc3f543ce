namespace Ralmeno.Item.Backup
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Ralmeno.Common;

    /// <summary>
    /// AveIndexReader
    /// </summary>
    internal class AveIndexReader : IDisposable
    {
        /// <summary>
        /// mLog
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// mReader
        /// </summary>
        private StreamReader mReader;

        /// <summary>
        /// mCurrentSite
        /// </summary>
        private IndexItem mCurrentSite;

        /// <summary>
        /// mNextSite
        /// </summary>
        private IndexItem mNextSite;

        /// <summary>
        /// mTempIndexItems
        /// </summary>
        private readonly Dictionary<string, IndexItem> mTempIndexItems = new Dictionary<string, IndexItem>();

        /// <summary>
        /// Closes the index file.
        /// </summary>
        public void Dispose()
        {
            if (mReader != null)
                mReader.Close();
        }
    }
}
