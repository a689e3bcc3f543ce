/*
 * Declares the state kept by a service reporter that derives from RCSPObjectReporter: a name table
 * shared by all instances, a farm reference, a lookup query, and a nested holder for per-service
 * details. The holder exposes name, status, last-registered time and ID as read-only, and only its
 * system-service flag can be set from outside.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.SharePoint.Administration;

#pragma warning disable 1591

namespace IxveTor
{
    public sealed class RCSPServiceReporter : RCSPObjectReporter
    {
        #region Private Fields
        /// <summary>
        /// Static, so every reporter instance reads and writes this one dictionary; no comparer is
        /// passed, so keys compare ordinally and case-sensitively.
        /// </summary>
        private static readonly Dictionary<string, string> sServiceNames = new Dictionary<string, string>();
        private SPFarm mFarm = null;

        #region SQL_GET_*
        /// <summary>
        /// Selects the display name, status and beta columns for the row whose Id matches the {0}
        /// slot, and names the config database explicitly.
        /// </summary>
        private static readonly string SQL_GET_SERVICE_INSTANCE = @"SELECT [DisplayName],[Status],[Beta] FROM [SharePoint_Config].[dbo].[Services] Where [Id] = '{0}' ";
        #endregion
        #endregion

        #region Nested Type [class]
        private class SPServiceInfo
        {
            #region Fields
            private string mName;
            private bool mSystemService;
            private string mStatus;
            private DateTime mLastRegistered;
            private string mID;
            #endregion

            #region Properties
            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mName; }
            }

            public string Status
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mStatus; }
            }

            public DateTime LastRegistered
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mLastRegistered; }
            }

            public string ID
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mID; }
            }

            public bool SystemService
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mSystemService; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { mSystemService = value; }
            }
            #endregion
        }
        #endregion
    }
}

#pragma warning restore 1591
