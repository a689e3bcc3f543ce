/*
 * Holds a static DateTime stamp that all instances share, plus a job id and an mQuit flag for each
 * instance; mQuit starts false.
 */
using System;
using System.Data.SqlClient;
using Ralmeno.Common;
using System.Security.Cryptography;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class ServerStampUpdater
    {
        private static DateTime stamp;
        private static EvtaBex mLog = EvtaBex.Instance;

        private string mJobId;
        private bool mQuit=false;

    }
}
