/*
 * Declares two kinds of web lock request, inquire and release, beside a class that holds only a
 * shared logger.
 */
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.Replicator2010
{
    public enum WebLockInfoType
    {
        InquireWebLock,
        ReleaseWebLock
    }
    public class WebLockRecordCtrl
    {
        static EvtaBex mLog = EvtaBex.Getlogger();
    }
}
