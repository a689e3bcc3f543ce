/*
 * Holds static state shared by the whole process: a list of collector threads and a log, both null
 * until assigned.
 */
using System.Collections.Generic;
using Ralmeno.SPDR2007HAUtility;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAMessage;
using System.Threading;
using System.Data.Sql;

namespace Ralmeno.SPDR2007HACollectMiscInfo
{
    [AveVersion("$Revision: 103700 $")]
    public class SPDR2007HACollectMain
    {
        private static List<Thread> mCollectorThreads = null;

        private static EvtaBex mLog = null;

    }
}
