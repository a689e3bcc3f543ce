using System;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using Microsoft.SharePoint;
using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveDestWeb : AveNaObject, IDisposable
    {
        const int headerLength = 12;

        /// <summary>
        /// This logger is static, so it is shared by every destination web.
        /// </summary>
        static EvtaBex mLog;
        SPWeb mWeb;
        public AveDestSite mAveDestSite;
        public AveSourceWeb mAveSourceWeb;
        string mWebUrl;
        string mSiteRelativeUrl;
        string mScope;
        Hashtable mRoleDefs;
        bool mRestoreProperty;
        bool mRestoreSecurity;

        // this store WebID - (contenttype id - item generated new id hashtable) pair
        //this is for temp solution in contenttype restore
        Dictionary<SPContentTypeId, Hashtable> mWebContentTypes;
        /// <summary>
        /// This is a struct, so an element read out of mListFieldCache is a copy; to change a
        /// cached entry, store it back.
        /// </summary>
        private struct TempAveField
        {
            public Guid id;
            public string name;
            public string title;
        }
        // store all list fields of this web for application reference
        List<TempAveField> mListFieldCache;

        Dictionary<KeyValuePair<Guid, byte>, string> mWebPartCache;

        XmlDocument mListFieldXml;

        string mXmlPrefix;

        public override string ServerRelativeUrl
        {
            get
            {
                // AveDestList adds a "/" to this value unless it is exactly "/".
                return mSiteRelativeUrl;
            }
        }

        public Guid WebID
        {
            get { return mId; }
        }

        public SPWeb Web
        {
            get { return mWeb; }
        }

        /// <summary>
        /// Releases the destination web.
        /// </summary>
        public void Dispose()
        {
            if (mWeb != null)
                mWeb.Dispose();
        }
    }
}
