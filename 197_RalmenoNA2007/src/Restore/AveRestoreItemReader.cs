/*
 * Holds the state for reading restore items: a restore stream, an XML document, the last level
 * seen, the current item's parent path, a stack of remaining items and the last item read.
 */
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.NA2007.Restore
{
    [AveVersion("$Revision: 103708 $")]
    public class AveRestoreItemReader
    {
        #region fields define
        private static EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);

        private RestoreStream reader;
        XmlDocument xdoc;
        /// <summary>
        /// The level is stored as an int, so the enum value is cast on assignment.
        /// </summary>
        int lastLevel = (int)Ralmeno.AgentSP2007.AveNodeLevel.Unknown;

        private string mPathOfCurrentItemParent = null;

        Stack<RestoreItem> mRemainItems;
        RestoreItem mLastRestoreItem;
        #endregion
    }
}
