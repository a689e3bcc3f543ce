using System.Collections.Generic;

using Ralmeno.Common;
using CA = Ralmeno.Common;
using DA = NorreZo.SP2010.SDR.Data;
using DD2010 = NorreZo.SP2010.BDR.Discover;
using DD2007 = NorreZo.SP2007.BDR.Discover;
using DM = NorreZo.SP2010.HA.Message;
using PCD = NorreZo.SP2010.Platform.Common.Discovery;
using HS = NorreZo.SP2010.SDR.Server;
using SBC = NorreZo.SP2010.SDR.Server.Bridge.Client;
using U = NorreZo.SP2010.SDR.Utility;
using GS = NorreZo.SP2010.HA.MsSqlRestore2010Client;
using GSI = NorreZo.SP2010.HA.MsSqlRestore2010Interface;
using FC = NorreZo.SP2010.HA.FailoverCommon;

namespace Ralmeno.SPDRHA.SPDR2010BringOnlineDiscover
{
    [AveVersion("$Revision: 15506 $")]
    public class BringonlineDiscovery
    {
        #region Fields

        /// <summary>
        /// Static, so every instance writes through this one logger, keyed to this type.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(BringonlineDiscovery));
        private string mUserName;
        private string mPassword;
        private bool mScanAllDatabase = false;
        /// <summary>
        /// Starts as null, not an empty list, so any code reading it must tell null apart from an
        /// empty set.
        /// </summary>
        private List<string> mInuseDatabases = null;

        #endregion
    }
}
