/*
 * A Mover variant for a search service application node, keeping a timeout, a log and a list of
 * FileReceiverInfo targets.
 */
using System.Collections.Generic;

using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDRHA.SPDRHAUtility;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    internal class SPDRSearchServiceMover : Mover
    {
        private EvtaBex mLog;

        private int mTimeOut;

        private SearchServiceApplicationNode mSearchSharedApplicationNode;

        private List<FileReceiverInfo> mTaregeReceiverInfoList;
    }
}
