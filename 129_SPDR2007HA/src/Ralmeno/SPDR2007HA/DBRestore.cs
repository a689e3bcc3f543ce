/*
 * Declares state for a restore job: a message and queue client, a job id, a timeout, a quit flag
 * and a list of threads, plus a stop flag and log shared by all instances.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography;

using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    class DBRestore
    {
        private AveMessage mMessage;
        private AveMQClient mClient;
        private string mJobId;
        private DateTime mTimeOut;
        private bool mQuit;
        private List<Thread> mDBList;
        private static bool mStopQuit = false;
        private static EvtaBex mLog = null;
    }
}
