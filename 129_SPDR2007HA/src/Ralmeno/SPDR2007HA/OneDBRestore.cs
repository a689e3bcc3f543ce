using System;
using System.Data.SqlClient;

using Ralmeno.Common;
using Ralmeno.SPDR2007HA.Common;
using Ralmeno.AveSubcheck.SP2007;
using Ralmeno.Vmware.Utility;
using Ralmeno.Vmware.Message;
using Ralmeno.VdiProvider.Factory;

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
        /// <summary>
        /// Public and static, so one logger serves every instance and other classes can set it.
        /// </summary>
        public static EvtaBex mLog;
    }
}
