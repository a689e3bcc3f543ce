/*
 * Holds a language ID together with mapping and permission tables, a default-permission flag, and
 * site and web GUIDs. The properties return the Hashtables themselves rather than copies, so
 * callers can change their contents even though no setter exists.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 108545 $")]
    public class LanguageMapping
    {	
        #region Fileds

        private EvtaBex mLog;
        private uint mLCID;
        private Hashtable mMappingTable;
        private Hashtable mListMappingTable;
        private Hashtable mPermissionsTable;
        private Hashtable mDefaultPermissionsTable;

        /// <summary>
        /// Starts false; only code inside this class can change it.
        /// </summary>
        private bool mIsDefaultPermission = false;
        /// <summary>
        /// Public fields that are Guid.Empty until assigned.
        /// </summary>
        public Guid mSiteID;
        public Guid mWebID;

        #endregion

        #region Access

        public Hashtable DefaultPermissionsTable
        {
            get { return mDefaultPermissionsTable; }
        }

        public Hashtable MappingTable
        {
            get { return mMappingTable; }
        }

        public Hashtable ListMappingTable
        {
            get { return mListMappingTable; }
        }

        public bool IsDefaultPermission
        {
            get { return mIsDefaultPermission; }
        }

        public uint LCID
        {
            get { return mLCID; }
            set { mLCID = value; }
        }

        public Hashtable PermissionsTable
        {
            get { return mPermissionsTable; }
        }

        #endregion
    }
}
