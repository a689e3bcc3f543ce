/*
 * Renders a checklist of fifteen reports whose ticks mirror the child links under the quick-launch
 * headings of the site's root web, or of the current web when that is a subweb, and applies the
 * user's choices back to that navigation and to three pages. The client scripts linked in
 * CreateChildControls post back a form field that Page_Load hands to HandleRequest, but only when
 * the form digest is valid and the user may manage the web. HandleRequest routes a
 * ReportFilterAction message to the method of that name. That method toggles a display style in
 * default.aspx and two section pages, adds or deletes quick-launch links, saves the pages and
 * returns a ReportFilterResponse. Report ids made of "Img" plus a page name link every step, and
 * resourceMgr, set in OnInit, must exist before Render or the postback handling run.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using System.Resources;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;

using JalnoRia;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// This webpart is used to filter different reports throw checking several options.
    /// </summary>
    [Guid("581d858d-28c4-440a-bb08-b27838e1ad58")]
    public class ReportFilterWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Set in OnInit and read by Render, ReportFilterAction and createSPNavigationNode for
        /// every localized title, so those members need OnInit to have run first.
        /// </summary>
        private ResourceManager resourceMgr;
        /// <summary>
        /// Being static readonly, this is resolved once when the type is first initialized, so a
        /// later change of WebPartUtility.Language does not alter it.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        /// <summary>
        /// Lets every property of the web part be exported with its definition.
        /// </summary>
        public ReportFilterWebpart()
        {
            this.ExportMode = WebPartExportMode.All;            
        }

        /// <summary>
        /// Loads the resource manager before hooking Page_Load onto the page's Load event, so both
        /// the postback handling and Render can rely on resourceMgr.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            resourceMgr = GetResourceManager();
            this.Page.Load += new EventHandler(Page_Load);
            base.OnInit(e);
        }

        /// <summary>
        /// Any language other than Japanese falls back to the English resources, so an unknown
        /// language still yields a working manager.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            switch (WebPartUtility.Language)
            {
                case Language.EN_US:
                    return new ResourceManager(typeof(LanguageResources.Resource_en_us));
                case Language.JP:
                    return new ResourceManager(typeof(LanguageResources.Resource_jp));
                default:
                    return new ResourceManager(typeof(LanguageResources.Resource_en_us));
            }
        }

        /// <summary>
        /// Builds the filter UI: it first collects which report pages are already linked in quick
        /// launch, then writes one checkbox per row of reportArray, ticking those found. The target
        /// web is chosen the same way as in ReportFilterAction, so the list shows the navigation
        /// that the OK action will change.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            SPSite site = SPContext.Current.Site;
            {
                SPWeb web = SPContext.Current.Web;
                {
                    string siteUrl = site.Url;
                    string webUrl = web.Url;
                    SPWeb rootWeb = site.RootWeb;
                    string webName = string.Empty;

                    // A subweb has a URL longer than the site URL. Its own navigation is used and
                    // webName takes its last URL segment, for example "rc" from ".../sites/x/rc",
                    // while at the site root webName stays empty.
                    if (siteUrl != webUrl)
                    {
                        rootWeb = web;
                        webName = webUrl.Substring(webUrl.LastIndexOf("/") + 1);
                    }

                    rootWeb.AllowUnsafeUpdates = true;
                    SPNavigation nav = rootWeb.Navigation;
                    SPNavigationNodeCollection snnColl = nav.QuickLaunch;

                    //get current report categories.
                    string currentReport = string.Empty;
                    int usageAndInfCounter = 0;

                    // Each child link under every heading adds "Img" plus its file name without
                    // extension to currentReport. For example,
                    // ".../SitePages/Infrastructure/Networking.aspx" adds "ImgNetworking". Each
                    // child URL therefore needs a dot after its last slash, or Substring gets a
                    // negative length and throws.
                    foreach (SPNavigationNode sn in snnColl)
                    {
                        foreach (SPNavigationNode sn1 in sn.Children)
                        {
                            // The PageTraffic page gets an extra "e" so that the token becomes
                            // "ImgPageTraffice", which is the id used in reportArray,
                            // convertUrlForNavigation and createSPNavigationNode.
                            if (sn1.Url.IndexOf("PageTraffic") > -1)
                            {
                                currentReport += "Img" + sn1.Url.Substring(sn1.Url.LastIndexOf("/") + 1, sn1.Url.LastIndexOf(".") - sn1.Url.LastIndexOf("/") - 1) + "e";
                            }
                            else
                            {
                                currentReport += "Img" + sn1.Url.Substring(sn1.Url.LastIndexOf("/") + 1, sn1.Url.LastIndexOf(".") - sn1.Url.LastIndexOf("/") - 1);
                            }
                            
                            // Counts every child under the two localized section headings.
                            // Duplicates are counted too, since no distinct check is made.
                            if (sn.Title == resourceMgr.GetString("com_all_usageanalytics") || sn.Title == resourceMgr.GetString("com_all_infrastructure"))
                            {
                                usageAndInfCounter++;
                            }
                        }
                    }

                    // Each row pairs a checkbox id, which doubles as the report id posted back and
                    // mapped to a URL by convertUrlForNavigation, with its localized label. The
                    // row count of 15 is the number the select-all test below compares against.
                    string[,] reportArray = new string[15, 2] {
                                                                {
                                                                     "ImgNetworking", resourceMgr.GetString("pagetitle_networking")},
                                                                {
                                                                     "ImgCPUMemoryUsage", resourceMgr.GetString("pagetitle_cpumemoryusage")},
                                                                {
                                                                    "ImgSharePointService", resourceMgr.GetString("pagetitle_sharepointservice")},
                                                                {
                                                                    "ImgStorageTrends", resourceMgr.GetString("pagetitle_storagetrends")},
                                                                {
                                                                    "ImgSharePointIndexStatus", resourceMgr.GetString("pagetitle_sharepointindexstatus")},
                                                                {
                                                                    "ImgUserStorageSize", resourceMgr.GetString("pagetitle_userstoragesize")},
                                                                {
                                                                    "ImgMostActiveUsers", resourceMgr.GetString("pagetitle_mostactiveusers")},
                                                                {
                                                                    "ImgPageTraffice", resourceMgr.GetString("pagetitle_pagetraffic")},
                                                                {
                                                                    "ImgSiteActivityAndUsage", resourceMgr.GetString("pagetitle_siteactivityandusage")},
                                                                {
                                                                    "ImgSiteUsage", resourceMgr.GetString("pagetitle_siteusage")},
                                                                {
                                                                    "ImgSearchUsage", resourceMgr.GetString("pagetitle_searchusage")},
                                                                {
                                                                    "ImgSharePointTopology", resourceMgr.GetString("pagetitle_sharepointtopologye")},
                                                                {
                                                                    "ImgLastAccessedTime", resourceMgr.GetString("pagetitle_lastaccessedtime")},
                                                                {
                                                                    "ImgCheckOutDocuments", resourceMgr.GetString("pagetitle_checkoutdocuments")},
                                                                {
                                                                    "ImgBLOBCalculator", resourceMgr.GetString("pagetitle_blobcalculator")}
                                                              };

                    // Passes the language, the subweb name and two localized titles to the client
                    // function afterInitHtml. The values are concatenated straight into the script
                    // text.
                    writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "';" +
                        "afterInitHtml('" + webName + "', '" + resourceMgr.GetString("pagetitle_reportfilter") + "', '" + resourceMgr.GetString("ReportFilterSiteSettingsString") + "');</script>");
                    writer.Write("<div vAlign=\"top\">");
                    // The web part's UniqueID is given to the client on window load, so the script
                    // can address this instance.
                    writer.Write("<script>window.onload=function(){InitReportFilterLanguageResource('" + UniqueID + "');}</script>");
                    writer.Write(" <table width=\"100%\" height=\"100%\" class=\"rf-main\" border=\"0\" cellSpacing=\"0\" cellPadding=\"0\">");
                    writer.Write("     <tbody>");
                    writer.Write("     <tr><td width=\"100%\" style=\"padding-bottom:12px\">" + resourceMgr.GetString("ReportFilterMessage1String") + "</td></tr>");
                    writer.Write("     <tr><td>");
                    writer.Write("         <table cellSpacing=\"0\" cellPadding=\"0\" width=\"100%\" style=\"border-bottom:2px solid #DEDBDE;border-top:1px solid #DEDBDE;\">");
                    writer.Write("             <tr><td width=\"55%\" vAlign=\"top\" style=\"padding-top:8px;padding-bottom:8px\">");
                    writer.Write("                     <table border=0 cellSpacing=0 cellPadding=1 vAlign=\"top\"><tbody>");
                    writer.Write("                         <tr><td height=22 vAlign=top><h3>" + resourceMgr.GetString("ReportFilterReportTypeString") + "</h3></td></tr>");
                    writer.Write("                         <tr><td>" + resourceMgr.GetString("ReportFilterMessage2String") + "</td></tr>");
                    writer.Write("                     </tbody></table>");
                    writer.Write("                 </td><td width=\"45%\" style=\"background:#F0F3FF;padding-top:8px;padding-bottom:8px;padding-left:8px\">");
                    writer.Write("                     <table border=0 cellSpacing=0 cellPadding=1><tbody>");
                    writer.Write("                         <tr><td height=22 vAlign=top><h3>" + resourceMgr.GetString("ReportFilterReportTypeString") + "</h3></td></tr>");

                    // Select-all starts ticked only when the two section headings hold exactly 15
                    // children in all, the same as the number of rows in reportArray.
                    if (usageAndInfCounter == 15)
                    {
                        writer.Write("                         <tr><td style=\"padding-left:20px\"><input id=\"selectAll\"" +
                            "type=\"checkbox\" onclick=\"selectAllAction(this)\" checked/><label for=\"selectAll\">" + resourceMgr.GetString("com_all_selectall") +
                            "</label></td></tr>");
                    }
                    else
                    {
                        writer.Write("                         <tr><td style=\"padding-left:20px\"><input id=\"selectAll\"" +
                            "type=\"checkbox\" onclick=\"selectAllAction(this)\" /><label for=\"selectAll\">" + resourceMgr.GetString("com_all_selectall") +
                            "</label></td></tr>");
                    }

                    for (int i = 0; i < reportArray.GetLength(0); i++)
                    {
                        // A substring search over the concatenated tokens decides the tick. For
                        // example, currentReport "ImgNetworkingImgSiteUsage" ticks ImgNetworking
                        // and ImgSiteUsage and leaves the other rows clear.
                        if (currentReport.IndexOf(reportArray[i, 0]) > -1)
                        {
                            writer.Write("                         <tr><td style=\"padding-left:40px\"><input id=\"" + reportArray[i, 0] + "\"" +
                            "type=\"checkbox\" name=\"reportFilterCheckBox\" onclick=\"singleCheckAction()\" checked/><label for=\"" + reportArray[i, 0] + "\">" + reportArray[i, 1] +
                            "</label></td></tr>");
                        }
                        else
                        {
                            writer.Write("                         <tr><td style=\"padding-left:40px\"><input id=\"" + reportArray[i, 0] + "\"" +
                            "type=\"checkbox\" name=\"reportFilterCheckBox\" onclick=\"singleCheckAction()\" /><label for=\"" + reportArray[i, 0] + "\">" + reportArray[i, 1] +
                            "</label></td></tr>");
                        }
                    }

                    writer.Write("                     </tbody></table>");
                    writer.Write("             </td></tr>");
                    writer.Write("         </table>");
                    writer.Write("     </td></tr>");
                    writer.Write("     <tr><td style=\"padding-top:10px;text-align:right\"><span style=\"padding-right:10px\">" +
                        "<input style=\"height:22px;width:80px\" type=\"button\" value=\"" + resourceMgr.GetString("com_all_ok") +
                        "\" onclick=\"submitReportFilter()\"></span>" +
                        "<span><input style=\"height:22px;width:80px\" type=\"button\" value=\"" + resourceMgr.GetString("com_all_cancel") +
                        "\" onclick=\"cancelAction()\"></span></td></tr>");
                    writer.Write("     </tbody>");
                    writer.Write(" </table>");
                    writer.Write("</div>");
                    // The base rendering runs after the hand-written HTML, so any child controls
                    // appear below the table.
                    base.Render(writer);
                }
            }
        }

        /// <summary>
        /// Adds the client scripts and stylesheet to the page head. The checkbox handlers and
        /// submitReportFilter written by Render live in those files.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            LiteralControl includeLinks = new LiteralControl(
                            WebPartUtility.LinkJavaScript("Client/scripts/RC/ReportFilterClientCore.js") +
                            WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                            WebPartUtility.LinkJavaScript("ReportCenterLanguageResource.js") + 
                            WebPartUtility.LinkCss("ReportCenterMain.css")
                         );
            // This needs a page with a server-side head; Page.Header is used without a null check.
            Page.Header.Controls.Add(includeLinks);
        }

        /// <summary>
        /// Handles the two kinds of postback the client can send: a filter update and an export
        /// request. The two checks are independent, so both can run on one request.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // All three conditions must hold: a non-empty message, a valid form digest for the
            // current web, and ManageWeb permission. The result of HandleRequest is discarded
            // here, so only its side effects on pages and navigation matter.
            if (!String.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]) &&
                SPContext.Current.Web.ValidateFormDigest() &&
                SPContext.Current.Web.DoesUserHavePermissions(SPBasePermissions.ManageWeb))
            {
                HandleRequest(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }

            #region Exporting report data to Excel.
            // Any non-empty export type triggers the export. It always uses the networking report
            // constant, whatever the export type is.
            if (!String.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_NETWORKING);
            }
            #endregion
        }

        /// <summary>
        /// to handle ajax requests
        /// </summary>
        /// <param name="arg"></param>
        /// <returns>return data about the <param name="arg"></returns>
        public object HandleRequest(string arg)
        {
            // The argument is an XML message, and its "type" attribute selects the action.
            // "loadLanguageResources" and unknown types both return null.
            AveMessageNode node = AveMessageNode.FromXmlString(arg);
            switch (node.Attributes["type"])
            {
                case "loadLanguageResources":
                    return null;
                case "ReportFilterAction":
                    // The "messages" attribute carries the pipe-separated list of flag-plus-id
                    // entries that ReportFilterAction parses.
                    return ReportFilterAction(node.Attributes["messages"]);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Convert report name to report URL.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>return report URL.</returns>
        private string convertUrlForNavigation(string id)
        {
            // Maps a report id to a page under the current web's server-relative URL by dropping
            // the three-letter "Img" prefix. For example, with "/sites/rc", "ImgNetworking"
            // becomes "/sites/rc/SitePages/Infrastructure/Networking.aspx".
            SPWeb web = SPContext.Current.Web;
            {
                string currentSiteUrl = web.ServerRelativeUrl.ToString();

                // These nine ids live in the Infrastructure folder. All other ids go to
                // UsageAnalytics.
                if (id == "ImgNetworking" || id == "ImgCPUMemoryUsage" || id == "ImgSharePointService" || id == "ImgStorageTrends" || id == "ImgSharePointIndexStatus" || id == "ImgSharePointTopology" || 
                    id == "ImgLastAccessedTime" || id == "ImgCheckOutDocuments" || id == "ImgBLOBCalculator")
                {
                    return currentSiteUrl + "/SitePages/Infrastructure/" + id.Substring(3) + ".aspx";
                }
                else if (id == "ImgPageTraffice")
                {
                    // "ImgPageTraffice" cannot use Substring(3), since that would give
                    // "PageTraffice.aspx". The real page name is written out instead.
                    return currentSiteUrl + "/SitePages/UsageAnalytics/PageTraffic.aspx";
                }
                else
                {
                    return currentSiteUrl + "/SitePages/UsageAnalytics/" + id.Substring(3) + ".aspx";
                }
            }
        }

        /// <summary>
        /// This function is used to dynamicly change the quickly launch links.
        /// </summary>
        /// <param name="checkInfo"></param>
        /// <returns>The default.aspx page's real server relative URL.</returns>
        private ReportFilterResponse ReportFilterAction(string checkInfo)
        {
            // Applies a list of enable/disable choices to the page markup and to quick-launch
            // navigation, then saves the pages. It returns the current web's server-relative URL.
            string currentSiteUrl = string.Empty;
            string siteUrl;
            string webUrl;
            SPWeb rootWeb;
            SPFile defaultPage;
            SPFile infPage;
            SPFile usageAnaPage;
            byte[] defaultPageBytes;
            byte[] infPageBytes;
            byte[] usageAnaPageBytes;
            string defaultPageContent;
            string infPageContent;
            string usageAnaPageContent;

            SPSite site = SPContext.Current.Site;
            {
                SPWeb web = SPContext.Current.Web;
                {
                    siteUrl = site.Url;
                    webUrl = web.Url;
                    rootWeb = site.RootWeb;
                    // The target web is chosen the same way as in Render: the root web at the site
                    // root, otherwise the current subweb.
                    if (siteUrl != webUrl)
                    {
                        rootWeb = web;
                    }

                    rootWeb.AllowUnsafeUpdates = true;
                    // The three pages are read once as UTF-8 text, edited in memory across all
                    // entries, and written back together after the loop, so each file is saved
                    // only once however many entries there are.
                    defaultPage = rootWeb.GetFile("default.aspx");
                    infPage = rootWeb.GetFile("SitePages/Infrastructure/Infrastructure.aspx");
                    usageAnaPage = rootWeb.GetFile("SitePages/UsageAnalytics/UsageAnalytics.aspx");
                    defaultPageBytes = defaultPage.OpenBinary();
                    infPageBytes = infPage.OpenBinary();
                    usageAnaPageBytes = usageAnaPage.OpenBinary();
                    defaultPageContent = Encoding.UTF8.GetString(defaultPageBytes);
                    infPageContent = Encoding.UTF8.GetString(infPageBytes);
                    usageAnaPageContent = Encoding.UTF8.GetString(usageAnaPageBytes);

                    SPNavigation nav = rootWeb.Navigation;
                    SPNavigationNodeCollection snnColl = nav.QuickLaunch;

                    // The input looks like "1ImgNetworking|0ImgSiteUsage". Each segment must start
                    // with one digit followed by a report id. An empty segment or a non-digit
                    // first character makes Substring or Int32.Parse throw before anything is
                    // saved.
                    string[] rpFilterInfo = checkInfo.Split('|');

                    foreach (string s in rpFilterInfo)
                    {
                        // Any digit above zero means enable, and zero means disable.
                        if (Int32.Parse(s.Substring(0, 1)) > 0)
                        {
                            //enable quickly launch link function.
                            string source = "id=\"" + s.Substring(1) + "\" style=\"border:none;display:none\"";
                            // Only markup written exactly as id="<reportId>"
                            // style="border:none;display:none" matches. Replace changes every
                            // occurrence, and the section pages are touched only when default.aspx
                            // also contains the match.
                            if (defaultPageContent.IndexOf(source) > -1)
                            {
                                string target = "id=\"" + s.Substring(1) + "\" style=\"border:none;display:block\"";
                                defaultPageContent = defaultPageContent.Replace(source, target);
                                // The element is shown in the Infrastructure page when it holds
                                // the same markup. Otherwise the same replacement is applied to
                                // the UsageAnalytics page.
                                if (infPageContent.IndexOf(source) > -1)
                                {
                                    infPageContent = infPageContent.Replace(source, target);
                                }
                                else
                                {
                                    usageAnaPageContent = usageAnaPageContent.Replace(source, target);
                                }

                            }

                            // A null node means the report is not yet linked. That is the only
                            // case in which a new child link is created below.
                            SPNavigationNode node = nav.GetNodeByUrl(convertUrlForNavigation(s.Substring(1)));
                            foreach (SPNavigationNode sn in snnColl)
                            {
                                // Headings are matched by localized title. The new link goes under
                                // the heading whose folder matches the report's URL, and the break
                                // stops the scan once it is added.
                                if (sn.Title == resourceMgr.GetString("com_all_usageanalytics"))
                                {
                                    if (convertUrlForNavigation(s.Substring(1)).IndexOf("SitePages/UsageAnalytics") > -1 && node == null)
                                    {
                                        SPNavigationNode sn1 = createSPNavigationNode(s);
                                        sn.Children.AddAsLast(sn1);
                                        break;
                                    }
                                }
                                else if (sn.Title == resourceMgr.GetString("com_all_infrastructure"))
                                {
                                    if (convertUrlForNavigation(s.Substring(1)).IndexOf("SitePages/Infrastructure") > -1 && node == null)
                                    {
                                        SPNavigationNode sn1 = createSPNavigationNode(s);
                                        sn.Children.AddAsLast(sn1);
                                        break;
                                    }
                                }

                                // This runs for each heading visited before a match, and for all
                                // headings when nothing is added.
                                sn.Update();
                                rootWeb.Update();
                            }
                        }
                        else
                        {
                            //disable quickly launch link function.
                            string source = "id=\"" + s.Substring(1) + "\" style=\"border:none;display:block\"";
                            // This mirrors the enable branch with block and none swapped, hiding
                            // the element again.
                            if (defaultPageContent.IndexOf(source) > -1)
                            {
                                string target = "id=\"" + s.Substring(1) + "\" style=\"border:none;display:none\"";
                                defaultPageContent = defaultPageContent.Replace(source, target);
                                if (infPageContent.IndexOf(source) > -1)
                                {
                                    infPageContent = infPageContent.Replace(source, target);
                                }
                                else
                                {
                                    usageAnaPageContent = usageAnaPageContent.Replace(source, target);
                                }
                            }

                            // An existing quick-launch link for the report is deleted. When none
                            // exists, nothing changes in navigation.
                            SPNavigationNode node = nav.GetNodeByUrl(convertUrlForNavigation(s.Substring(1)));
                            if (node != null)
                            {
                                node.Delete();
                                rootWeb.Update();
                            }
                        }
                    }

                    // All three pages are saved even if no replacement occurred. Unsafe updates
                    // are then switched off again on the web.
                    defaultPage.SaveBinary(Encoding.UTF8.GetBytes(defaultPageContent));
                    infPage.SaveBinary(Encoding.UTF8.GetBytes(infPageContent));
                    usageAnaPage.SaveBinary(Encoding.UTF8.GetBytes(usageAnaPageContent));
                    rootWeb.Update();
                    rootWeb.AllowUnsafeUpdates = false;
                    rootWeb.Update();

                    // ActionType "SiteUrl" tells the client that SiteUrl is the populated field.
                    ReportFilterResponse responseMessage = new ReportFilterResponse();                        
                    currentSiteUrl = web.ServerRelativeUrl.ToString();
                    responseMessage.ActionType = "SiteUrl";
                    responseMessage.SiteUrl = currentSiteUrl;

                    return responseMessage;
                }
            }
        }

        /// <summary>
        /// Builds a quick-launch node with the localized title and URL for the report id in info
        /// after its one-character flag. An id not in the list returns null.
        /// </summary>
        private SPNavigationNode createSPNavigationNode(string info)
        {
            SPNavigationNode sn = null;

            switch (info.Substring(1))
            {
                case "ImgNetworking":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_networking"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgCPUMemoryUsage":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_cpumemoryusage"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgSharePointService":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_sharepointservice"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgStorageTrends":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_storagetrends"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgSharePointIndexStatus":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_sharepointindexstatus"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgSharePointTopology":
                    // The resource key ends in "e", as in reportArray, so label and link title
                    // come from the same string.
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_sharepointtopologye"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgLastAccessedTime":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_lastaccessedtime"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgCheckOutDocuments":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_checkoutdocuments"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgBLOBCalculator":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_blobcalculator"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgUserStorageSize":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_userstoragesize"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgMostActiveUsers":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_mostactiveusers"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgPageTraffice":
                    // The id keeps the trailing "e", and convertUrlForNavigation maps it to
                    // PageTraffic.aspx.
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_pagetraffic"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgSiteActivityAndUsage":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_siteactivityandusage"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgSiteUsage":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_siteusage"), convertUrlForNavigation(info.Substring(1)));
                    break;
                case "ImgSearchUsage":
                    sn = new SPNavigationNode(resourceMgr.GetString("pagetitle_searchusage"), convertUrlForNavigation(info.Substring(1)));
                    break;
            }

            // null is returned for unknown ids. ReportFilterAction passes the result straight to
            // AddAsLast.
            return sn;
        }

        /// <summary>
        /// Refreshes the shared static ReportCenterMessage.mServerInfo, then returns it in a
        /// response tagged "LanguageResourceInfo".
        /// </summary>
        private ReportFilterResponse GetLanguageResources()
        {
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            return new ReportFilterResponse() { ActionType = "LanguageResourceInfo", NorreZoReportServer = ReportCenterMessage.mServerInfo};
        }
    }

    /// <summary>
    /// Response object whose ActionType string tells which of its public fields were filled in:
    /// SiteUrl for "SiteUrl", NorreZoReportServer for "LanguageResourceInfo".
    /// </summary>
    public class ReportFilterResponse
    {
        #region Field
        /// <summary>
        /// The values set in this file are "SiteUrl" and "LanguageResourceInfo".
        /// </summary>
        public string ActionType;
        public string SiteUrl;
        public Dictionary<string, string> Resources;
        public ServerInfo NorreZoReportServer;
        public Resource ReportFilterResource;
        #endregion

        #region Functions
        public ReportFilterResponse()
        {
        }
        #endregion
    }
}
