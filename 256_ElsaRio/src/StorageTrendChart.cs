/*
 * Renders a storage-trend report web part and answers its client callbacks by relaying them, as
 * XML messages, to a remote report service. OnInit registers the page scripts, a per-instance
 * session GUID and a resource manager picked by language, and RenderContents writes the chart
 * containers and the script that starts the client side. GetCallBackMessage parses an incoming XML
 * request and dispatches on its requestType attribute. Each handler builds a tree of
 * AveMessageNode objects, sends its string form through ReportCenterMessage.GetResponseMessage and
 * turns the reply into an S_TResponse. The server info that profile loading stores in
 * ReportCenterMessage.mServerInfo decides which variant later requests build, so those requests
 * depend on a profile-loading request having run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;

using System.Web.UI.WebControls;
using JalnoRia;
using System.Web.UI.WebControls.WebParts;
using System.Security.Principal;
using System.Resources;
using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Keeps three instance fields, all set in OnInit. Report data is carried in the S_TResponse
    /// that each callback builds, while the web part mode and site URL pass between handlers
    /// through ReportCenterMessage.
    /// </summary>
    public class StorageTrendChart : GaldaLorWebPartBase
    {
        /// <summary>
        /// A GUID string made in OnInit and written into the page as the client variable sessionID
        /// by RenderContents. The handlers below never read this field. They send
        /// request.Attributes["sessionID"], the value the client posts back.
        /// </summary>
        private string sessionID;
        /// <summary>
        /// Picked once in OnInit by GetResourceManager. RenderContents and GetAllResources read
        /// localized strings from it, so both need OnInit to have run first.
        /// </summary>
        private System.Resources.ResourceManager resourceMgr;
        /// <summary>
        /// Holds the concatenated script-tag markup built in OnInit, so it can be added to the page
        /// header as a single control.
        /// </summary>
        private LiteralControl mJsAndCSSFiles;

        /// <summary>
        /// Does the local setup before base.OnInit. It hooks Page_Load, makes the session GUID,
        /// picks the resource manager and adds the script tags to the page header.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Subscribes to the page's Load event rather than overriding this control's load.
            // Callback and export form posts are handled when the hosting page loads.
            this.Page.Load += new System.EventHandler(this.Page_Load);
            // A new GUID on every initialization, so each page request gets a different value, in
            // the 36-character hyphenated form Guid.ToString produces by default.
            this.sessionID = System.Guid.NewGuid().ToString();
            this.resourceMgr = GetResourceManager();
            // Joins the markup from each WebPartUtility.LinkJavaScript call into one
            // LiteralControl. The order of the calls is the order of the tags in the header, which
            // decides load order if a later script uses functions defined by an earlier one.
            this.mJsAndCSSFiles = new LiteralControl
                (
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/S_T_ClientCore_C.js") +
                 WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                 WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                 WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                  WebPartUtility.LinkJavaScript("infrastructure/infrastructurereports/StorageTrends.js") +
                  WebPartUtility.LinkJavaScript("Widget/CPUMemoryPopUpDetailBar.js") +
                WebPartUtility.LinkJavaScript("Widget/ReportCenterPage.js"));
            // Page.Header is null unless the page's head element is a server control, and in that
            // case this line throws a NullReferenceException.
            this.Page.Header.Controls.Add(this.mJsAndCSSFiles);
            base.OnInit(e);
        }

        /// <summary>
        /// Checks two independent form fields. If a single post carries both, both actions run, the
        /// database update before the export.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // IsNullOrEmpty skips both a missing field and an empty one, so only a post with a
            // non-empty value reaches the dispatcher.
            if (!string.IsNullOrEmpty(this.Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                // The posted value is an XML message in the format GetCallBackMessage parses. Its
                // return value is discarded here, so on this path only handlers with side effects,
                // such as S_T_UpdateDatabase, have any effect.
                GetCallBackMessage(this.Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            if (!string.IsNullOrEmpty(this.Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // Passes this page's Response, the posted export type and the fixed storage-trends
                // report constant to WebPartUtility.ExportToDataSheet, so the export is produced
                // on the current response.
                WebPartUtility.ExportToDataSheet(this.Page.Response,this.Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_STORAGE_TRENDS);
            }
        }

        /// <summary>
        /// Maps WebPartUtility.SPLanguage to a compiled resource set. Only the value 1041 selects
        /// Resource_jp, and every other value, zero included, falls through to Resource_en_us.
        /// </summary>
        private ResourceManager GetResourceManager()
        {
            uint Language = WebPartUtility.SPLanguage;
            switch (Language)
            {
                case 1041:
                    return new ResourceManager(typeof(Resource_jp));
            }
            return new ResourceManager(typeof(Resource_en_us));
        }

        /// <summary>
        /// Render this Web Part to the output stream.
        /// </summary>
        /// <param name="writer">The HtmlTextWriter to write out to.</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Writes the base content first, so everything below follows whatever the base class
            // renders.
            base.RenderContents(writer);
            // Exposes two page-level script variables as string literals: languageNumber from
            // WebPartUtility.Language and sessionID holding this instance's GUID from OnInit.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "';var sessionID = '" + sessionID + "'</script>");
            writer.Write("<table><tr><td>");
            // Fixed-size 570 by 405 pixel container floated left. It matches the iframe size
            // below, so the line chart fills it exactly.
            writer.Write("<div id='s_t_line_chart_main' style=\"float:left;width:570px;margin-left:20px;margin-top:5px;height:405px;\">");
            // The line chart lives in a separate layouts page loaded into an iframe named
            // StorageTrendsLineChart, so it has its own document apart from the pie and detail
            // markup below.
            writer.Write(" <iframe id=\"stLineChart\" name=\"StorageTrendsLineChart\" src=\"/_layouts/RalmeNo/ReportCenter/infrastructure/realtimemonitor/StorageTrends/StorageTrendsLineChart.aspx\" frameBorder=\"0\" width=\"570px\" height=\"405px\" scrolling=\"no\"></iframe>");
            writer.Write("</div>");
            // Assigning window.onload replaces any handler set earlier on the page.
            // S_T_C_Main_Init receives this control's UniqueID once the window has finished
            // loading.
            writer.Write("<script language='javascript'>window.onload=function(){S_T_C_Main_Init(\"" + UniqueID + "\");}</script>");
            writer.Write("</td></tr><tr><td>");
            // Starts hidden through display:none. Its label text is the localized
            // s_t_sitecollection string, and the S_T_D_PieSel input next to it is left empty for
            // client script to fill.
            writer.Write(" <div id=\"S_T_D_PieSelDiv\" style=\"display:none;padding-left:15px;padding-top:5px;\">");
            writer.Write("\t<label class=\"siteLab\"><span id=\"S_T_SecondSelect\" >"+resourceMgr.GetString("s_t_sitecollection")+"</span>:</label>");
            writer.Write("\t<input id=\"S_T_D_PieSel\" />");
            writer.Write(" </div>");
            // The two pie containers are floated to opposite sides, so S_T_D_SitePie and
            // S_T_D_ContentPie sit side by side in one row.
            writer.Write(" <div  class=\"pieDiv\" id=\"S_T_D_PieDiv\">");
            writer.Write("  <div id=\"S_T_D_SitePie\" style=\"float:left;\"></div>");
            writer.Write("  <div id=\"S_T_D_ContentPie\" style=\"float:right;\"></div>");
            writer.Write(" </div>");
            // Second row of pies, size and count, using the same left and right float layout as
            // the row above.
            writer.Write(" <div  class=\"pieDiv\" id=\"S_T_D_TypeDiv\">");
            writer.Write("  <div id=\"S_T_D_SizePie\" style=\"float:left;\"></div>");
            writer.Write("  <div id=\"S_T_D_NumPie\" style=\"float:right;\"></div>");
            writer.Write(" </div>");
            // Empty container for the detail table. The bottom padding keeps space below it inside
            // the table cell.
            writer.Write(" <div id=\"S_T_SCDetail\" style=\"padding-bottom:20px\"></div>");
            writer.Write("</td></tr><table>");
        }
        #region Async CallBack
        /// <summary>
        /// Single entry point for client requests. It parses the XML and routes on requestType, and
        /// an unknown type gets a null response rather than an error.
        /// </summary>
        public S_TResponse GetCallBackMessage(string arg)
        {
            // FromXmlString turns the posted text into a node tree. Its requestType attribute
            // picks the handler, and the handler reads the rest of its parameters from the same
            // attributes.
            AveMessageNode request = AveMessageNode.FromXmlString(arg);
            switch (request.Attributes["requestType"])
            {
                // Profile loading also refreshes ReportCenterMessage.mServerInfo, whose
                // WebPartMode the later cases test.
                case "S_T_LoadProfiles":
                    {
                        return GetAllProfiles(request);
                    }
                case "S_T_LoadLineChartData":
                    {
                        // In ONLY_SITE_COLLECTION mode the line chart is built for the current
                        // site collection, whose URL is read from SharePoint. Every other mode
                        // uses the profile-based request in GetLineCharData.
                        if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
                        {
                            return GetCurrentLineCharData(request);
                        }
                        else
                        {
                            return GetLineCharData(request);
                        }
                    }
                case "S_T_LoadFigAndPieChartData":
                    {
                        return GetFigAndPieChartData(request);
                    }
                case "S_T_LoadPieChartDetail":
                    {
                        return GetPieChartDetail(request);
                    }
                case "S_T_LoadFigChartDetail":
                    {
                        return GetFigChartDetail(request);
                    }
                // The update produces no data for the client, so this case always returns null,
                // whatever the remote call did.
                case "S_T_UpdateDatabase":
                    {
                        UpdateDatabase(request);
                        return null;
                    }
                // Any other requestType value leaves the switch and reaches the final null return.
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Sends an exportDataWP request with the posted time range, mode, profile, level and site
        /// collection URLs. It waits for no data and always returns null.
        /// </summary>
        private S_TResponse UpdateDatabase(AveMessageNode request)
        {
            try {

                // The attribute holds the URLs as one comma-separated string.
                string urls = request.Attributes["siteCollectionUrls"];
                // Split has no trimming and no removal of empty entries. For example "x,y" gives
                // two entries, "x, y" keeps a leading space on " y", and an empty string gives one
                // empty entry.
                string[] urlparams=urls.Split(','); 
                // The DTO named urls is typed as java.util.List, so the service receives the split
                // URLs as a list with one string element per entry.
                AveMessageNode urlsNode =
                 new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).AddAttribute(RequestConst.NAME, "urls").AddAttribute(RequestConst.TYPE, "java.util.List");
                // Adds one string DTO per split entry in their original order. For "x,y" the list
                // node gets two children, with values "x" and "y".
                for (int i = 0; i < urlparams.Length; i++)
                {
                    urlsNode.AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).AddAttribute(RequestConst.TYPE, RequestConst.STRING).AddAttribute(RequestConst.VALUE, urlparams[i]));
                }

                // The argument DTO carries mode, startTime, endTime, interval, timeUnit,
                // webPartMode, profileId, level and the raw comma-joined string under
                // RequestConst.URL, followed by urlsNode. The service therefore gets the URLs both
                // joined and split.
                string message = new AveMessageNode(RequestConst.REQUEST).
						AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
							AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
							AddAttribute(RequestConst.METHOD_NAME, "exportDataWP").
							AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
							AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
								AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
									AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "mode").
										AddAttribute(RequestConst.VALUE, request.Attributes["mode"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "startTime").
										AddAttribute(RequestConst.VALUE, request.Attributes["startTime"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "endTime").
										AddAttribute(RequestConst.VALUE, request.Attributes["endTime"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "interval").
										AddAttribute(RequestConst.VALUE, request.Attributes["interval"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "timeUnit").
										AddAttribute(RequestConst.VALUE, request.Attributes["timeUnit"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "webPartMode").
										AddAttribute(RequestConst.VALUE, request.Attributes["webPartMode"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "profileId").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                        AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "level").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["level"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                        AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, RequestConst.URL).
                                        AddAttribute(RequestConst.VALUE,request.Attributes["siteCollectionUrls"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(urlsNode)
                                      ))).ToString();
                // The reply string is not read. The two extra boolean arguments are passed to
                // GetResponseMessage as they stand.
                ReportCenterMessage.GetResponseMessage(message,true,true);
            }
            catch (Exception ex)
            {
            }
            // Reached after both success and a caught exception, so the caller cannot tell the two
            // apart from the return value.
            return null;
        }

        /// <summary>
        /// Fetches line chart data for a chosen profile. The client's profileId, level, time range,
        /// interval and timeUnit go to getSiteCollectionStorageInfoWP, and it returns null on any
        /// exception.
        /// </summary>
        private S_TResponse GetLineCharData(AveMessageNode request)
        {
            try
            {
                // The parameter set here has profileId and level but no url or webPartMode. That
                // is the difference from GetCurrentLineCharData, which sends the same service
                // method the current site URL instead.
                string message = new AveMessageNode(RequestConst.REQUEST).
						AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
							AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
							AddAttribute(RequestConst.METHOD_NAME, "getSiteCollectionStorageInfoWP").
							AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
							AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
								AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
									AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "profileId").
										AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
									AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "level").
										AddAttribute(RequestConst.VALUE, request.Attributes["level"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "startTime").
										AddAttribute(RequestConst.VALUE, request.Attributes["startTime"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "endTime").
										AddAttribute(RequestConst.VALUE, request.Attributes["endTime"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "interval").
										AddAttribute(RequestConst.VALUE, request.Attributes["interval"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "timeUnit").
										AddAttribute(RequestConst.VALUE, request.Attributes["timeUnit"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT))
								       ))).ToString();
                // Sends the request and gets the reply back as an XML string.
                string responMessage = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                // Descends to the first child of the root's first child. A reply without that
                // nesting throws, and the catch turns that into null.
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                // Converts the reply node into the line chart response. ResourceData and the
                // server info are not filled on this path.
                S_TResponse response = WebPartMsgControler.GetResponseS_TLineChartData(responseNode);
                return response;
            }
            catch
            {
               // Any failure, whether in the call, the parsing or the conversion, becomes a null
               // response for the client.
               return null;
            }

        }

        /// <summary>
        /// Line chart request for the current site collection, used when the mode is
        /// ONLY_SITE_COLLECTION. It also fills the localized strings and server info and marks the
        /// result as AllProfiles, so it can stand in for the profile-loading response.
        /// </summary>
        private S_TResponse GetCurrentLineCharData(AveMessageNode request)
        {
            try
            {
                // The site URL is read inside RunWithElevatedPrivileges, so the lookup runs with
                // elevated rights rather than as the requesting user.
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    SPSite mSite = SPContext.Current.Site;
                    {
                        string siteUrl = mSite.Url;
                        // Stores the URL in ReportCenterMessage.SiteUrl, which the url DTO below
                        // reads back. GetSTProfiles writes the same member with the current web's
                        // URL.
                        ReportCenterMessage.SiteUrl = siteUrl;
                    }
                });
                // This parameter set has no profileId. Instead it sends webPartMode from
                // mServerInfo and the site URL, plus the posted time range, interval, timeUnit and
                // level.
                string message = new AveMessageNode(RequestConst.REQUEST).
						AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
							AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
							AddAttribute(RequestConst.METHOD_NAME, "getSiteCollectionStorageInfoWP").
							AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
							AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
								AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "startTime").
										AddAttribute(RequestConst.VALUE, request.Attributes["startTime"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "endTime").
										AddAttribute(RequestConst.VALUE, request.Attributes["endTime"]).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "interval").
										AddAttribute(RequestConst.VALUE, request.Attributes["interval"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "timeUnit").
										AddAttribute(RequestConst.VALUE, request.Attributes["timeUnit"]).
										AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
										AddAttribute(RequestConst.NAME, "webPartMode").
										AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.WebPartMode).
										AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "url").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.SiteUrl).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "level").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["level"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT))
								       ))).ToString();
                string responMessage = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                // Same reply nesting as in GetLineCharData: the first child of the root's first
                // child.
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                S_TResponse response = WebPartMsgControler.GetResponseS_TLineChartData(responseNode);
                // Attaches the localized string table, since this response can be the first one
                // the client receives when GetAllProfiles delegates here.
                GetAllResources(ref response);
                // Returns the current server info to the client along with the data.
                response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                // Tags the response as AllProfiles, the same tag the GetAllProfiles fallback uses,
                // even though it carries line chart data.
                response.DataType = "AllProfiles";
                return response;
            }
            catch
            {
                // Failures here return null, unlike the fallback in GetAllProfiles, which still
                // returns resources.
                return null;
            }

        }

        /// <summary>
        /// Replaces res.ResourceData with a new dictionary that maps client-side keys to localized
        /// strings from resourceMgr. Each call discards whatever table the response held before.
        /// Dictionary.Add throws on a repeated key, so every key added here must stay unique.
        /// </summary>
        private void GetAllResources(ref S_TResponse res)
        {
            res.ResourceData = new Dictionary<string, string>();
            // ResourceManager.GetString returns null for a resource name that is missing from the
            // set, so a missing name produces a null value under its key rather than an error.
            res.ResourceData.Add("nodawp", resourceMgr.GetString("com_all_no_dawp"));
            res.ResourceData.Add("nodata", resourceMgr.GetString("com_all_no_data"));
            res.ResourceData.Add("calStart", resourceMgr.GetString("com_all_cal_start"));
            res.ResourceData.Add("calEnd", resourceMgr.GetString("com_all_cal_end"));
            res.ResourceData.Add("items", resourceMgr.GetString("com_all_items"));
            res.ResourceData.Add("loading", resourceMgr.GetString("com_all_loading"));
            res.ResourceData.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            res.ResourceData.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            res.ResourceData.Add("ok", resourceMgr.GetString("com_all_ok"));
            res.ResourceData.Add("cancel", resourceMgr.GetString("com_all_cancel"));
            res.ResourceData.Add("from", resourceMgr.GetString("com_all_from"));
            res.ResourceData.Add("to", resourceMgr.GetString("com_all_to"));
            res.ResourceData.Add("type", resourceMgr.GetString("com_all_type"));
            res.ResourceData.Add("details", resourceMgr.GetString("com_all_details"));
            res.ResourceData.Add("detailof", resourceMgr.GetString("com_all_table_of"));
            res.ResourceData.Add("pages", resourceMgr.GetString("com_all_table_pages"));

            // Labels for the detail table columns, the chart titles and the allocation headings.
            // Both tItems and tItems1 exist, mapped to different resource names.
            res.ResourceData.Add("tSize", resourceMgr.GetString("s_t_table_size"));
            res.ResourceData.Add("tType", resourceMgr.GetString("s_t_table_type"));
            res.ResourceData.Add("tName", resourceMgr.GetString("s_t_table_name"));
            res.ResourceData.Add("tItems", resourceMgr.GetString("s_t_table_items"));
            res.ResourceData.Add("tItems1", resourceMgr.GetString("SearchUsageitemsString"));
            res.ResourceData.Add("tUrl", resourceMgr.GetString("s_t_table_url"));
            res.ResourceData.Add("Title", resourceMgr.GetString("s_t_Title"));
            res.ResourceData.Add("CreatedTime", resourceMgr.GetString("s_t_CreatedTime"));
            res.ResourceData.Add("ModifiedTime", resourceMgr.GetString("s_t_ModifiedTime"));
            res.ResourceData.Add("SiteCollectionCount", resourceMgr.GetString("s_t_SiteCollectionCount"));
            res.ResourceData.Add("siteCount", resourceMgr.GetString("s_t_siteCount"));
            res.ResourceData.Add("ContentDatabaseDailyIncrementPrediction", resourceMgr.GetString("s_t_ContentDatabaseDailyIncrementPrediction"));
            res.ResourceData.Add("ContentDatabaseSize", resourceMgr.GetString("s_t_ContentDatabaseSize"));
            res.ResourceData.Add("hTitle", resourceMgr.GetString("s_t_bar_h_title"));
            res.ResourceData.Add("vTitle", resourceMgr.GetString("s_t_bar_v_title"));
            res.ResourceData.Add("allocsites", resourceMgr.GetString("s_t_bar_top"));
            res.ResourceData.Add("allocontents", resourceMgr.GetString("s_t_pie_top"));
            res.ResourceData.Add("topTitle", resourceMgr.GetString("s_t_chart_title"));
            res.ResourceData.Add("typeTitle", resourceMgr.GetString("s_t_type_title"));
            res.ResourceData.Add("numTitle", resourceMgr.GetString("s_t_num_title"));

            // Version, size and summary labels, and the list, library and recycle bin category
            // names.
            res.ResourceData.Add("aveVer", resourceMgr.GetString("s_t_avever"));
            res.ResourceData.Add("maxVer", resourceMgr.GetString("s_t_maxver"));
            res.ResourceData.Add("total", resourceMgr.GetString("s_t_total"));
            res.ResourceData.Add("totalSize", resourceMgr.GetString("s_t_totalsize"));
            res.ResourceData.Add("aveSize", resourceMgr.GetString("s_t_avesize"));
            res.ResourceData.Add("summary", resourceMgr.GetString("s_t_summary"));
            res.ResourceData.Add("lists", resourceMgr.GetString("s_t_lists"));
            res.ResourceData.Add("libraries", resourceMgr.GetString("s_t_libraries"));
            res.ResourceData.Add("bin", resourceMgr.GetString("s_t_recyclebin"));

            // Month names keyed by their English names, for example "March" maps to the
            // com_all_march string.
            res.ResourceData.Add("January", resourceMgr.GetString("com_all_january"));
            res.ResourceData.Add("February", resourceMgr.GetString("com_all_february"));
            res.ResourceData.Add("March", resourceMgr.GetString("com_all_march"));
            res.ResourceData.Add("April", resourceMgr.GetString("com_all_april"));
            res.ResourceData.Add("May", resourceMgr.GetString("com_all_may"));
            res.ResourceData.Add("June", resourceMgr.GetString("com_all_june"));
            res.ResourceData.Add("July", resourceMgr.GetString("com_all_july"));
            res.ResourceData.Add("August", resourceMgr.GetString("com_all_august"));
            res.ResourceData.Add("September", resourceMgr.GetString("com_all_september"));
            res.ResourceData.Add("October", resourceMgr.GetString("com_all_october"));
            res.ResourceData.Add("November", resourceMgr.GetString("com_all_november"));
            res.ResourceData.Add("December", resourceMgr.GetString("com_all_december"));

            // Two-letter weekday keys starting from Sunday, Su through Sa.
            res.ResourceData.Add("Su", resourceMgr.GetString("com_all_su"));
            res.ResourceData.Add("Mo", resourceMgr.GetString("com_all_mo"));
            res.ResourceData.Add("Tu", resourceMgr.GetString("com_all_tu"));
            res.ResourceData.Add("We", resourceMgr.GetString("com_all_we"));
            res.ResourceData.Add("Th", resourceMgr.GetString("com_all_th"));
            res.ResourceData.Add("Fr", resourceMgr.GetString("com_all_fr"));
            res.ResourceData.Add("Sa", resourceMgr.GetString("com_all_sa"));

            // Time unit names, calendar navigation labels and time-range validation messages.
            res.ResourceData.Add("Hour", resourceMgr.GetString("p_t_a_hour"));
            res.ResourceData.Add("Minute", resourceMgr.GetString("com_title_minute"));
            res.ResourceData.Add("Second", resourceMgr.GetString("CommonSecondString"));
            res.ResourceData.Add("LastMonth", resourceMgr.GetString("com_title_lastMonth"));
            res.ResourceData.Add("NextMonth", resourceMgr.GetString("com_title_nextMonth"));
            res.ResourceData.Add("LastYear", resourceMgr.GetString("com_title_lastYear"));
            res.ResourceData.Add("NextYear", resourceMgr.GetString("com_title_nextYear"));
            res.ResourceData.Add("earlyThanCurrentTime", resourceMgr.GetString("CommonTheEndTimeShouldEarlyCurrentTime"));
            res.ResourceData.Add("laterThanEndTime", resourceMgr.GetString("CommonTheStartTimeShouldLaterEndTime"));
            res.ResourceData.Add("theSpecifiedTime", resourceMgr.GetString("CommonTheSpecifiedTime"));
            res.ResourceData.Add("sitesString", resourceMgr.GetString("CommonSitesString"));
            res.ResourceData.Add("CommonAxisAlert1String", resourceMgr.GetString("CommonAxisAlert1String"));
            res.ResourceData.Add("CommonAxisAlert2String", resourceMgr.GetString("CommonAxisAlert2String"));
            res.ResourceData.Add("showcalendar", resourceMgr.GetString("com_all_showcalendar"));
            res.ResourceData.Add("siteCollectionStr", resourceMgr.GetString("s_t_sitecollection"));
            res.ResourceData.Add("contentDBStr", resourceMgr.GetString("s_t_contentdb"));
            // This key is numeric while its value is the s_t_InvalidType message.
            res.ResourceData.Add("1210", resourceMgr.GetString("s_t_InvalidType"));
            
                    // List template type names, each keyed by the name itself and looked up
                    // through an s_t_ prefixed resource. For example "DocumentLibrary" maps to
                    // s_t_DocumentLibrary.
                    res.ResourceData.Add("GenericList", resourceMgr.GetString("s_t_GenericList"));
                    res.ResourceData.Add("DocumentLibrary", resourceMgr.GetString("s_t_DocumentLibrary"));
                    res.ResourceData.Add("Survey", resourceMgr.GetString("s_t_Survey"));
                    res.ResourceData.Add("Links", resourceMgr.GetString("s_t_Links"));
                    res.ResourceData.Add("Announcements", resourceMgr.GetString("s_t_Announcements"));
                    res.ResourceData.Add("Contacts", resourceMgr.GetString("s_t_Contacts"));
                    res.ResourceData.Add("Events", resourceMgr.GetString("s_t_Events"));
                    res.ResourceData.Add("Tasks", resourceMgr.GetString("s_t_Tasks"));
                    res.ResourceData.Add("DiscussionBoard", resourceMgr.GetString("s_t_DiscussionBoard"));
                    res.ResourceData.Add("PictureLibrary", resourceMgr.GetString("s_t_PictureLibrary"));
                    res.ResourceData.Add("DataSources", resourceMgr.GetString("s_t_DataSources"));
                    res.ResourceData.Add("WebTemplateCatalog", resourceMgr.GetString("s_t_WebTemplateCatalog"));
                    res.ResourceData.Add("UserInformation", resourceMgr.GetString("s_t_UserInformation"));
                    res.ResourceData.Add("WebPartCatalog", resourceMgr.GetString("s_t_WebPartCatalog"));
                    res.ResourceData.Add("ListTemplateCatalog", resourceMgr.GetString("s_t_ListTemplateCatalog"));
                    res.ResourceData.Add("XMLForm", resourceMgr.GetString("s_t_XMLForm"));
                    res.ResourceData.Add("MasterPageCatalog", resourceMgr.GetString("s_t_MasterPageCatalog"));
                    res.ResourceData.Add("NoCodeWorkflows", resourceMgr.GetString("s_t_NoCodeWorkflows"));
                    res.ResourceData.Add("WorkflowProcess", resourceMgr.GetString("s_t_WorkflowProcess"));
                    res.ResourceData.Add("WebPageLibrary", resourceMgr.GetString("s_t_WebPageLibrary"));
                    res.ResourceData.Add("CustomGrid", resourceMgr.GetString("s_t_CustomGrid"));
                    res.ResourceData.Add("DataConnectionLibrary", resourceMgr.GetString("s_t_DataConnectionLibrary"));
                    res.ResourceData.Add("WorkflowHistory", resourceMgr.GetString("s_t_WorkflowHistory"));
                    res.ResourceData.Add("GanttTasks", resourceMgr.GetString("s_t_GanttTasks"));
                    res.ResourceData.Add("Meetings", resourceMgr.GetString("s_t_Meetings"));
                    res.ResourceData.Add("Agenda", resourceMgr.GetString("s_t_Agenda"));
                    res.ResourceData.Add("MeetingUser", resourceMgr.GetString("s_t_MeetingUser"));
                    res.ResourceData.Add("Decision", resourceMgr.GetString("s_t_Decision"));
                    res.ResourceData.Add("MeetingObjective", resourceMgr.GetString("s_t_MeetingObjective"));
                    res.ResourceData.Add("TextBox", resourceMgr.GetString("s_t_TextBox"));
                    res.ResourceData.Add("ThingsToBring", resourceMgr.GetString("s_t_ThingsToBring"));
                    res.ResourceData.Add("HomePageLibrary", resourceMgr.GetString("s_t_HomePageLibrary"));
                    res.ResourceData.Add("Posts", resourceMgr.GetString("s_t_Posts"));
                    res.ResourceData.Add("Comments", resourceMgr.GetString("s_t_Comments"));
                    res.ResourceData.Add("Categories", resourceMgr.GetString("s_t_Categories"));
                    res.ResourceData.Add("IssueTracking", resourceMgr.GetString("s_t_IssueTracking"));
                    res.ResourceData.Add("AdminTasks", resourceMgr.GetString("s_t_AdminTasks"));
                    res.ResourceData.Add("ConvertedForms", resourceMgr.GetString("s_t_ConvertedForms"));
                    res.ResourceData.Add("ContentLibrary", resourceMgr.GetString("s_t_ContentLibrary"));
                    res.ResourceData.Add("MediaLibrary", resourceMgr.GetString("s_t_MediaLibrary"));


                    // The four allocation headings keep their resource name as their key.
                    res.ResourceData.Add("s_t_AllocationofSiteCollections", resourceMgr.GetString("s_t_AllocationofSiteCollections"));
                    res.ResourceData.Add("s_t_AllocationofContentDatabaseFiles", resourceMgr.GetString("s_t_AllocationofContentDatabaseFiles"));
                    res.ResourceData.Add("s_t_AllocationbySiteCount", resourceMgr.GetString("s_t_AllocationbySiteCount"));
                    res.ResourceData.Add("s_t_AllocationbySiteOccupancy", resourceMgr.GetString("s_t_AllocationbySiteOccupancy"));


        }

        /// <summary>
        /// Loads the profile list and refreshes the shared server info. Depending on WebPartMode it
        /// delegates to the site collection line chart or to security-trimmed profiles, and
        /// otherwise asks the scope profile service.
        /// </summary>
        private S_TResponse GetAllProfiles(AveMessageNode request)
        {
            // Runs before the try, so a failure fetching the server info propagates to the caller
            // instead of producing the fallback response. Every later handler reads the
            // mServerInfo stored here.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            // For ONLY_SITE_COLLECTION there is no profile list. The current site collection's
            // line chart data, with resources attached, is returned in its place.
            if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
            {
                return GetCurrentLineCharData(request);
            }
            else if (ReportCenterMessage.mServerInfo.WebPartMode == "Security_Trimming")
            {
                // Security_Trimming builds its profile request from the user's groups, so it takes
                // a separate path.
                return GetSTProfiles(request);
            }
            try
            {
                // The single argument is the posted rcType sent as an int, with no DTO wrapper.
                string message = new AveMessageNode(RequestConst.REQUEST).
						AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
							AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.ReportCenterWPScopeServiceImpl").
							AddAttribute(RequestConst.METHOD_NAME, "getAllScopeProfiles").
							AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
							AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
								AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, RequestConst.INT).
									AddAttribute(RequestConst.VALUE, request.Attributes["rcType"])
								       ))).ToString();
                string responMessage = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                // Converts the reply into the profile list response, and then adds the resources
                // and server info.
                S_TResponse response = WebPartMsgControler.GetResponseS_TProfiles(responseNode);
                GetAllResources(ref response);
                response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return response;
            }
            catch
            {
                // On failure the client still gets a response tagged AllProfiles with resources
                // and server info but no profiles, so it can show localized messages.
                S_TResponse response = new S_TResponse();
                response.DataType = "AllProfiles";
               
                GetAllResources(ref response);
                response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                return response;
            }

        }

        /// <summary>
        /// Builds a semicolon-joined group string for the security-trimmed profile service and
        /// sends it with the current web URL, the user's login name and rcType.
        /// </summary>
        private S_TResponse GetSTProfiles(AveMessageNode request)
        {

            // The user sent as user comes from ReportCenterMessage.GetSharePointUser, while the
            // admin test below uses the root web's CurrentUser, which is a separate lookup.
            SPUser ur = ReportCenterMessage.GetSharePointUser;
            string groups = string.Empty;

            // The group scan reads the site collection's root web, whatever web the request came
            // from.
            SPSite site = SPContext.Current.Site;
            SPWeb web = site.RootWeb;

            // A site collection administrator gets the groups of all administrators found in the
            // root web's groups, not only their own groups.
            if (web.CurrentUser.IsSiteAdmin)
            {
                // For each root web group, every member who is a site admin has all of their
                // groups appended with a ";" after each name. An admin who belongs to two scanned
                // groups has their groups appended twice, so names can repeat.
                foreach (SPGroup g in web.Groups)
                {
                    foreach (SPUser u in g.Users)
                    {
                        if (u.IsSiteAdmin)
                        {
                            foreach (SPGroup groupTmp in u.Groups)
                            {
                                groups += groupTmp.Name + ";";
                            }
                        }
                    }
                }
            }
            else
            {
                // For everyone else, only the user's own group names are appended, each followed
                // by ";". For example Owners and Members give "Owners;Members;".
                foreach (SPGroup ug in ur.Groups)
                {
                    groups += ug.Name + ";";
                }
            }
            // For the system account, the application pool user name is appended after the
            // existing ";"-terminated list, and the trailing separator is not trimmed. "A;B;"
            // becomes "A;B;" followed by the pool user, and an empty list becomes just the pool
            // user.
            if (ur.LoginName == "SHAREPOINT\\system")
            {
                groups += SPContext.Current.Web.Site.WebApplication.ApplicationPool.Username;
            }
            else if (groups != "" && groups.IndexOf(";") > -1)
            {
                // Removes the single trailing ";", so "Owners;Members;" becomes "Owners;Members".
                // An empty string skips this step.
                groups = groups.Substring(0, groups.Length - 1);
            }

            // This stores the current web's URL, not the site collection's, in
            // ReportCenterMessage.SiteUrl, which the url DTO below reads.
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                SPWeb mWeb = SPContext.Current.Web;
                {
                    string webUrl = mWeb.Url;
                    ReportCenterMessage.SiteUrl = webUrl;
                }
            });
            {
                try
                {
                    // The ProfileRequestDto carries url, user, group and the posted rcType as
                    // type.
                    string message = new AveMessageNode(RequestConst.REQUEST).
                            AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                                AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.securitytrimming.SecurityTrimmingProfileServiceImpl").
                                AddAttribute(RequestConst.METHOD_NAME, "getSTProfiles").
                                AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                                 AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                                    AddSubNode(new AveMessageNode(RequestConst.ARGUMENT)
                                     .AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.reportcenter.securitytrimming.ProfileRequestDto")
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).AddAttribute(RequestConst.NAME, RequestConst.URL).AddAttribute(RequestConst.VALUE, ReportCenterMessage.SiteUrl).AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).AddAttribute(RequestConst.NAME, RequestConst.USER).AddAttribute(RequestConst.VALUE, ur.LoginName).AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).AddAttribute(RequestConst.NAME, RequestConst.GROUP).AddAttribute(RequestConst.VALUE, groups).AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).AddAttribute(RequestConst.NAME, "type").AddAttribute(RequestConst.VALUE, request.Attributes["rcType"]).AddAttribute(RequestConst.TYPE, RequestConst.INT))

                                    ))).ToString();
                    string responMessage = ReportCenterMessage.GetResponseMessage(message);
                    AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                    responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                    S_TResponse response = WebPartMsgControler.GetResponseS_TProfiles(responseNode);
                    // Same completion as GetAllProfiles: localized strings and server info are
                    // added to the parsed profile list.
                    GetAllResources(ref response);
                    response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                    return response;
                }
                catch
                {
                    // On failure it falls back the same way GetAllProfiles does: a response tagged
                    // AllProfiles with resources and server info but no profiles.
                    S_TResponse response = new S_TResponse();
                    response.DataType = "AllProfiles";
                    GetAllResources(ref response);
                    response.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                    return response;
                }
            }
        }

        /// <summary>
        /// Fetches the figure and pie data. The request variant depends on WebPartMode, and the
        /// reply parser depends on the posted selectType.
        /// </summary>
        private S_TResponse GetFigAndPieChartData(AveMessageNode request)
        {
            string message = string.Empty;
            try
            {
                S_TResponse response;
               
                // ONLY_SITE_COLLECTION sends getAllocationInfoWP with profileId, url, level,
                // webPartMode and the agentId from mServerInfo, and no time range.
                if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
                {
                    message = new AveMessageNode(RequestConst.REQUEST).
                        AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                            AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
                            AddAttribute(RequestConst.METHOD_NAME, "getAllocationInfoWP").
                            AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                            AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                                AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "profileId").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "url").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["url"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "level").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["level"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                        AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "webPartMode").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.WebPartMode).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "agentId").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.AgentId).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
            ))).ToString();
                }
                else
                {
                    // In other modes, selectType "contentDB" picks getContentDBAllocationInfoWP
                    // and any other value picks getAllocationInfoWP.
                    string methodName =
                       (request.Attributes["selectType"] == "contentDB") ?
                      "getContentDBAllocationInfoWP" :
                       "getAllocationInfoWP";
                    // This variant sends profileId, url, level, endTime and startTime, with no
                    // webPartMode or agentId.
                    message = new AveMessageNode(RequestConst.REQUEST).
                        AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                            AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
                            AddAttribute(RequestConst.METHOD_NAME, methodName).
                            AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                            AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                                AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "profileId").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "url").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["url"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                    AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "level").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["level"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT)).
                                        AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                      AddAttribute(RequestConst.NAME, "endTime").
                                      AddAttribute(RequestConst.VALUE, request.Attributes["endTime"]).
                                      AddAttribute(RequestConst.TYPE, RequestConst.STRING)).AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "startTime").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["startTime"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        )
                                         )).ToString();
                }
                string responMessage = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                // The parser is chosen by selectType alone, whichever branch above built the
                // request. "contentDB" uses the database parser, and anything else uses the site
                // parser.
                if ("contentDB" == request.Attributes["selectType"])
                {
                    response = WebPartMsgControler.GetResponseS_T_DBFigAndPieChartData(responseNode);
                }
                else
                {
                    response = WebPartMsgControler.GetResponseS_TFigAndPieChartData(responseNode);
                }
                return response;
            }
            catch
            {
                // Any failure, including a reply without the expected nesting, returns null.
                return null;
            }

        }

        /// <summary>
        /// Requests one page of the content storage detail table from getContentStorageDetailWP.
        /// The same call can carry a deleteJobId, and then the reply is not parsed.
        /// </summary>
        private S_TResponse GetPieChartDetail(AveMessageNode request)
        {
            string message = string.Empty;
            try
            {
                // Any mode other than NO_CONTROL also sends webPartMode and agentId and takes the
                // jobId from mServerInfo.JobId. NO_CONTROL takes jobId from the posted attributes
                // instead.
                if (ReportCenterMessage.mServerInfo.WebPartMode != "NO_CONTROL")
                {
                    // Besides the shared paging fields (page, currentPage, pageSize), type,
                    // curSelectedNode, detailMode and deleteJobId, a nested displayRule DTO
                    // carries sortFieldName and sortType.
                    message = new AveMessageNode(RequestConst.REQUEST).
                       AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                           AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
                           AddAttribute(RequestConst.METHOD_NAME, "getContentStorageDetailWP").
                           AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                           AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                               AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                   AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "profileId").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                   AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "url").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["url"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "page").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["page"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "type").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["type"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "webPartMode").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.WebPartMode).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "agentId").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.AgentId).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "curSelectedNode").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["curSelectedNode"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "currentPage").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["currentPage"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "pageSize").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["pageSize"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                           .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "detailMode").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["detailMode"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                          .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, RequestConst.JOB_ID).
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.JobId).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "deleteJobId").
                                        AddAttribute(RequestConst.VALUE, request.Attributes["deleteJobId"]).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.AlertsDetailDisplayRuleDto").
                                       AddAttribute(RequestConst.NAME, "displayRule").
                                           AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                            AddAttribute(RequestConst.NAME, "sortFieldName").
                                            AddAttribute(RequestConst.VALUE, request.Attributes["sortFieldName"]).
                                            AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                       .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                            AddAttribute(RequestConst.NAME, "sortType").
                                            AddAttribute(RequestConst.VALUE, request.Attributes["sortType"]).
                                            AddAttribute(RequestConst.TYPE, RequestConst.INT))
               )))).ToString();
                }
                else
                {
                    // NO_CONTROL variant: the same fields and displayRule, but jobId comes from
                    // request.Attributes["jobId"], with no webPartMode or agentId.
                    message = new AveMessageNode(RequestConst.REQUEST).
                    AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                        AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
                        AddAttribute(RequestConst.METHOD_NAME, "getContentStorageDetailWP").
                        AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                        AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                            AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "profileId").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "url").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["url"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "page").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["page"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "type").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["type"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                  .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "curSelectedNode").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["curSelectedNode"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                     .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "currentPage").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["currentPage"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                     .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "pageSize").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["pageSize"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "detailMode").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["detailMode"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                     .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, RequestConst.JOB_ID).
                                    AddAttribute(RequestConst.VALUE, request.Attributes["jobId"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                     .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "deleteJobId").
                                    AddAttribute(RequestConst.VALUE, request.Attributes["deleteJobId"]).
                                    AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                     .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.AlertsDetailDisplayRuleDto").
                                    AddAttribute(RequestConst.NAME, "displayRule").
                                        AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                         AddAttribute(RequestConst.NAME, "sortFieldName").
                                         AddAttribute(RequestConst.VALUE, request.Attributes["sortFieldName"]).
                                         AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                         AddAttribute(RequestConst.NAME, "sortType").
                                         AddAttribute(RequestConst.VALUE, request.Attributes["sortType"]).
                                         AddAttribute(RequestConst.TYPE, RequestConst.INT))
               )))).ToString();
                }
                // The request is always sent before the deleteJobId check, so a delete request
                // reaches the service before the flag response is returned.
                string responMessage = ReportCenterMessage.GetResponseMessage(message);
                // Any deleteJobId other than the empty string skips parsing. The client only gets
                // deleteJobFlag set to true, and the reply content is ignored.
                if (request.Attributes["deleteJobId"] != "")
                {
                    return new S_TResponse() { deleteJobFlag = true };
                }
                else
                { 
                // Without a delete, the reply is unwrapped through the same two-level nesting and
                // parsed as table details.
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                S_TResponse response = WebPartMsgControler.GetResponseS_TTableDetails(responseNode);
                return response;
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Requests one page of the site storage detail table from getSiteStorageDetailWP, with
        /// sorting carried in a nested displayRule DTO, and returns null on failure.
        /// </summary>
        private S_TResponse GetFigChartDetail(AveMessageNode request)
        {
            string message = string.Empty;
            try
            {
                // ONLY_SITE_COLLECTION adds webPartMode and agentId from mServerInfo. Both
                // variants take jobId from the posted attributes.
                if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
                {
                    message = new AveMessageNode(RequestConst.REQUEST).
                       AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                           AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
                           AddAttribute(RequestConst.METHOD_NAME, "getSiteStorageDetailWP").
                           AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                           AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                               AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                   AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "profileId").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                   AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "url").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["url"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "page").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["page"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "siteId").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["siteId"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                       .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, RequestConst.JOB_ID).
                                       AddAttribute(RequestConst.VALUE, request.Attributes["jobId"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                       .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "currentPage").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["currentPage"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "pageSize").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["pageSize"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "webPartMode").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.WebPartMode).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                         .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.NAME, "agentId").
                                        AddAttribute(RequestConst.VALUE, ReportCenterMessage.mServerInfo.AgentId).
                                        AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                        AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.AlertsDetailDisplayRuleDto").
                                        AddAttribute(RequestConst.NAME, "displayRule").
                                            AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                             AddAttribute(RequestConst.NAME, "sortFieldName").
                                             AddAttribute(RequestConst.VALUE, request.Attributes["sortFieldName"]).
                                             AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                        .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                             AddAttribute(RequestConst.NAME, "sortType").
                                             AddAttribute(RequestConst.VALUE, request.Attributes["sortType"]).
                                             AddAttribute(RequestConst.TYPE, RequestConst.INT))
               )))).ToString();
                }
                else
                {
                    // Same fields as above without webPartMode and agentId: profileId, url, page,
                    // siteId, jobId, currentPage, pageSize and displayRule.
                    message = new AveMessageNode(RequestConst.REQUEST).
                       AddSubNode(new AveMessageNode(RequestConst.WEB_PART_REQUEST).
                           AddAttribute(RequestConst.CLASS_NAME, "com.ralmeno.zeus.report.service.impl.infrastructure.infrastructurereports.StorageTrendsServiceImpl").
                           AddAttribute(RequestConst.METHOD_NAME, "getSiteStorageDetailWP").
                           AddAttribute(RequestConst.SESSION_ID, request.Attributes["sessionID"]).
                           AddSubNode(new AveMessageNode(RequestConst.ARGUMENTS).
                               AddSubNode(new AveMessageNode(RequestConst.ARGUMENT).AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.StorageTrendsWPParamDto").
                                   AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "profileId").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["profileId"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING)).
                                   AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "url").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["url"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                       AddAttribute(RequestConst.NAME, "page").
                                       AddAttribute(RequestConst.VALUE, request.Attributes["page"]).
                                       AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "siteId").
                                   AddAttribute(RequestConst.VALUE, request.Attributes["siteId"]).
                                   AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, RequestConst.JOB_ID).
                                   AddAttribute(RequestConst.VALUE, request.Attributes["jobId"]).
                                   AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                   .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "currentPage").
                                   AddAttribute(RequestConst.VALUE, request.Attributes["currentPage"]).
                                   AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                     .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.NAME, "pageSize").
                                   AddAttribute(RequestConst.VALUE, request.Attributes["pageSize"]).
                                   AddAttribute(RequestConst.TYPE, RequestConst.INT))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                    AddAttribute(RequestConst.TYPE, "com.ralmeno.zeus.rpc.dto.AlertsDetailDisplayRuleDto").
                                    AddAttribute(RequestConst.NAME, "displayRule").
                                        AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                         AddAttribute(RequestConst.NAME, "sortFieldName").
                                         AddAttribute(RequestConst.VALUE, request.Attributes["sortFieldName"]).
                                         AddAttribute(RequestConst.TYPE, RequestConst.STRING))
                                    .AddSubNode(new AveMessageNode(RequestConst.DOT_NET_REMOTING_DTO).
                                         AddAttribute(RequestConst.NAME, "sortType").
                                         AddAttribute(RequestConst.VALUE, request.Attributes["sortType"]).
                                         AddAttribute(RequestConst.TYPE, RequestConst.INT))
               )))).ToString();
                }
                // Sends the request, unwraps the first child of the root's first child and parses
                // the table details with the same parser as GetPieChartDetail.
                string responMessage = ReportCenterMessage.GetResponseMessage(message);
                AveMessageNode responseNode = AveMessageNode.FromXmlString(responMessage);
                responseNode = responseNode.ChildNodes[0].ChildNodes[0];
                S_TResponse response = WebPartMsgControler.GetResponseS_TTableDetails(responseNode);
                return response;
            }
            catch
            {
                return null;
            }

        }

        #endregion
    }
}
