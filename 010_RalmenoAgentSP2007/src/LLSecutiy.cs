/*
 * Splits its state between static settings shared by the whole AppDomain, set through write-only
 * static properties, and per-instance records for one SPWeb: failed users and groups in
 * Hashtables, successful ones in string-to-int dictionaries, and a list of site titles. Because
 * the settings are static, one assignment reaches every instance, the static instance field
 * included, and a read before the first assignment gets null or false. With no getters, callers
 * cannot read the settings back.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSP2007
{
    internal class LLSecutiy
    {
        private static EvtaBex mLog;

        private SPWeb mWeb;

        /// <summary>
        /// This and the five static properties after it have setters only; reading any of them,
        /// such as LLSecutiy.JobId, is a compile error.
        /// </summary>
        public static string JobId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static string DomainName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool RestoreUser
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static string GlobalSecurity
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static bool BreakRoleInheritance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public static Dictionary<string, string> CharMapping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Hashtable values come back as object and need a cast, and an absent key yields null
        /// instead of throwing.
        /// </summary>
        private Hashtable failedUsers;

        private Hashtable failedGroups;

        /// <summary>
        /// String and string name the same type; fetch the int with TryGetValue or after
        /// ContainsKey, since the indexer throws KeyNotFoundException for an absent key.
        /// </summary>
        private Dictionary<String, int> succssUsers;

        private Dictionary<string, int> succssGroups;

        /// <summary>
        /// A List keeps insertion order and allows duplicates, so the same title can appear twice.
        /// </summary>
        private List<String> siteTitles;

        /// <summary>
        /// Static bools start false and static strings null until assigned.
        /// </summary>
        private static bool mHasFormAuth;

        private static string mProviderName;

        private static string mDomainName;

        /// <summary>
        /// A per-instance int, so each LLSecutiy object carries its own value, starting at 0.
        /// </summary>
        private int mOverWriteFlag;

        private static bool mRestoreUser;

        private static string mGlobalSecurity;

        private static bool mBreakRoleInheritance;

        /// <summary>
        /// Static, so one dictionary serves every instance.
        /// </summary>
        private static Dictionary<string, string> mCharMappingHt;

        /// <summary>
        /// Static, so one instance can be shared across the AppDomain.
        /// </summary>
        private static LLSecutiy instance;
    }
}
