/*
 * Exposes a read-only static license flag that starts false, next to a last-check time set when
 * the type initializes.
 */
using System;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator2010
{
    public class ReplicatorLicManager
    {
        public static bool LicenseValid
        {
            get { return ReplicatorLicManager.mLicenseValid; }
        }

        private static Ralmeno.Common.EvtaBex mLog;
        /// <summary>
        /// Local time, taken once when the type is first initialized.
        /// </summary>
        private static DateTime LastCheckTime = DateTime.Now;
        private static bool mLicenseValid = false;
        private static string mRequestMsg,mErrorMsg;
    }
}
