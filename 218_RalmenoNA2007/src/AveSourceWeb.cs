/*
 * Holds a backed-up web's data: site and scope ids, URL, title, description, template, theme,
 * locale, permission inheritance flags, root-web and shared navigation flags, and a back link to
 * its AveSourceSite. All properties are read-only getters, and Dispose releases nothing.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveSourceWeb : AveNaObject, IDisposable
    {
        static EvtaBex mLog;
        AveSourceSite mSourceSite;
        System.Guid mSiteID;
        System.Guid mScopeId;
        string mWebUrl;
        string mWebTitle;
        string mDescription;
        string mWebTemplate;
        string mWebTheme;
        uint mLocaleId;
        bool mHasUniqueRoleDefinitions;
        bool mHasUniqueRoleAssignments;
        bool mIsRootWeb;
        bool mUseSharedNav;
        System.Guid mFirstUniqueRoleDefinitionWebID;

        Hashtable mWebData;

        System.Collections.Hashtable mListNamePathPairs;

        /// <summary>
        /// Returns the stored Hashtable itself, so callers share one instance with this web.
        /// </summary>
        public System.Collections.Hashtable ListNamePathPairs
        {
            get { return mListNamePathPairs; }
        }

        public bool IsRootWeb
        {
            get { return mIsRootWeb; }
        }

        public string WebTitle
        {
            get { return mWebTitle; }
        }

        /// <summary>
        /// Read from its own mSiteID field, separate from SourceSite.SiteID.
        /// </summary>
        public System.Guid SiteID
        {
            get { return mSiteID; }
        }

        /// <summary>
        /// The web's own id, held in the inherited mId.
        /// </summary>
        public System.Guid ID
        {
            get { return mId; }
        }

        public Guid ScopeId
        {
            get { return mScopeId; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        /// <summary>
        /// Locale id as an unsigned integer, as in AveSourceSite.LocaleID.
        /// </summary>
        public uint LCID
        {
            get { return mLocaleId; }
        }

        public string WebTemplate
        {
            get { return mWebTemplate; }
        }

        public string WebTheme
        {
            get { return mWebTheme; }
        }
        /// <summary>
        /// Two separate flags: a web can have unique role assignments while still inheriting role
        /// definitions, and the reverse.
        /// </summary>
        public bool HasUniqueRoleDefinitions
        {
            get { return mHasUniqueRoleDefinitions; }
        }

        public bool HasUniqueRoleAssignments
        {
            get { return mHasUniqueRoleAssignments; }
        }

        public bool UseSharedNav
        {
            get { return mUseSharedNav; }
        }
        /// <summary>
        /// Returns mWebUrl unchanged, with no joining of parts.
        /// </summary>
        public override string ServerRelativeUrl
        {
            get { return mWebUrl; }
        }

        public AveSourceSite SourceSite
        {
            get { return mSourceSite; }
        }

        /// <summary>
        /// It holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
