/*
 * Renders a search usage report web part and answers the XML requests that its client scripts and
 * export postbacks send. OnInit hooks Page_Load and creates a per-instance session ID. Render
 * writes that ID and the language into page script next to an iframe, and CreateChildControls puts
 * script and style links into the page header. HandleRequest parses a request element, chooses a
 * case from its type attribute, and calls GetSearchUsageDtoFromServer, which sends a message
 * through ReportCenterMessage and passes the RemotingResult element to a generator delegate that
 * builds a SearchUsageResponse. Table rows read from session state are paged ten per page and can
 * be filtered by column values, and the DTO classes read their fields from name/value child
 * elements.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using JalnoRia;

namespace ElsaRio
{
    /// <summary>
    /// The SearchUsageWebpart.
    /// </summary>
    public class SearchUsageWebpart : GaldaLorWebPartBase
    {
        #region Fields

        /// <summary>
        /// Set in OnInit and written into the page script by Render. The request strings built in
        /// HandleRealRequestString do not read it; they take the session ID from the request
        /// element instead.
        /// </summary>
        private string sessionID=string.Empty;
        /// <summary>
        /// Because it is static readonly, the resource is loaded once, when the type is first used,
        /// for the language current at that moment. Every instance shares it, and HandleRequest
        /// returns it for the resource request.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        #endregion



        #region Construction
        public SearchUsageWebpart()
        {
            // WebPartExportMode.All lets every property of the web part be exported, including
            // those marked as sensitive.
            this.ExportMode = WebPartExportMode.All;
        }

        #endregion

        #region Override OnInit(EventArgs e)
        protected override void OnInit(EventArgs e)
        {
            // Subscribing during init, before the page's Load phase, lets Page_Load run in the
            // same request and serve export postbacks.
            this.Page.Load += new EventHandler(Page_Load);
            // A fresh GUID is stored on every init. The field belongs to this instance, so it is
            // not shared with other requests. Render writes whatever value is current into the page
            // script as the sessionID variable.
            sessionID = System.Guid.NewGuid().ToString(); 
            base.OnInit(e);
        }
        #endregion


        #region Override Render(HtmlTextWriter writer)
        /// <summary>
        /// The Render event handler.
        /// </summary>
        /// <param name="writer">An HTML writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Declares the global script variables languageNumber and sessionID, holding the
            // current language and this instance's GUID. Both are placed between single quotes.
            writer.Write("<script>" + "var languageNumber = '" + WebPartUtility.Language + "';"+ "var sessionID = '" + sessionID + "';" + "</script>");
            writer.Write("<div style=\"width:100%; height: 100%\">");
            writer.Write(" <span style='display:block;margin-left:0px;margin-top:10px;'>");
            writer.Write(" <div id=\"barAndLineChartdiv\">");
            // The chart is shown in a fixed 570 by 405 pixel iframe loaded from the layouts path,
            // with scrolling and the frame border turned off.
            writer.Write(" <iframe id=\"barAndLineChartiframe\" style=\"padding:0px;margin:0px;\" frameborder=0  scrolling=\"no\" height=405 width=570 name='SearchUsageBarAndLineChart' src='/_layouts/RalmeNo/ReportCenter/infrastructure/realtimemonitor/SearchUsage/SearchUsage.aspx' ></iframe>");
            writer.Write(" </div>");
            writer.Write("</div>");
            // Assigning window.onload replaces any handler set earlier on the page. Once the
            // window has loaded, InitLanauageResource receives this control's ClientID.
            writer.Write("<script language='javascript'>window.onload=function(){ InitLanauageResource('" + ClientID + "'); }</script>");
            base.Render(writer);
        }
        #endregion

        #region Override CreateChildControls()
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Builds one literal holding every script link and the style sheet link. The scripts
            // appear in the header in the order listed here.
            LiteralControl literalCtrl = new LiteralControl(
                WebPartUtility.LinkJavaScript("AGL/AGL_Util.js")+
                WebPartUtility.LinkJavaScript("AGL/AGL_Language.js") +
                WebPartUtility.LinkJavaScript("AGL/AGL_NetWorkChart.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/SearchUsageClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                    WebPartUtility.LinkJavaScript("Client/scripts/RC/FakeDwr.js") +
                WebPartUtility.LinkJavaScript("ReportCenterLanguageResource.js") +
                WebPartUtility.LinkJavaScript("widget/PopUpDetailBarNew.js") +
                WebPartUtility.LinkJavaScript("widget/ReportCenterPageNew.js") +
                WebPartUtility.LinkJavaScript("widget/ReportCenterTableNew.js") +
                WebPartUtility.LinkJavaScript("widget/ReportCenterTableRowFilter.js") +
                WebPartUtility.LinkJavaScript("widget/ReportCenterTableCheckGroup.js") +
                WebPartUtility.LinkCss("AGL/AGL.css"));
            // Page.Header is null unless the page's head element is a server control, so this line
            // needs a head marked runat="server".
            this.Page.Header.Controls.Add(literalCtrl);
        }
        #endregion

        #region Add Page events


        /// <summary>
        /// Acts only when the form posts a non-empty export type. It then reads the message node
        /// from the UPDATE_DATABASE_STRING form field. A requestType of "scopes" or "terms" first
        /// asks the remote service to insert that data for the posted session ID, then writes the
        /// data sheet for the matching report into the response. Any other requestType does
        /// nothing.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            string xmlRequestData = string.Empty;
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                AveMessageNode messageNode = AveMessageNode.FromXmlString(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
                switch (messageNode.Attributes["requestType"])
                {
                    case "scopes":
                        // SecurityElement.Escape turns quotes, ampersands and angle brackets into
                        // XML entities, so the session ID cannot break the attribute of the
                        // request string that HandleRequest parses.
                        xmlRequestData = "<Request type=\"SearchUsageInsertScopeDataForExportRequest\" sessionID=\"" + System.Security.SecurityElement.Escape(messageNode.Attributes["sessionID"]) + "\" />";
                        // The return value is not used. For the two insert types HandleRequest
                        // always returns null.
                        HandleRequest(xmlRequestData);
                        // The export is written only after the insert call has returned.
                        WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_SEARCH_USAGE_SCOPE);
                        break;
                    
                    case "terms":
                        xmlRequestData = "<Request type=\"SearchUsageInsertTermDataForExportRequest\" sessionID=\"" + System.Security.SecurityElement.Escape(messageNode.Attributes["sessionID"]) + "\" />";
                        HandleRequest(xmlRequestData);
                        WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_SEARCH_USAGE_TERM);
                        break;
                    
                }
            }
        }

        #endregion

        #region Handle AJAX Request
        /// <summary>
        /// Entry point for client requests. The request must be XML whose root carries a type
        /// attribute naming a RequestType member. It returns null for the two export insert types.
        /// For the farm agent and aspect requests it also returns null when the server reply has no
        /// usable result. Otherwise it returns a SearchUsageResponse.
        /// </summary>
        public object HandleRequest(string request)
        {
            var responseForUpdateRequest = new SearchUsageResponse();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // request text.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(request);

            bool isTimeRequest = false;
            // A missing or unparsable isTimeRequest leaves the flag false, so only "true" (in any
            // case) adds the time series to a table load.
            bool.TryParse(xmlDoc.DocumentElement.GetAttribute("isTimeRequest"),out isTimeRequest);

            string strType = xmlDoc.DocumentElement.GetAttribute(RequestConst.TYPE);
            // Matching ignores case. A name that is not in RequestType, or an empty type, makes
            // Enum.Parse throw ArgumentException. A numeric string is accepted as the underlying
            // value.
            RequestType type = (RequestType)Enum.Parse(typeof(RequestType), strType, true);

            switch (type)
            {
                case RequestType.SearchUsageResourceRequest:
                    // Resource requests make no call through GetSearchUsageDtoFromServer. They
                    // store fresh server info on ReportCenterMessage.mServerInfo and return it
                    // together with the language resource.
                    responseForUpdateRequest.ActionType = "5";
                    ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
                    responseForUpdateRequest.NorreZoReportServer = ReportCenterMessage.mServerInfo;
                    responseForUpdateRequest.LanguageResource = m_Resource;
                    break;
                case RequestType.SearchUsageInsertScopeDataForExportRequest:
                     // With no generator, GetSearchUsageDtoFromServer still sends the insert
                     // message but always returns null, so the response is set to null.
                     GetSearchUsageDtoFromServer(type, xmlDoc.DocumentElement, null);
                     responseForUpdateRequest = null;
                     break;
                case RequestType.SearchUsageInsertTermDataForExportRequest:
                     GetSearchUsageDtoFromServer(type, xmlDoc.DocumentElement, null);
                     responseForUpdateRequest = null;
                     break;
                case RequestType.SearchUsageFarmAgentRequest:
                     // The as cast yields null when the server reply lacks the
                     // ClientWebPartResponse/RemotingResult shape.
                     responseForUpdateRequest = GetSearchUsageDtoFromServer(type, xmlDoc.DocumentElement, GenerateSearchAgentDto) as SearchUsageResponse;
                    break;
                case RequestType.SearchUsageTimeHitsRequest:
                    // Makes two remote calls with the same request element: a table load, then the
                    // time series. The merged response takes ActionType "6", the rows and the page
                    // from the first call, and the time list from the second.
                    var reportCenterChartTableDtoForTime = GetSearchUsageDtoFromServer(RequestType.SearchUsageLoadTableDataRequest, xmlDoc.DocumentElement, GenerateSearchUsageTableDataDto) as SearchUsageResponse;
                    var chartTimeHitsData = GetSearchUsageDtoFromServer(type, xmlDoc.DocumentElement, GenerateChartTimeHitData) as SearchUsageResponse;
                    responseForUpdateRequest.SearchUsageTimeResultDtoList = chartTimeHitsData.SearchUsageTimeResultDtoList;
                    responseForUpdateRequest.ActionType = reportCenterChartTableDtoForTime.ActionType;
                    responseForUpdateRequest.SearchUsageAspectResultDtoList = reportCenterChartTableDtoForTime.SearchUsageAspectResultDtoList;
                    responseForUpdateRequest.SearchUsageTableDataDto = reportCenterChartTableDtoForTime.SearchUsageTableDataDto;
                    break;
                case RequestType.SearchUsageAspectRequest:
                        // This case sends a table load request rather than
                        // SearchUsageAspectRequest. Its reply therefore has the same shape as a
                        // table load without the time series, and that reply object becomes the
                        // response.
                        var reportCenterChartTableDtoForScope = GetSearchUsageDtoFromServer(RequestType.SearchUsageLoadTableDataRequest, xmlDoc.DocumentElement, GenerateSearchUsageTableDataDto) as SearchUsageResponse;
                        responseForUpdateRequest = reportCenterChartTableDtoForScope;
                        break;
                case RequestType.SearchUsageLoadTableDataRequest:
                    var reportCenterTableDtoFromServer = GetSearchUsageDtoFromServer(type, xmlDoc.DocumentElement, GenerateSearchUsageTableDataDto) as SearchUsageResponse;
                    // The time series is fetched only when isTimeRequest was true. Otherwise
                    // SearchUsageTimeResultDtoList stays null.
                    if (isTimeRequest)
                    {
                        var chartTimeHitsDataByLoadData = GetSearchUsageDtoFromServer(RequestType.SearchUsageTimeHitsRequest, xmlDoc.DocumentElement, GenerateChartTimeHitData) as SearchUsageResponse;
                        responseForUpdateRequest.SearchUsageTimeResultDtoList = chartTimeHitsDataByLoadData.SearchUsageTimeResultDtoList;
                    }
                    responseForUpdateRequest.ActionType = reportCenterTableDtoFromServer.ActionType;
                    responseForUpdateRequest.SearchUsageAspectResultDtoList = reportCenterTableDtoFromServer.SearchUsageAspectResultDtoList;
                    responseForUpdateRequest.SearchUsageTableDataDto = reportCenterTableDtoFromServer.SearchUsageTableDataDto;
                    break;
                // Other types return the freshly created response with every field null.
                default:
                    break;
            }
            return responseForUpdateRequest;
        }

        private SearchUsageResponse GenerateInsertScopeDataDto(XmlElement dataElement)
        {
            return null;
        }

        /// <summary>
        /// Needs all three session keys. Without them the response has a null ActionType and table.
        /// A row is kept only when it matches every filtered column, and it is kept once. Order
        /// follows the stored rows.
        /// </summary>
        private SearchUsageResponse GetFilteredTableDataDto(Dictionary<string,List<string>> filteredColumns,int requesTablePageNumber)
        {
            var reportCenterTableDto = new SearchUsageResponse();
            if ((Page.Session["detailTableData"] != null && Page.Session["detailTableTotalPageNum"] != null && Page.Session["detailTableFilterableColumns"] != null))
            {
                reportCenterTableDto.ActionType = "3";
                var allTableData = (List<SearchUsageAspectResultDto>)Page.Session["detailTableData"];
                // Rows are removed from this copy while the loops walk the original list, so
                // removals do not disturb enumeration, and the session list is not changed.
                var allFilterTableData=new List<SearchUsageAspectResultDto>(allTableData);
                // For example, order ["1","3"] together with searchTerm ["x"] keeps only rows with
                // order 1 or 3 and term x. Keys are compared ignoring case, and keys other than
                // the four handled ones are ignored.
                foreach (KeyValuePair<string, List<string>> entry in filteredColumns)
                {
                   if (entry.Key.Equals("order",StringComparison.InvariantCultureIgnoreCase))
                   {
                       foreach (var tableData in allTableData)
                       {
                           // Matching uses the string form, so order 3 matches "3" but not "03".
                           if (!entry.Value.Contains(tableData.order.ToString()))
                           {
                               // Remove finds the row by reference, because
                               // SearchUsageAspectResultDto does not override Equals. A row
                               // already dropped by an earlier column is simply not found again.
                               allFilterTableData.Remove(tableData);
                           }
                       }
                   }
                   if (entry.Key.Equals("occurence", StringComparison.InvariantCultureIgnoreCase))
                   {
                       foreach (var tableData in allTableData)
                       {
                           if (!entry.Value.Contains(tableData.occurence.ToString()))
                           {
                               allFilterTableData.Remove(tableData);
                           }
                       }
                   }
                   if (entry.Key.Equals("searchTerm", StringComparison.InvariantCultureIgnoreCase))
                   {
                       foreach (var tableData in allTableData)
                       {
                           if (!entry.Value.Contains(tableData.searchTerm.ToString()))
                           {
                               allFilterTableData.Remove(tableData);
                           }
                       }
                   }
                   if (entry.Key.Equals("searchScope", StringComparison.InvariantCultureIgnoreCase))
                   {
                       foreach (var tableData in allTableData)
                       {
                           if (!entry.Value.Contains(tableData.searchScope.ToString()))
                           {
                               allFilterTableData.Remove(tableData);
                           }
                       }
                   }
                }
                // The page count comes from the filtered row count; for example, 13 rows give 2
                // pages.
                var allFilterTablePageNum = GetFilterTotalTablePageNumber(allFilterTableData.Count);
                var reportCenterTableDataDto = new ReportCenterTableDataDto();
                // The filter lists are taken from session unchanged, so they still list the values
                // of all stored rows, not only the filtered ones.
                reportCenterTableDataDto.filterableColumns = (Dictionary<string, List<filterableColumnsDto>>)Page.Session["detailTableFilterableColumns"];
                reportCenterTableDataDto.totalPageNumber = allFilterTablePageNum;
                reportCenterTableDataDto.onePageData = GetSepecialNumPageTableData(requesTablePageNumber, allFilterTableData, allFilterTablePageNum);
                reportCenterTableDto.SearchUsageTableDataDto = reportCenterTableDataDto;
            }
            return reportCenterTableDto;
        }

        private int GetFilterTotalTablePageNumber(int allFilterTableDataCount)
        {
            int getFilterPageNum = 0;
            // Rounds up to whole pages of ten: 25 gives 3, 20 gives 2, and 0 gives 0. Unlike
            // GenerateSearchUsageTableDataDto, there is no minimum of one page.
            if (allFilterTableDataCount%10!=0)
            {
                getFilterPageNum = allFilterTableDataCount/10+1;
            }
            else
            {
                getFilterPageNum = allFilterTableDataCount/10;
            }
            return getFilterPageNum;
        }

        /// <summary>
        /// Turns the order, occurence, searchTerm and searchScope attributes into value lists for
        /// GetFilteredTableDataDto. An absent or empty attribute adds no key, so that column is not
        /// filtered.
        /// </summary>
        private Dictionary<string, List<string>> GetFilteredColumns(XmlElement requestElement)
        {
            var filteredColumns = new Dictionary<string, List<string>>();
            if (!string.IsNullOrEmpty(requestElement.GetAttribute("order")))
            {
                List<string>OrderList=new List<string>();
                // Values are split on '|' with no trimming. "1|3" gives "1" and "3", while "a||b"
                // also yields an empty entry between them.
                OrderList.AddRange(requestElement.GetAttribute("order").Split('|'));
                filteredColumns.Add("order", OrderList);
            }
            if (!string.IsNullOrEmpty(requestElement.GetAttribute("occurence")))
            {
                List<string> occurenceList = new List<string>();
                occurenceList.AddRange(requestElement.GetAttribute("occurence").Split('|'));
                filteredColumns.Add("occurence", occurenceList);
            }
            if (!string.IsNullOrEmpty(requestElement.GetAttribute("searchTerm")))
            {
                List<string> searchTermList = new List<string>();
                searchTermList.AddRange(requestElement.GetAttribute("searchTerm").Split('|'));
                filteredColumns.Add("searchTerm", searchTermList);
            }
            if (!string.IsNullOrEmpty(requestElement.GetAttribute("searchScope")))
            {
                List<string> searchScopeList = new List<string>();
                searchScopeList.AddRange(requestElement.GetAttribute("searchScope").Split('|'));
                filteredColumns.Add("searchScope", searchScopeList);
            }
            return filteredColumns;
        }

        /// <summary>
        /// Serves one page of the unfiltered session rows with ActionType "2". If any of the three
        /// session keys is missing, it returns a response whose ActionType and table are null.
        /// </summary>
        private SearchUsageResponse GetTableDtoPageData(int requestPageNum)
        {
            var reportCenterTableDto = new SearchUsageResponse();
            if ((Page.Session["detailTableData"] != null && Page.Session["detailTableTotalPageNum"] != null && Page.Session["detailTableFilterableColumns"] != null))
            {
                reportCenterTableDto.ActionType = "2";
                var reportCenterTableDataDto = new ReportCenterTableDataDto();
                reportCenterTableDataDto.filterableColumns = (Dictionary<string, List<filterableColumnsDto>>)Page.Session["detailTableFilterableColumns"];
                // The page count is the one stored in session; it is not recomputed from the row
                // list.
                reportCenterTableDataDto.totalPageNumber = Convert.ToInt32(Page.Session["detailTableTotalPageNum"]);
                reportCenterTableDataDto.onePageData = GetSepecialNumPageTableData(requestPageNum, (List<SearchUsageAspectResultDto>)Page.Session["detailTableData"], reportCenterTableDataDto.totalPageNumber);
                reportCenterTableDto.SearchUsageTableDataDto = reportCenterTableDataDto;
            }
            return reportCenterTableDto;
        }

        /// <summary>
        /// Pages are zero-based with 10 rows each. Take 25 rows and 3 pages. Page 1 gives rows
        /// 10–19. Page 2, the last, gives 20–24. Page 0 gives rows 0–9.
        /// GetRange throws ArgumentException when requestPageNum*10 is beyond the row count.
        /// </summary>
        private List<SearchUsageAspectResultDto> GetSepecialNumPageTableData(int requestPageNum, List<SearchUsageAspectResultDto> allTableData, int allTotalPage)
        {
            var onePageData = new List<SearchUsageAspectResultDto>();
            // Every page before the last takes exactly ten rows, and the last page takes whatever
            // remains.
            if (requestPageNum < allTotalPage - 1 && requestPageNum >= 0)
            {
                onePageData.AddRange(allTableData.GetRange(requestPageNum * 10, 10));
            }
            else
            {
                // A negative requestPageNum also lands here, and GetRange then throws
                // ArgumentOutOfRangeException for the negative index.
                onePageData.AddRange(allTableData.GetRange(requestPageNum * 10, allTableData.Count - requestPageNum * 10));
            }
            return onePageData;
        }

        /// <summary>
        /// Sends one remote request and hands the result element to GenerateObject. It returns null
        /// when the reply is empty or no generator is given. It also returns null when the reply
        /// root's first child is not ClientWebPartResponse or that child's first child is not
        /// RemotingResult. Only those first children are examined.
        /// </summary>
        internal object GetSearchUsageDtoFromServer(RequestType type, XmlElement requestPara, GenerateObjectDelegate<object> GenerateObject)
        {
            var xmlDom = new XmlDocument();
            xmlDom.XmlResolver = null;
            object responseList = null;
            // The type argument chooses the remote method and can differ from the element's own
            // type attribute. HandleRequest passes a table load type for the aspect and time
            // cases.
            string returnMessage = HandleSearchUsageRequestMessage(type, requestPara);
            if (!string.IsNullOrEmpty(returnMessage))
            {
                xmlDom.LoadXml(returnMessage);
                if (xmlDom.DocumentElement.FirstChild != null && xmlDom.DocumentElement.FirstChild.Name == "ClientWebPartResponse"
                    && xmlDom.DocumentElement.FirstChild.FirstChild != null && xmlDom.DocumentElement.FirstChild.FirstChild.Name == "RemotingResult")
                {
                    if (GenerateObject != null)
                    {
                        // The RemotingResult element itself goes to the generator, which reads its
                        // child elements as result items.
                        responseList = GenerateObject(xmlDom.DocumentElement.FirstChild.FirstChild as XmlElement);
                    }
                }
            }
            return responseList;
        }

        private string HandleSearchUsageRequestMessage(RequestType type, XmlElement requestPara)
        {
            var request = HandleRealRequestString(type, requestPara);
            // The reply text is returned as received; an empty reply makes
            // GetSearchUsageDtoFromServer return null.
            return ReportCenterMessage.GetResponseMessage(request);
        }

        /// <summary>
        /// Maps a request type to the text of a remote method call. The farm agent list and both
        /// export inserts need only the session ID. The aspect, time and table load types also read
        /// query settings through GetRequestDtoFromXmlElement, which requires its numeric and
        /// boolean attributes.
        /// </summary>
        private string HandleRealRequestString(RequestType type, XmlElement requestPara)
        {
            SearchUsageRequestDto requestDto;
            string request = string.Empty;
            // This local hides the instance field. The value sent to the server is whatever the
            // request element carries.
            string sessionID = requestPara.GetAttribute("sessionID");

            switch (type)
            {
                case RequestType.SearchUsageFarmAgentRequest:
                    request = RequestMessageWrapper.GetSearchUsageFarmAgentRequestMessage(RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS,
                        RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS_GET_ALL_FRAMS_METHODNAME, sessionID);
                    break;
                // Both export inserts reuse the farm agent message layout, each with its own
                // method name.
                case RequestType.SearchUsageInsertTermDataForExportRequest:
                    request = RequestMessageWrapper.GetSearchUsageFarmAgentRequestMessage(RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS,
                        "insertTermDataForExportWP", sessionID);
                    break;
                case RequestType.SearchUsageInsertScopeDataForExportRequest:
                    request = RequestMessageWrapper.GetSearchUsageFarmAgentRequestMessage(RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS,
                        "insertScopeDataForExportWP", sessionID);
                    break;
                case RequestType.SearchUsageAspectRequest:
                    requestDto = GetRequestDtoFromXmlElement(requestPara);
                    request = RequestMessageWrapper.GetSearchUsageAspectRequestMessage(RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS,
                       RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS_GET_SEARCH_USAGE_BY_TYPE_METHODNAME, sessionID, requestDto);
                    break;
                case RequestType.SearchUsageTimeHitsRequest:
                    requestDto = GetRequestDtoFromXmlElement(requestPara);
                    request = RequestMessageWrapper.GetSearchUsageTimeRequestMessage(RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS,
                       RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS_GET_SEARCH_USAGE_BY_TIME_METHODNAME, sessionID,requestDto);
                    break;
                case RequestType.SearchUsageLoadTableDataRequest:
                    requestDto = GetRequestDtoFromXmlElement(requestPara);
                    // The table load uses the aspect message layout with the loadTableValueWP
                    // method name.
                    request = RequestMessageWrapper.GetSearchUsageAspectRequestMessage(RequestConst.SEARCH_USAGE_REMOTE_DWR_CLASS,
                       "loadTableValueWP", sessionID,requestDto);
                    break;
                
                // Other types leave the request empty, and that empty text is still passed to
                // GetResponseMessage.
                default:
                    break;
            }
            return request;
        }

        /// <summary>
        /// A null element gives a DTO with default values. Otherwise filtered, searchAspect,
        /// searchScopeTop, showTop and sortBy must be present and parseable. GetAttribute returns
        /// an empty string for a missing attribute, which makes bool.Parse or int.Parse throw
        /// FormatException. agentId, from and to are copied as text, empty when absent.
        /// </summary>
        private SearchUsageRequestDto GetRequestDtoFromXmlElement(XmlElement requestPara)
        {
            var requestPrara = new SearchUsageRequestDto();
            if (requestPara != null)
            {
                requestPrara.AgentId = requestPara.GetAttribute("agentId");
                requestPrara.Filtered = bool.Parse(requestPara.GetAttribute("filtered"));
                requestPrara.From = requestPara.GetAttribute("from");
                requestPrara.SearchAspect = int.Parse(requestPara.GetAttribute("searchAspect"));
                requestPrara.SearchScopeTop = int.Parse(requestPara.GetAttribute("searchScopeTop"));
                requestPrara.ShowTop = int.Parse(requestPara.GetAttribute("showTop"));
                requestPrara.SortBy = int.Parse(requestPara.GetAttribute("sortBy"));
                requestPrara.To = requestPara.GetAttribute("to");
                // searchScopes is trimmed and then split on '|', so " A|B " gives "A" and "B".
                // When it is blank, SearchScopes stays null rather than an empty list.
                if (!string.IsNullOrEmpty(requestPara.GetAttribute("searchScopes").Trim()))
                {
                    var searchScopes = new List<string>();
                    searchScopes.AddRange(requestPara.GetAttribute("searchScopes").Trim().Split('|'));
                    requestPrara.SearchScopes = searchScopes;
                }
            }
            return requestPrara;
        }

        #region Time
        private SearchUsageResponse GenerateChartTimeHitData(XmlElement timeDataElement)
        {
            var searchUsageResponse = new SearchUsageResponse();
            var searchUsageTimeResultDtoList=new List<SearchUsageTimeResultDto>();
            // Builds one SearchUsageTimeResultDto per child of the result element, in document
            // order. A null or childless element gives an empty list, never null.
            if (timeDataElement != null && timeDataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement xmlElement in timeDataElement.ChildNodes)
                {
                    searchUsageTimeResultDtoList.Add(new SearchUsageTimeResultDto(xmlElement));
                }
            }
            searchUsageResponse.SearchUsageTimeResultDtoList = searchUsageTimeResultDtoList;
            return searchUsageResponse;
        }
        #endregion

        #region Scope and Top and Ranking
        /// <summary>
        /// Sets ActionType "6". The response carries every row, a first page of at most ten rows,
        /// the page count, and the filter lists built from all rows rather than just the first
        /// page.
        /// </summary>
        private SearchUsageResponse GenerateSearchUsageTableDataDto(XmlElement SearchUsageAspectResultDtoElement)
        {
            var searchUsageResponse =new SearchUsageResponse();
            searchUsageResponse.ActionType = "6";
            var searchUsageAspectResultDtoList = new List<SearchUsageAspectResultDto>();
            foreach (XmlElement xmlElement in SearchUsageAspectResultDtoElement.ChildNodes)
            {
                searchUsageAspectResultDtoList.Add(new SearchUsageAspectResultDto(xmlElement));
            }
            searchUsageResponse.SearchUsageAspectResultDtoList = searchUsageAspectResultDtoList;
            var reportCenterTableDataDto=new ReportCenterTableDataDto();
            // For ten rows or fewer this is the same list object as
            // SearchUsageAspectResultDtoList, so a change to one shows in the other.
            reportCenterTableDataDto.onePageData = getFirstPageData(searchUsageAspectResultDtoList);

            // Ten rows or fewer, including zero, keep the default totalPageNumber of 1. Above ten
            // the count rounds up, so 23 rows give 3 pages and 30 rows also give 3.
            if (searchUsageAspectResultDtoList.Count > 10)
            {
                if ((searchUsageAspectResultDtoList.Count % 10) != 0)
                {
                    reportCenterTableDataDto.totalPageNumber = searchUsageAspectResultDtoList.Count / 10+1;
                }
                else
                {
                    reportCenterTableDataDto.totalPageNumber = searchUsageAspectResultDtoList.Count / 10;
                }
            }
            reportCenterTableDataDto.filterableColumns = reportCenterTableDataDto.SetfilterableColumns(searchUsageAspectResultDtoList);
            searchUsageResponse.SearchUsageTableDataDto = reportCenterTableDataDto;
            return searchUsageResponse;
        }

        /// <summary>
        /// Beyond ten rows, GetRange returns a new list holding the first ten. Otherwise the input
        /// list itself is returned.
        /// </summary>
        private List<SearchUsageAspectResultDto> getFirstPageData(List<SearchUsageAspectResultDto> allTotalDataDtoList)
        {
            List<SearchUsageAspectResultDto> disPlayDataDtoList=new List<SearchUsageAspectResultDto>();
            if (allTotalDataDtoList.Count > 10)
            {
                disPlayDataDtoList = allTotalDataDtoList.GetRange(0, 10);
            }
            else
            {
                disPlayDataDtoList = allTotalDataDtoList;
            }
            return disPlayDataDtoList;
        }

        /// <summary>
        /// Sets ActionType "1" and builds one NameAndIdDto per child element of the result, in
        /// order.
        /// </summary>
        private SearchUsageResponse GenerateSearchAgentDto(XmlElement farmAgentElement)
        {
            var searchUsageResponse = new SearchUsageResponse();
            searchUsageResponse.ActionType = "1";
            var nameAndIdDtos = new List<NameAndIdDto>();
            foreach (XmlElement child in farmAgentElement.ChildNodes)
            {
                nameAndIdDtos.Add(new NameAndIdDto(child));
            }

            searchUsageResponse.NameAndIdDtoList = nameAndIdDtos;
            return searchUsageResponse;
        }

        #endregion
        #endregion
    }
    /// <summary>
    /// One response type serves every request type. Each HandleRequest case fills only some fields
    /// and leaves the rest null. ActionType values set in this code are "1" from
    /// GenerateSearchAgentDto, "2" for a session page, "3" for a filtered page, "5" for resources,
    /// and "6" from GenerateSearchUsageTableDataDto.
    /// </summary>
    public class SearchUsageResponse
    {
        public string ActionType;
        public Resource LanguageResource;
        public List<NameAndIdDto> NameAndIdDtoList;
        public List<SearchUsageAspectResultDto> SearchUsageAspectResultDtoList;
        public List<SearchUsageTimeResultDto> SearchUsageTimeResultDtoList;
        public ReportCenterTableDataDto SearchUsageTableDataDto;
        public ServerInfo NorreZoReportServer;
    }

    /// <summary>
    /// When built from an element, only FarmName, Id and Name are read from XML; the other fields
    /// keep their defaults.
    /// </summary>
    public class NameAndIdDto
    {
        public string FarmName;
        public string Id;
        public string Name;
        public int Type;
        public string Color;
        public ulong Time;
        public int TargetType;
        public int AgentState;
        public int Mode;
        public int Tier;
        public NameAndIdDto()
        { }

        public NameAndIdDto(XmlElement element)
        {
            if (element != null && element.ChildNodes.Count > 0)
            {
                foreach (var child in element.ChildNodes)
                {
                    // Each child names its target field in a "name" attribute and holds the text
                    // in the VALUE attribute. Unknown names are ignored, and a repeated name
                    // overwrites the earlier value.
                    switch ((child as XmlElement).GetAttribute("name"))
                    {
                        case "farmName":
                            this.FarmName = (child as XmlElement).GetAttribute(RequestConst.VALUE);
                            break;
                        case "id":
                            this.Id = (child as XmlElement).GetAttribute(RequestConst.VALUE);
                            break;
                        case "name":
                            this.Name = (child as XmlElement).GetAttribute(RequestConst.VALUE);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// One table row, read from name/value child elements. Unlisted names are skipped, and absent
    /// ones leave nulls and zeros.
    /// </summary>
    public class SearchUsageAspectResultDto
    {
        public string searchTerm;
        public string searchScope;
        public int occurence;
        public int order;
        public List<string> searchScopes;

        public SearchUsageAspectResultDto()
        {
            
        }
        public SearchUsageAspectResultDto(XmlElement dtoElement)
        {
            if (dtoElement != null && dtoElement.ChildNodes.Count != 0)
            {
                foreach (XmlElement child in dtoElement.ChildNodes)
                {
                    switch (child.GetAttribute(RequestConst.NAME))
                    {
                        case "searchTerm":
                            this.searchTerm = child.GetAttribute(RequestConst.VALUE);
                            break;
                        case "searchScope":
                            this.searchScope = child.GetAttribute(RequestConst.VALUE);
                            break;
                        case "occurence":
                            // occurence and order use int.Parse, so an empty or non-numeric value
                            // throws FormatException.
                            this.occurence = int.Parse(child.GetAttribute(RequestConst.VALUE));
                            break;
                        case "order":
                            this.order = int.Parse(child.GetAttribute(RequestConst.VALUE));
                            break;
                        case "searchScopes":
                            this.searchScopes = GetSearchScopes(child);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the VALUE attribute of each nested child, in order. An element with no children
        /// gives an empty list.
        /// </summary>
        private List<string> GetSearchScopes(XmlElement element)
        {
            var searchScopes = new List<string>();
            if (element != null && element.ChildNodes.Count > 0)
            {
                foreach (var child in element.ChildNodes)
                {
                    searchScopes.Add((child as XmlElement).GetAttribute(RequestConst.VALUE));
                }
            }
            return searchScopes;
        }
    }
    /// <summary>
    /// One point of the time series: the hit count and the time text exactly as the server sent it.
    /// </summary>
    public class SearchUsageTimeResultDto
    {
        public int hits;
        public string time;
        public SearchUsageTimeResultDto()
        { 
            
        }

        /// <summary>
        /// Reads name/value children like the other DTOs. When present, hits must parse as an int.
        /// </summary>
        public SearchUsageTimeResultDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (var child in dataElement.ChildNodes)
                {
                    switch ((child as XmlElement).GetAttribute(RequestConst.NAME))
                    {
                        case "hits":
                            this.hits = int.Parse((child as XmlElement).GetAttribute(RequestConst.VALUE));
                            break;
                        case "time":
                            this.time = (child as XmlElement).GetAttribute(RequestConst.VALUE);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
    public class ReportCenterTableDataDto
    {
        public List<SearchUsageAspectResultDto> onePageData;
        public Dictionary<string, List<filterableColumnsDto>> filterableColumns;
        /// <summary>
        /// Defaults to 1, so a table of ten rows or fewer still reports one page.
        /// </summary>
        public int totalPageNumber = 1;

        /// <summary>
        /// Builds the distinct values of four columns, in the order first seen, each marked as
        /// checked. For example, rows with orders 1, 2, 1 give the order values "1" and "2". It
        /// does not set the filterableColumns field; callers assign the result. A null or empty
        /// list returns a dictionary with no keys.
        /// </summary>
        public Dictionary<string, List<filterableColumnsDto>> SetfilterableColumns(List<SearchUsageAspectResultDto> onePageDataList)
        {
            var filterableColumns = new Dictionary<string, List<filterableColumnsDto>>();
            if (onePageDataList != null && onePageDataList.Count>0)
            {
                var orderList = new List<filterableColumnsDto>();
                var searchTermList = new List<filterableColumnsDto>();
                var occurenceList = new List<filterableColumnsDto>();
                var searchScopeList = new List<filterableColumnsDto>();
                foreach (var data in onePageDataList)
                {
                    var filterOrder = new filterableColumnsDto();
                    filterOrder.check = true;
                    filterOrder.value = data.order.ToString();
                    var filterTerm = new filterableColumnsDto();
                    filterTerm.check = true;
                    filterTerm.value = data.searchTerm.ToString();
                    var filterOccurence = new filterableColumnsDto();
                    filterOccurence.check = true;
                    filterOccurence.value = data.occurence.ToString();
                    var filterScopes = new filterableColumnsDto();
                    filterScopes.check = true;
                    // A row's scope list becomes one value joined with a comma and a space, so A
                    // and B give "A, B". A null list gives an empty string.
                    filterScopes.value = data.searchScopes != null ? string.Join(", ", data.searchScopes.ToArray()) : string.Empty;
                    // Contains uses filterableColumnsDto.Equals, which compares only value, so
                    // repeated values are skipped.
                    if (!orderList.Contains(filterOrder))
                    {
                        orderList.Add(filterOrder);
                    }
                    if (!searchTermList.Contains(filterTerm))
                    {
                        searchTermList.Add(filterTerm);
                    }
                    if (!occurenceList.Contains(filterOccurence))
                    {
                        occurenceList.Add(filterOccurence);
                    }
                    if (!searchScopeList.Contains(filterScopes))
                    {
                        searchScopeList.Add(filterScopes);
                    }
                }
                filterableColumns.Add("order",orderList);
                filterableColumns.Add("searchTerm", searchTermList);
                filterableColumns.Add("occurence", occurenceList);
                filterableColumns.Add("searchScopes", searchScopeList);
            }
            return filterableColumns;
        }
    }

    /// <summary>
    /// A single filter choice. Equality and the hash code use only value, so check has no effect on
    /// duplicate detection.
    /// </summary>
    public class filterableColumnsDto
    {
        public string value;
        public bool check;
        /// <summary>
        /// Any object that is not a filterableColumnsDto, including null, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
           var other = obj as filterableColumnsDto;
           return other != null && this.value.Equals(other.value);
        }
        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }
    }
    /// <summary>
    /// Holds the query settings that GetRequestDtoFromXmlElement reads from request attributes and
    /// that are passed on to RequestMessageWrapper.
    /// </summary>
    public class SearchUsageRequestDto
    {
        public string AgentId;
        public int SearchAspect;
        public string From;
        public string To;
        public int SortBy;
        public int ShowTop;
        public int SearchScopeTop;
        public bool Filtered;
        public List<string> SearchScopes;

        public SearchUsageRequestDto()
        { 
            
        }
    }
}
