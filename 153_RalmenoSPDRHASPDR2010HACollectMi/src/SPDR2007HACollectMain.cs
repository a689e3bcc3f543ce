/*
 * Keeps static state shared by every caller in the process: a list of threads and a log.
 */
namespace Ralmeno.SPDRHA.SPDR2010HACollectMiscInfo
{
    using System.Collections.Generic;
    using System.Threading;
    using Ralmeno.Common;
    using SPDR2010HAMessage;
    using Microsoft.SharePoint;

    [AveVersion("$Revision: 113234 $")]
    public class SPDR2007HACollectMain
    {
        /// <summary>
        /// List&lt;T&gt; does no locking of its own.
        /// </summary>
        private static List<System.Threading.Thread> mCollectorThreads;
        private static Ralmeno.Common.EvtaBex mLog;
    }
}
