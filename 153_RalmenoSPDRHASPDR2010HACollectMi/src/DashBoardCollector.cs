/*
 * Holds two requests for a collector, a collect-misc-info request and a dashboard request,
 * alongside a log.
 */
namespace Ralmeno.SPDRHA.SPDR2010HACollectMiscInfo
{
    using Ralmeno.Common;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using SPDR2010HAMessage;

    internal class DashBoardCollector
    {
        private Ralmeno.SPDRHA.SPDR2010HAMessage.CollectMiscInfoRequest mInfoRequest;
        private Ralmeno.Common.EvtaBex mLog;
        /// <summary>
        /// This is kept separate from the general request above.
        /// </summary>
        private Ralmeno.SPDRHA.SPDR2010HAMessage.HADashBoardRequest mDashBoardRequest;
    }
}
