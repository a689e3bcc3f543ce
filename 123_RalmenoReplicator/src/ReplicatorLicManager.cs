/*
 * Static, internal class holding the time of the last license check, its result, and a license
 * message and an error message.
 */
using System;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    static class ReplicatorLicManager
    {
        private static EvtaBex mLog;

        private static DateTime mLastCheck;

        private static bool mResult;

        private static string mLicenseMsg;

        private static string mErrorMsg;
    }
}
