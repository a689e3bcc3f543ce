/*
 * Keeps an LCID, four Hashtables (mapping, list mapping, permissions and default permissions), a
 * default-permission flag, and site and web Guids. The getters return the tables themselves, so
 * callers share them and can change them.
 */
using System;
using System.Collections;

using Ralmeno.Common;

using Microsoft.Win32;
using System.Runtime.CompilerServices;
namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 108542 $")]
    public class LanguageMapping
    {
        private EvtaBex mLog;
        /// <summary>
        /// Stored as uint while LanguageType is int-based, so for example
        /// (uint)LanguageType.Japanese gives 1041.
        /// </summary>
        private uint mLCID;
        private Hashtable mMappingTable;
        private Hashtable mListMappingTable;
        private Hashtable mPermissionsTable;
        private Hashtable mDefaultPermissionsTable;
        public Hashtable DefaultPermissionsTable
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return mDefaultPermissionsTable; }
        }

        private bool mIsDefaultPermission;

        /// <summary>
        /// Public fields that read as Guid.Empty until assigned.
        /// </summary>
        public Guid mSiteID;

        public Guid mWebID;

        public Hashtable MappingTable
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mMappingTable; }
        }

        public Hashtable ListMappingTable
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mListMappingTable; }
        }

        public bool IsDefaultPermission
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mIsDefaultPermission; }
        }

        public uint LCID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mLCID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.mLCID = value; }
        }

        public Hashtable PermissionsTable
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mPermissionsTable; }
        }
    }
}
