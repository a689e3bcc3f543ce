/*
 * Keeps per-instance references to a CollectMiscInfoRequest, an HADashBoardRequest and an EvtaBex
 * log, each null until assigned.
 */
using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDR2007HAMessage;
using Ralmeno.SPDR2007HAUtility;
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.SPDR2007HACollectMiscInfo
{
    class DashBoardCollector
    {
        private CollectMiscInfoRequest mInfoRequest = null;
        private EvtaBex mLog = null;
        private HADashBoardRequest mDashBoardRequest = null;
    }
}
