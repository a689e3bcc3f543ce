/*
 * Declares state for one database restore: a message and queue client, a job id, a request
 * message, a keep-alive flag, a work path and a shared log.
 */
using System;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    class OneDBRestore
    {
        private AveMessage mMessage;
        private AveMQClient mClient;
        private string mJobId;
        private string mRequestBackupMessage;
        private bool mKeepAlive;
        public String mWorkPath;
        public static EvtaBex mLog;
    }
}
