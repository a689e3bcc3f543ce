/*
 * Keeps the state for loading a Documentum tree: the DFC client and session, optional size,
 * creation-time and modification-time filters, collected snapshot ids, and the last error text,
 * which is readable through ErrorMsg.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using Ralmeno.Common;
using DFCLib;
using System.Runtime.CompilerServices;

namespace BrameVia
{
    class TreeLoader
    {
        #region Fields
        public static EvtaBex mLog;
        private bool mHasFilter;
        private Hashtable mFilterTable;
        private string[] mSizeFilter;
        private List<string[]> mCreatedTimeFilterList;
        private List<string[]> mModifiedTimeFilterList;
        private string mErrorMsg;
        private IDfSession mSession;
        private IDfClient mClient;
        private IDfClientX mClientx;
        private List<string> mSnapshotIds;
        #endregion

        #region Properties
        public string ErrorMsg
        {
            // NoInlining makes each read of ErrorMsg a real call rather than inlined field access.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mErrorMsg; }
        }
        #endregion
    }
}
