using System;
using System.Diagnostics;
using Ralmeno.Common;

using System.Data.SqlClient;

using System.Collections;

namespace Ralmeno.NA2007.Backup
{
    [AveVersion("$Revision: 123509 $")]
    partial class AveSPViewer : IDisposable
    {
        #region define variables

        private static readonly EvtaBex mLog = new EvtaBex(System.Diagnostics.EventLog.GetEventLogs()[0].Log);
        private String mSourceLevel = null;     //The Level of the Source node to be backup
        private Hashtable mItemDocIDTable = null;       //Item's DocIds
        /// <summary>
        /// Both options stay off unless they are set explicitly.
        /// </summary>
        private bool mKeepVersion = false;              //If keep version
        private bool mKeepAttachment = false;           //If keep attachment
        /// <summary>
        /// Each flag is a single bit, so it is tested with a bitwise AND. For example, a value of
        /// 136 (128 + 8) has both flags set.
        /// </summary>
        static class AllUserDataFlag
        {
            public const Int64 EnableVersion = 128;
            public const Int64 DisableAttachment = 8;
        }
        #endregion

        /// <summary>
        /// It holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
