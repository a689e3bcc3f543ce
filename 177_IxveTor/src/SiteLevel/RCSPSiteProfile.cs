using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace IxveTor.SiteLevel
{
    public sealed partial class RCSPSiteProfile : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// SPSite and SPWeb hold unmanaged resources. This type is IDisposable, so a profile should
        /// be disposed after use rather than left for collection.
        /// </summary>
        private SPSite mSite = null;
        private SPWeb mWeb = null;
        private string mRootWebTitle = null;
        private string mRootWebDescription = null;
        /// <summary>
        /// Starts at int.MinValue rather than 0, so a count that was never read can be told apart
        /// from a real zero.
        /// </summary>
        private int mSitesCount = int.MinValue;
        private string mWebApplicationName = null;
        private string mContentDBName = null;
        /// <summary>
        /// false is both the default and the no-upgrade answer, so an unchecked database reads the
        /// same as one that needs no upgrade.
        /// </summary>
        private bool mDBNeedsUpgrade = false;
        private string mProtocol = null;
        private string mURL = null;
        private string mZone = null;
        /// <summary>
        /// Holds DateTime.MinValue until it is assigned. mDataCaptured behaves the same way.
        /// </summary>
        private DateTime mCertificationDate;
        /// <summary>
        /// Guid.Empty until assigned. Report code can test for it to detect a missing ID.
        /// </summary>
        private Guid mGuid = Guid.Empty;
        private string mDataSource = null;
        private DateTime mDataCaptured;

        /// <summary>
        /// Both RSS flags default to false, which reads the same as disabled.
        /// </summary>
        private bool mRSSSyndicationEnabled = false;
        private bool mAllowRSSFeeds = false;
        /// <summary>
        /// int.MinValue marks a count that was never read, kept apart from an empty recycle bin.
        /// </summary>
        private int mRecycleBinItemCount = int.MinValue;
        private bool mWebAppRecycleBinEnabled = false;
        /// <summary>
        /// Admin, owner, contact and system-account names stay null until filled, so display code
        /// must handle null.
        /// </summary>
        private string mPrimaryAdmin = null;
        private string mSecondaryAdmin = null;
        private string mOtherAdmin = null;
        private string mOwner = null;
        private string mSecondaryContact = null;
        private string mSystemAccount = null;

        /// <summary>
        /// {0} takes the database name inside brackets to form a three-part name. tp_SiteAdmin=1
        /// limits the rows to site collection administrators, with one login and e-mail per row.
        /// </summary>
        private static readonly string SQL_GET_SITE_ADMINS = "SELECT tp_Login, tp_Email FROM [{0}].[dbo].[UserInfo] WHERE tp_SiteAdmin=1";

        #endregion

        #region Properties
        public string RootWebTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRootWebTitle; }
        }

        public string RootWebDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRootWebDescription; }
        }

        /// <summary>
        /// Returns int.MinValue when the count was never loaded. Format this before display.
        /// </summary>
        public int SitesCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSitesCount; }
        }

        public string WebApplicationName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mWebApplicationName; }
        }

        public string ContentDBName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mContentDBName; }
        }

        public bool DBNeedsUpgrade
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mDBNeedsUpgrade; }
        }

        public string Protocol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mProtocol; }
        }

        public string URL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mURL; }
        }

        public string Zone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mZone; }
        }

        /// <summary>
        /// Returns DateTime.MinValue when no date was recorded.
        /// </summary>
        public DateTime CertificationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mCertificationDate; }
        }

        public Guid Guid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mGuid; }
        }

        public string DataSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mDataSource; }
        }

        public DateTime DataCaptured
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mDataCaptured; }
        }

        #region RSS

        public bool RSSSyndicationEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRSSSyndicationEnabled; }
        }

        public bool AllowRSSFeeds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mAllowRSSFeeds; }
        }

        #endregion

        #region Recycle Bin

        /// <summary>
        /// Returns int.MinValue when the count was never loaded, and 0 for an empty bin.
        /// </summary>
        public int RecycleBinItemCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mRecycleBinItemCount; }
        }

        public bool WebAppRecycleBinEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mWebAppRecycleBinEnabled; }
        }

        #endregion

        #region SiteAdmins

        public string PrimaryAdmin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mPrimaryAdmin; }
        }

        public string SecondaryAdmin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSecondaryAdmin; }
        }

        public string OtherAdmin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mOtherAdmin; }
        }

        public string Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mOwner; }
        }

        public string SecondaryContact
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSecondaryContact; }
        }

        #endregion

        #region SystemAccount

        public string SystemAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mSystemAccount; }
        }
        #endregion
        #endregion
    }
}

namespace IxveTor.LanguageResources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource_jp {
        
        /// <summary>
        /// Created on first use by the ResourceManager getter, then reused for every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// While this is null, GetString uses the calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_jp() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // There is no lock, so two threads may each build a manager and the later
                // assignment wins. Both managers read the same embedded resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded .resources manifest name. If it does
                    // not, the first GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxveTor.LanguageResources.Resource_jp", typeof(Resource_jp).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            // Static: setting Culture changes lookups for every caller in the AppDomain, not just
            // the current thread.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document count of &apos;{0}&apos;.
        /// </summary>
        internal static string Document_Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The text holds a {0} placeholder, so callers pass it through string.Format with
                // the value to insert.
                return ResourceManager.GetString("Document_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Count.
        /// </summary>
        internal static string DocumentCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DocumentCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Size.
        /// </summary>
        internal static string DocumentSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DocumentSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Size (Include Recycle Bin).
        /// </summary>
        internal static string DocumentSizeincludeRecycleBin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The default ResourceManager matches keys case-sensitively, so this literal,
                // including the lowercase "include", must match the .resx entry exactly. Renaming
                // the property does not rename the key.
                return ResourceManager.GetString("DocumentSizeincludeRecycleBin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string Error {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // GetString returns null instead of throwing when a key is missing in every
                // culture, including the neutral one.
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting Error.
        /// </summary>
        internal static string ErrorStarting {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ErrorStarting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopping Error.
        /// </summary>
        internal static string ErrorStopping {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ErrorStopping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Farm Topology.
        /// </summary>
        internal static string FarmTopology {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FarmTopology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder.
        /// </summary>
        internal static string Folder {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full URL.
        /// </summary>
        internal static string FullURL {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FullURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Web Page URL.
        /// </summary>
        internal static string FullWebPageURL {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("FullWebPageURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item.
        /// </summary>
        internal static string Item {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Count.
        /// </summary>
        internal static string ItemCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ItemCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Size.
        /// </summary>
        internal static string ItemSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ItemSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item Size (Include Recycle Bin).
        /// </summary>
        internal static string ItemSizeincludeRecycleBin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ItemSizeincludeRecycleBin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List.
        /// </summary>
        internal static string List {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving.
        /// </summary>
        internal static string Retrieving {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Retrieving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server.
        /// </summary>
        internal static string Server {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Services.
        /// </summary>
        internal static string Services {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Services", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service Status.
        /// </summary>
        internal static string ServiceStatus {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ServiceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site.
        /// </summary>
        internal static string Site {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Basic Information.
        /// </summary>
        internal static string SiteBasicInformation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SiteBasicInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Started.
        /// </summary>
        internal static string Started {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Started", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting.
        /// </summary>
        internal static string Starting {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Starting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopped.
        /// </summary>
        internal static string Stopped {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stopping.
        /// </summary>
        internal static string Stopping {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Stopping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Structure Details.
        /// </summary>
        internal static string StructureDetails {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("StructureDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Size.
        /// </summary>
        internal static string TotalSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TotalSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Size (Include Recycle Bin).
        /// </summary>
        internal static string TotalSizeincludeRecycleBin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("TotalSizeincludeRecycleBin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string Type {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrading.
        /// </summary>
        internal static string Upgrading {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Upgrading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version Count.
        /// </summary>
        internal static string VersionCount {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("VersionCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version Size.
        /// </summary>
        internal static string VersionSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("VersionSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version Size (Include Recycle Bin).
        /// </summary>
        internal static string VersionSizeincludeRecycleBin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("VersionSizeincludeRecycleBin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Web.
        /// </summary>
        internal static string Web {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Web", resourceCulture);
            }
        }
    }
}
