/*
 * Declares two static read-only point identifiers and a static log shared by every HAPauseResumer
 * user.
 */
using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    public class PauseResumePointId
    {
        public static readonly string mControlBackup;

        public static readonly string mControlRestore;
    }

    public class HAPauseResumer
    {
        public static EvtaBex mLog;
    }
}
