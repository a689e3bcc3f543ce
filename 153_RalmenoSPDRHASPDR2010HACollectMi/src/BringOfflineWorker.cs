/*
 * Holds the state for a worker that handles a collect-misc-info request and keeps a string result
 * and a log.
 */
namespace Ralmeno.SPDRHA.SPDR2010HACollectMiscInfo
{
    using System.Collections.Generic;
    using Ralmeno.Common;
    using SPDR2010HAMessage;

    internal class BringOfflineWorker
    {
        private Ralmeno.SPDRHA.SPDR2010HAMessage.CollectMiscInfoRequest mRequest;
        private string mBringOfflineResult;
        /// <summary>
        /// Keys are kept sorted by the default string comparer, and adding a duplicate key throws.
        /// </summary>
        private SortedList<string, List<string>> mBringOfflineWebApps;
        private Ralmeno.Common.EvtaBex mLog;
    }
}
