/*
 * Holds the backed-up site's data: owners, title, description, locale, template, URLs and the root
 * web id, plus hashtables of site and web records. The owner and second owner login and name can
 * be replaced through setters. Email, title, template and URLs are read-only. Dispose releases
 * nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveSourceSite : AveNaObject, IDisposable
    {
        static EvtaBex mLog;

        string mOwnerLogin;
        string mOwnerEmail;
        string mOwnerName;
        string mTitle;
        string mDescription;
        uint mLocaleId;
        string mSecondOwnerLogin;
        string mSecondOwnerEmail;
        string mSecondOwnerName;
        string mSiteTemplate;
        string mSiteUrl;
        string mVsUrl;
        string mServerRelativeUrl;
        Guid mRootWebId;

        /// <summary>
        /// Both tables are exposed through properties as the same instances, so callers that change
        /// them change the site's own data.
        /// </summary>
        Hashtable siteData; // key: siteID value: db record
        Hashtable webData;  // key: webID value: db record
        Hashtable allWebs;

        public AveSourceMember mSiteUserInfo;

        /// <summary>
        /// Returns the inherited mId.
        /// </summary>
        public Guid SiteID
        {
            get { return mId; }
        }

        public Hashtable SiteData
        {
            get { return siteData; }
        }

        public Hashtable WebData
        {
            get { return webData; }
        }

        public Hashtable AllWebs
        {
            get { return allWebs; }
        }

        public Guid RootWebId
        {
            get { return mRootWebId; }
        }

        /// <summary>
        /// Has a setter, unlike OwnerEmail, so the login can change while the stored email stays as
        /// it was.
        /// </summary>
        public string OwnerLogin
        {
            get { return mOwnerLogin; }
            set { mOwnerLogin = value; }

        }

        public string OwnerEmail
        {
            get { return mOwnerEmail; }
        }

        public string SecondOwnerLogin
        {
            get { return mSecondOwnerLogin; }
            set { mSecondOwnerLogin = value; }
        }

        public string SecondOwnerEmail
        {
            get { return mSecondOwnerEmail; }
        }

        public uint LocaleID
        {
            get { return mLocaleId; }
        }

        public string SiteTemplate
        {
            get { return mSiteTemplate; }
        }

        public string OwnerName
        {
            get { return mOwnerName; }
            set { mOwnerName = value; }
        }

        public string SecondOwnerName
        {
            get { return mSecondOwnerName; }
            set { mSecondOwnerName = value; }
        }

        public string Title
        {
            get { return mTitle; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        /// <summary>
        /// Returns the stored string as it is, unlike list and item URLs, which are joined from
        /// directory and leaf parts.
        /// </summary>
        public override string ServerRelativeUrl
        {
            get { return mServerRelativeUrl; }
        }

        /// <summary>
        /// Kept apart from ServerRelativeUrl; each comes from its own field.
        /// </summary>
        public string SiteUrl
        {
            get { return mSiteUrl; }
        }

        //added for clone, the vs url
        public string VirtualServerUrl
        {
            get { return mVsUrl; }
        }

        /// <summary>
        /// It holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
