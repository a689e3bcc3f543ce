/*
 * Customizes a set of SharePoint report pages before they render. It picks localized strings by
 * the current web's language, then adds three pieces of markup to the master page's head
 * placeholder: a hidden license overlay, a hidden breadcrumb trail and a hidden input carrying the
 * language code. It then fills in the page's title controls. Every step is keyed on the
 * lower-cased file name at the end of the request path, extracted the same way in three places and
 * matched against fixed name lists. Page_PreLoad must run first, because it sets the request path,
 * the resource manager and the LCID that Page_Load and the builders read.
 */
using System;
using System.Web;
using System.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Text;
using WebPartCommon;
using Microsoft.SharePoint.Administration;
using System.Reflection;
namespace RalvaVel
{
    /// <summary>
    /// Base page for the report pages; apart from the static logger, all of its state lives in
    /// instance fields, so each page object builds its markup from its own request path.
    /// </summary>
    public class ElsaRioPageBase:WebPartPage
    {
        #region Variable Definition
        /// <summary>
        /// Passed as the second argument when the shared logger is constructed.
        /// </summary>
        internal static readonly string NORREZO_REPORT_CENTER_WEBPART = "ElsaRio";

        /// <summary>
        /// GetCurrentMethod inside a static field initializer resolves to this class's static
        /// constructor. The logger is therefore always tagged with ElsaRioPageBase, even
        /// when a derived page is running.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex(MethodInfo.GetCurrentMethod().DeclaringType, NORREZO_REPORT_CENTER_WEBPART);

        /// <summary>
        /// Language code of the current web; it is set only as a side effect of GetResourceManager
        /// and is then written into the hidden language input, so it stays 0 until that call
        /// succeeds in reading the language.
        /// </summary>
        private uint mLCID;
        private string mSourceUrl = string.Empty;
        /// <summary>
        /// Path portion of the request URL, taken from Request.Url.AbsolutePath, not the web's own
        /// URL; its last segment selects the license, breadcrumb and title behaviour. It is empty
        /// until Page_PreLoad assigns it.
        /// </summary>
        private string mServerRelativeUrl = string.Empty;
        /// <summary>
        /// Resource set matched to the web language; every localized string in the breadcrumb, the
        /// titles and the license text is read through it, so it must be assigned before any of
        /// those are built.
        /// </summary>
        private System.Resources.ResourceManager mRManager;
        /// <summary>
        /// Accumulates the license overlay markup in Page_PreLoad; AddLicenseDiv turns its contents
        /// into a control, so the markup must be complete before that call.
        /// </summary>
        private StringBuilder mLicenseDiv = new StringBuilder();
        private StringBuilder mHiddenFieldStr = new StringBuilder();

        #endregion

        #region Event Method
        /// <summary>
        /// Event of Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Relies on Page_PreLoad, which ASP.NET raises before Load, having already set
            // mServerRelativeUrl and mRManager. If the path is still empty, the extracted name is
            // empty, falls to the default case and no title is touched.
            SetPageTitle(mServerRelativeUrl);
        }
        /// <summary>
        /// Event of Page_PreLoad
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
            try
            {
                // Assigned first because BuildSiteMap, the page-name extraction below and
                // SetPageTitle later all derive the page name from it.
                mServerRelativeUrl = this.Request.Url.AbsolutePath;
                // Also sets mLCID as a side effect, so it has to run before the hidden language
                // input is built.
                mRManager = GetResourceManager();

                // The overlay starts hidden with display:none; its four text rows are localized
                // lines from the resource manager, placed over an image inside a full-size centred
                // table.
                mLicenseDiv.Append("<div id=\"shadowDiv\" style=\"display:none;\">");
                mLicenseDiv.Append("    <table width=\"100%\" height=\"100%\">");
                mLicenseDiv.Append("        <tr>");
                mLicenseDiv.Append("            <td align=\"center\" valign=\"middle\">");
                mLicenseDiv.Append("                <img src=\"/_layouts/RalmeNo/ReportCenter/Img/reportCenterwebpartlicense.png\" style=\"cursor: auto;\" />");
                mLicenseDiv.Append("                <table style=\"position: relative; left: 40px; top: -150px; font-size: 12px; font-family: Arial;font-weight: 500; cursor: auto;\">");
                mLicenseDiv.Append("                    <tr>");
                mLicenseDiv.Append("                        <td>");
                mLicenseDiv.Append(mRManager.GetString("License1LineString"));
                mLicenseDiv.Append("                        </td>");
                mLicenseDiv.Append("                    </tr>");
                mLicenseDiv.Append("                    <tr>");
                mLicenseDiv.Append("                        <td>");
                mLicenseDiv.Append(mRManager.GetString("License2LineString"));
                mLicenseDiv.Append("                        </td>");
                mLicenseDiv.Append("                    </tr>");
                mLicenseDiv.Append("                    <tr>");
                mLicenseDiv.Append("                        <td>");
                mLicenseDiv.Append(mRManager.GetString("License3LineString"));
                mLicenseDiv.Append("                        </td>");
                mLicenseDiv.Append("                    </tr>");
                mLicenseDiv.Append("                    <tr>");
                mLicenseDiv.Append("                        <td>");
                mLicenseDiv.Append(mRManager.GetString("License4LineString"));
                mLicenseDiv.Append("                        </td>");
                mLicenseDiv.Append("                    </tr>");
                mLicenseDiv.Append("                </table>");
                mLicenseDiv.Append("            </td>");
                mLicenseDiv.Append("        </tr>");
                mLicenseDiv.Append(" </table>");
                mLicenseDiv.Append("</div>");

                // The breadcrumb is built now, while mServerRelativeUrl and mRManager are set;
                // BuildSiteMap catches its own errors and still returns a closed, hidden div.
                LiteralControl litSiteMap = new LiteralControl();
                litSiteMap.Text = BuildSiteMap();

                // All added markup goes into the master page's PlaceHolderAdditionalPageHead; if
                // it is not found, the later Controls.Add calls throw, and those errors are
                // logged.
                ContentPlaceHolder content = (ContentPlaceHolder)Master.FindControl("PlaceHolderAdditionalPageHead");
                LiteralControl litSaveLanguage = new LiteralControl();
                // Passes the web's language code to the client as a hidden input, for example
                // value="1041" for a Japanese web; the value is 0 if reading the language failed.
                litSaveLanguage.Text = "<input id=\"FenvaDexLanguageField\" type=\"hidden\" value=\"" + mLCID.ToString() + "\" />";

                // Takes the text after the last slash and lower-cases it:
                // "/sites/hr/SitePages/Infrastructure/StorageTrends.aspx" gives
                // "storagetrends.aspx". AbsolutePath excludes the query string, so a query never
                // reaches the name matching.
                string pageName = mServerRelativeUrl.Substring(mServerRelativeUrl.LastIndexOf("/") + 1).ToLower(); // get the page name

                /* Add a license div. Specific license message on different pages */
                AddLicenseDiv(pageName, content);

                // Controls are appended in order, so the head receives the license div (when the
                // page qualifies), then the breadcrumb div, then the hidden language field.
                content.Controls.Add(litSiteMap);
                content.Controls.Add(litSaveLanguage);
            }
            catch (Exception ex)
            {
                // Any failure stops the PreLoad work at that point, skipping controls not yet
                // added, and the whole exception object is logged at Debug level.
                mLog.Log(JallaZa.Debug, "FenvaDexSiteTemplate010", new object[] { ex });
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Adding license div on specific pages.
        /// </summary>
        /// <param name="type">The lower-case page name including ".aspx"</param>
        /// <param name="contentHolder">the content place holder that belongs to master page.</param>
        private void AddLicenseDiv(string type, ContentPlaceHolder contentHolder)
        {
            try
            {
                // A fresh control is built from the accumulated markup; it is added at most once,
                // because each matching case breaks after a single Add.
                LiteralControl liLicenseDiv = new LiteralControl();
                liLicenseDiv.Text = mLicenseDiv.ToString();

                // All three case groups add the same div. Only the fifteen listed page names get
                // it; any other name falls to default and adds nothing, including the two landing
                // pages and reportfilter.aspx.
                switch (type)
                {
                    case "storagetrends.aspx":
                    case "lastaccessedtime.aspx":
                    case "checkoutdocuments.aspx":
                    case "blobcalculator.aspx":
                        contentHolder.Controls.Add(liLicenseDiv);
                        break;
                    case "mostactiveusers.aspx":
                    case "userstoragesize.aspx":
                    case "siteactivityandusage.aspx":
                    case "pagetraffic.aspx":
                    case "siteusage.aspx":
                    case "searchusage.aspx":
                        contentHolder.Controls.Add(liLicenseDiv);
                        break;
                    case "sharepointservice.aspx":
                    case "cpumemoryusage.aspx":
                    case "networking.aspx":
                    case "sharepointindexstatus.aspx":
                    case "sharepointtopology.aspx":
                        contentHolder.Controls.Add(liLicenseDiv);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged and swallowed, so Page_PreLoad carries on to add the
                // breadcrumb and the language field.
                mLog.Log(JallaZa.Debug, "FenvaDexSiteTemplate011", new object[] { ex });
            }
        }
        /// <summary>
        /// Set the page title
        /// </summary>
        /// <param name="url">current url</param>
        private void SetPageTitle(string url)
        {
            //Get the controls in master page.
            Microsoft.SharePoint.WebControls.EncodedLiteral pagetitle = null;
            Microsoft.SharePoint.WebControls.EncodedLiteral pagetitleinTitleArea = null;
            //Get the lower-case page name including ".aspx"
            string type = url.Substring(url.LastIndexOf("/") + 1).ToLower();
            
            // Each case finds two controls by ID, one under PlaceHolderPageTitle and one under
            // PlaceHolderPageTitleInTitleArea, and writes the same localized string into both.
            // Unlisted names leave both controls as they are.
            switch (type)
            {
                // Besides the fifteen licensed report pages, this switch also covers the two
                // landing pages and reportfilter.aspx, eighteen names in all.
                case "infrastructure.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("InfrastructurePageTitle");
                    pagetitle.Text = mRManager.GetString("infrastructure_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("InfrastructurePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("infrastructure_pagetitle");
                    break;
                case "usageanalytics.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("UsageAnalyticsPageTitle");
                    pagetitle.Text = mRManager.GetString("usageanalytics_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("UsageAnalyticsPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("usageanalytics_pagetitle");
                    break;
                // The control IDs here use "SharePointServices" with a trailing s, while the file
                // name and resource key are singular; control IDs do not always mirror the page
                // name, so each pair has to match the master page exactly.
                case "sharepointservice.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("SharePointServicesPageTitle");
                    pagetitle.Text = mRManager.GetString("sharepointservice_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("SharePointServicesPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("sharepointservice_pagetitle");
                    break;
                case "mostactiveusers.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("MostActiveUsersPageTitle");
                    pagetitle.Text = mRManager.GetString("mostactiveusers_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("MostActiveUsersPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("mostactiveusers_pagetitle");
                    break;
                case "networking.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("NetworkingPageTitle");
                    pagetitle.Text = mRManager.GetString("networking_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("NetworkingPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("networking_pagetitle");
                    break;
                case "sharepointtopology.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("SharePointTopologyPageTitle");
                    pagetitle.Text = mRManager.GetString("sharepointtopology_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("SharePointTopologyPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("sharepointtopology_pagetitle");
                    break;
                case "lastaccessedtime.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("LastAccessedTimePageTitle");
                    pagetitle.Text = mRManager.GetString("lastaccessedtime_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("LastAccessedTimePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("lastaccessedtime_pagetitle");
                    break;
                case "checkoutdocuments.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("CheckOutDocumentsPageTitle");
                    pagetitle.Text = mRManager.GetString("checkoutdocuments_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("CheckOutDocumentsPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("checkoutdocuments_pagetitle");
                    break;
                case "blobcalculator.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("BLOBCalculatorPageTitle");
                    pagetitle.Text = mRManager.GetString("blobcalculator_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("BLOBCalculatorPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("blobcalculator_pagetitle");
                    break;
                case "sharepointindexstatus.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("SharePointIndexStatusPageTitle");
                    pagetitle.Text = mRManager.GetString("sharepointindexstatus_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("SharePointIndexStatusPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("sharepointindexstatus_pagetitle");
                    break;
                case "cpumemoryusage.aspx":
                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("CPUMemoryUsagePageTitle");
                    pagetitle.Text = mRManager.GetString("cpumemoryusage_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("CPUMemoryUsagePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("cpumemoryusage_pagetitle");
                    break;
                case "storagetrends.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("StorageTrendsPageTitle");
                    pagetitle.Text = mRManager.GetString("storagetrends_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("StorageTrendsPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("storagetrends_pagetitle");
                    break;
                case "userstoragesize.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("UserStorageSizePageTitle");
                    pagetitle.Text = mRManager.GetString("userstoragesize_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("UserStorageSizePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("userstoragesize_pagetitle");
                    break;
                case "pagetraffic.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("PageTrafficPageTitle");
                    pagetitle.Text = mRManager.GetString("pagetraffic_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("PageTrafficPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("pagetraffic_pagetitle");
                    break;
                case "siteactivityandusage.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("SiteActivityAndUsagePageTitle");
                    pagetitle.Text = mRManager.GetString("siteactivityandusage_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("SiteActivityAndUsagePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("siteactivityandusage_pagetitle");
                    break;
                case "siteusage.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("SiteUsagePageTitle");
                    pagetitle.Text = mRManager.GetString("siteusage_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("SiteUsagePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("siteusage_pagetitle");
                    break;
                case "searchusage.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("SearchUsagePageTitle");
                    pagetitle.Text = mRManager.GetString("searchusage_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("SearchUsagePageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("searchusage_pagetitle");
                    break;
                // reportfilter.aspx gets titles here but has no case in BuildSiteMap and none in
                // AddLicenseDiv, so its breadcrumb shows only the ancestor web links and no
                // license div is added.
                case "reportfilter.aspx":

                    pagetitle = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitle").FindControl("ReportFilterPageTitle");
                    pagetitle.Text = mRManager.GetString("reportfilter_pagetitle");

                    pagetitleinTitleArea = (Microsoft.SharePoint.WebControls.EncodedLiteral)Master.FindControl("PlaceHolderPageTitleInTitleArea").FindControl("ReportFilterPageTitleArea");
                    pagetitleinTitleArea.Text = mRManager.GetString("reportfilter_pagetitle");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Select the resource manager that matches the language of the current web
        /// </summary>
        /// <returns>A resource information</returns>
        private System.Resources.ResourceManager GetResourceManager()
        {
            // Stays null if reading the web language throws, because the catch below only logs and
            // the method then returns this value.
            System.Resources.ResourceManager rManager = null;
            try
            {
                // The LCID is stored in the field as well as switched on, so the hidden language
                // input written later carries the same value that chose the resources.
                mLCID = GetWebLanguage();
                // 1033 is English (United States) and 1041 is Japanese. Every other language falls
                // back to the neutral FenvaDexResource strings.
                switch (mLCID)
                {
                    case 1033:
                        rManager = new System.Resources.ResourceManager(typeof(FenvaDexResource_EN));
                        break;
                    case 1041:
                        rManager = new System.Resources.ResourceManager(typeof(FenvaDexResource_JP));
                        break;
                    default:
                        rManager = new System.Resources.ResourceManager(typeof(FenvaDexResource));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, unlike Page_PreLoad, which logs the
                // exception object.
                mLog.Log(JallaZa.Debug, "FenvaDexSiteTemplate012", new object[] { ex.Message });
            }

            return rManager;
        }

        /// <summary>
        /// Reads the numeric LCID of the web from the current SharePoint request context, such as
        /// 1033 or 1041. Without a current context it throws, and GetResourceManager catches that.
        /// </summary>
        private uint GetWebLanguage()
        {
            uint lcid = 0;
            lcid = SPContext.Current.Web.Language;
            return lcid;
        }

        /// <summary>
        /// Returns a hidden div holding a breadcrumb trail: links to each web from the top down to
        /// the current one, then page-specific crumbs. The opening tag is appended before the try
        /// and the closing tag after the catch, so the div is always closed even when building its
        /// contents fails partway.
        /// </summary>
        private string BuildSiteMap()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div id=\"WeldeTorSiteMapDiv\" style=\"display:none;\">");
            try
            {
                // Uses the same last-segment, lower-case extraction as Page_PreLoad, so
                // "/SitePages/UsageAnalytics/PageTraffic.aspx" gives "pagetraffic.aspx".
                string type = mServerRelativeUrl.Substring(mServerRelativeUrl.LastIndexOf("/") + 1).ToLower();
                SPWeb web = SPContext.Current.Web;
                {
                    // Ancestor links come first, each followed by a separator, so the
                    // page-specific crumbs appended below continue that trail.
                    string parentWebInfo = GetSiteMapInfo(web);
                    string url = web.ServerRelativeUrl.ToString();
                    // The root web's URL is "/", and turning it into an empty string keeps the
                    // landing-page links from starting with a double slash. For a root web the
                    // link becomes "/SitePages/Infrastructure/Infrastructure.aspx"; for a web at
                    // "/sites/hr" it becomes
                    // "/sites/hr/SitePages/Infrastructure/Infrastructure.aspx".
                    url = url == "/" ? "" : url;

                    sb.Append(parentWebInfo);
                    switch (type)
                    {
                        // Landing pages have no parent crumb, so they show only their own title,
                        // without a link.
                        case "infrastructure.aspx":
                            sb.Append("<span class=\"ms-sitemapdirectional\" >" + mRManager.GetString("infrastructure_pagetitle") + "</span>");
                            break;
                        case "usageanalytics.aspx":
                            sb.Append("<span class=\"ms-sitemapdirectional\" >" + mRManager.GetString("usageanalytics_pagetitle") + "</span>");
                            break;
                        // Nine report pages link back to the Infrastructure landing page: this one
                        // plus networking, topology, last accessed time, checked-out documents,
                        // BLOB calculator, index status, CPU and memory usage, and storage trends.
                        // Each adds a link, a separator and then its own title.
                        case "sharepointservice.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("sharepointservice_pagetitle") + "</span>");
                            break;
                        // Six report pages link back to the UsageAnalytics landing page: this one
                        // plus userstoragesize, pagetraffic, siteactivityandusage, siteusage and
                        // searchusage. The cases are interleaved with the Infrastructure group, so
                        // check the link target rather than the position when adding a page.
                        case "mostactiveusers.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/UsageAnalytics/UsageAnalytics.aspx\">" + mRManager.GetString("usageanalytics_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("mostactiveusers_pagetitle") + "</span>");
                            break;
                        case "networking.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("networking_pagetitle") + "</span>");
                            break;
                        case "sharepointtopology.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("sharepointtopology_pagetitle") + "</span>");
                            break;
                        case "lastaccessedtime.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("lastaccessedtime_pagetitle") + "</span>");
                            break;
                        case "checkoutdocuments.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("checkoutdocuments_pagetitle") + "</span>");
                            break;
                        case "blobcalculator.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("blobcalculator_pagetitle") + "</span>");
                            break;
                        case "sharepointindexstatus.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("sharepointindexstatus_pagetitle") + "</span>");
                            break;
                        case "cpumemoryusage.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("cpumemoryusage_pagetitle") + "</span>");
                            break;
                        case "storagetrends.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/Infrastructure/Infrastructure.aspx\">" + mRManager.GetString("infrastructure_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("storagetrends_pagetitle") + "</span>");
                            break;
                        case "userstoragesize.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/UsageAnalytics/UsageAnalytics.aspx\">" + mRManager.GetString("usageanalytics_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("userstoragesize_pagetitle") + "</span>");
                            break;
                        case "pagetraffic.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/UsageAnalytics/UsageAnalytics.aspx\">" + mRManager.GetString("usageanalytics_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("pagetraffic_pagetitle") + "</span>");
                            break;
                        case "siteactivityandusage.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/UsageAnalytics/UsageAnalytics.aspx\">" + mRManager.GetString("usageanalytics_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("siteactivityandusage_pagetitle") + "</span>");
                            break;
                        case "siteusage.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/UsageAnalytics/UsageAnalytics.aspx\">" + mRManager.GetString("usageanalytics_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("siteusage_pagetitle") + "</span>");
                            break;
                        case "searchusage.aspx":
                            sb.Append("<span><a class=\"ms-sitemapdirectional\" href=\"" + url + "/SitePages/UsageAnalytics/UsageAnalytics.aspx\">" + mRManager.GetString("usageanalytics_pagetitle") + "</a></span>"
                                + "<span> &gt; </span>"
                                + "<span class=\"ms-sitemapdirectional\">" + mRManager.GetString("searchusage_pagetitle") + "</span>");
                            break;
                        // Unlisted names, such as reportfilter.aspx, keep just the ancestor links.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; anything appended before the failure stays in the
                // builder and is still returned.
                mLog.Log(JallaZa.Debug, "FenvaDexSiteTemplate013", new object[] { ex.Message });
            }

            // The trailing non-breaking space follows the last crumb inside the div.
            sb.Append(" &nbsp;</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Recurses up through ParentWeb until it reaches a web with no parent, then builds the
        /// trail back down, so the links run from the top web to the one passed in. For a web at
        /// "/sites/hr" titled HR under a root "/" titled Home, the result is a link to "/" labelled
        /// Home, a separator, a link to "/sites/hr" labelled HR and another separator. URLs are
        /// attribute-encoded and titles HTML-encoded before they are inserted.
        /// </summary>
        private string GetSiteMapInfo(SPWeb web)
        {
            string url = string.Empty;
            if (web.ParentWeb == null)
            {
                url = "<span><a class=\"ms-sitemapdirectional\" href=\"" + HttpUtility.HtmlAttributeEncode(web.ServerRelativeUrl.ToString()) + "\">" + HttpUtility.HtmlEncode(web.Title) + "</a></span>"
                            + "<span> &gt; </span>";
            }
            else
            {
                // The parent's trail is computed first and this web's link is appended after it,
                // which puts ancestors before descendants; the recursion is as deep as the web
                // nesting.
                url = GetSiteMapInfo(web.ParentWeb) +
                      "<span><a class=\"ms-sitemapdirectional\" href=\"" + HttpUtility.HtmlAttributeEncode(web.ServerRelativeUrl.ToString()) + "\">" + HttpUtility.HtmlEncode(web.Title) + "</a></span>"
                            + "<span> &gt; </span>";
            }
            return url;
        }

        #endregion
    }
}
