/*
 * Keeps a static list of SSPInfo, null until assigned, and a static EvtaBex reference; both belong
 * to the type, so all callers share them.
 */
using Microsoft.SharePoint;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.Office.Server.Administration;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    public class SSP
    {
        #region Variable Name
        private static EvtaBex logger = EvtaBex.Instance;

        private static List<SSPInfo> SSPInfos = null;
        #endregion Variable Name

        #region Function
        #endregion Function
    }
}
