/*
 * Holds per-instance state: a CollectMiscInfoRequest, a result string, a sorted map of strings to
 * string lists and a log.
 */
using Ralmeno.SPDRHA.SPDR2010HAMessage;
using System.Collections.Generic;
using System.Collections;
using Ralmeno;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAMessage;
using Ralmeno.SPDR2007HAUtility;
using System.Data.SqlClient;

namespace Ralmeno.SPDR2007HACollectMiscInfo
{
    class BringOfflineWorker
    {
        private CollectMiscInfoRequest mRequest = null;
        private string mBringOfflineResult = null;
        /// <summary>
        /// SortedList keeps its keys ordered and throws on Add of a duplicate key.
        /// </summary>
        private SortedList<string, List<string>> mBringOfflineWebApps = null;
        private EvtaBex mLog;
    }
}
