/*
 * Holds state only: a user name, a password, a scan-all-databases flag that starts false, and a
 * list of in-use databases.
 */
using System.Collections.Generic;

using Ralmeno.Common;
using CA = Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDR2010BringOnlineDiscover
{
    [AveVersion("$Revision: 15506 $")]
    public class BringonlineDiscovery
    {
        #region Fields

        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(BringonlineDiscovery));
        private string mUserName;
        private string mPassword;
        private bool mScanAllDatabase = false;
        /// <summary>
        /// Starts null rather than empty, so reading it before assignment fails.
        /// </summary>
        private List<string> mInuseDatabases = null;

        #endregion
    }
}
