/*
 * Holds the state of one backup job: its message, MQ client, job id, quit flag and a list of
 * worker threads, plus static fields shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Serialization;

using Ralmeno.Common;
using Ralmeno.SPDRHA;

namespace Ralmeno.SPDRHA.SPDR2010HADBBackup
{
    class DBBackup
    {
        private AveMessage mMessage;
        private AveMQClient mClient;
        private string mJobId;
        /// <summary>
        /// Deadline fixed at construction, sixty minutes ahead in local time.
        /// </summary>
        private DateTime mTimeOut = DateTime.Now.AddMinutes(60);
        private bool mQuit = false;
        private List<Thread> mDBList = new List<Thread>();

        private static Boolean mStopQuit = false;
        private static EvtaBex mLog = null;
    }
}
