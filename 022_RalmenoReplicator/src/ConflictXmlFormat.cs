/*
 * Carries a user list and conflict text behind read-only properties, next to an XML document and a
 * work flag kept in private fields.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Xml;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    internal class ConflictXmlFormat
    {
        XmlDocument mDoc;
        bool mIsWork;

        Dictionary<String, String> mUserList = new Dictionary<String, String>();
        /// <summary>
        /// Returns the same dictionary instance each time, so callers change this object's own list
        /// even though the property has no setter.
        /// </summary>
        public Dictionary<String, String> UserList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mUserList; }
        }

        string mContent = "";
        public string  ConflictContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContent; }
        }
    }
}
