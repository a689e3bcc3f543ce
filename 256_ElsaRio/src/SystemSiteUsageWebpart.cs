/*
 * Renders the site usage page shell and relays its XML requests to a report server. Page_Load runs
 * on each request: it assigns a fresh session id, passes any posted update-database XML to
 * HandleRequest, and starts a data-sheet export when an export type is posted. HandleRequest reads
 * the request's type attribute and dispatches it. Branches that call the server go through
 * GetSystemSiteUsageDtoFromServer, which builds a service call in HandleRealRequestString, sends
 * it through ReportCenterMessage, and hands the reply's RemotingResult element to a parser
 * delegate that fills a SystemSiteUsageResponseDto. State shared across requests lives in statics:
 * WebPartUtility.m_IsFristTime and ReportCenterMessage's server info and URLs, set by the
 * language-resource request and read by later data-list requests.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using System.Xml;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;

namespace ElsaRio
{
    /// <summary>
    /// This class is used to render the System Site Usages page.
    /// </summary>
    public class SystemSiteUsageWebpart : JalnoRia.GaldaLorWebPartBase
    {
        /// <summary>
        ///  language resource.
        /// </summary>
        private readonly static Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);
        /// <summary>
        /// Held per instance, so each request's part keeps its own value; Page_Load sets it, and
        /// Render writes it.
        /// </summary>
        private string sessionID;
        /// <summary>
        /// Export mode All lets SharePoint include every property of this part when the part is
        /// exported.
        /// </summary>
        public SystemSiteUsageWebpart()
        {
            this.ExportMode = WebPartExportMode.All;
        }

        protected override void OnInit(EventArgs e)
        {
            // Subscribing before the page's Load event fires makes Page_Load run on every request
            // and set sessionID before Render writes it into the page script.
            Page.Load += new EventHandler(Page_Load);
            base.OnInit(e);
        }

        void Page_Load(object sender, EventArgs e)
        {
            // A new GUID is made on every load, postbacks included, so each served page gets a
            // different session id.
            sessionID = Guid.NewGuid().ToString();
            // A non-empty update-database field carries a full request XML document, and it goes
            // through the same dispatch as any other request type; the DTO that HandleRequest
            // returns is not written to the response here.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                this.HandleRequest(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // The export parameter string starts from the site-usage report constant. When the
                // client also posts dataSheetParameters, "_Site Usage," and those values are
                // appended, so a posted value of "a,b" yields the constant followed by "_Site
                // Usage,a,b".
                string reserveDateSheetParameters = RequestConst.NORREZO_REPORT_RDL_SITE_USAGE;
                if (!string.IsNullOrEmpty(Page.Request.Form["dataSheetParameters"])) { reserveDateSheetParameters = reserveDateSheetParameters + "_Site Usage," + Page.Request.Form["dataSheetParameters"]; }
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], reserveDateSheetParameters);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // These two globals are written before the markup so page scripts can read the
            // language number and the session id assigned in Page_Load.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "';" +
                            "var sessionID = '" + sessionID + "'</script>");

            writer.Write("<div style=\"margin-left:11px;overflow-x:hidden;width:100%\">");
            writer.Write("    <table style=\"table-layout:fixed;\">");
            writer.Write("        <tr><td style=\"font-size:15px;color:#11aadd;font-weight:bold;font-style:italic;vertical-align:top; padding-top:7px\"><span style='margin-left:15px;'>" + m_Resource.SiteUsageSiteUsageString + ":</span></td></tr>");
            writer.Write("        <tr height=\"8px\"><td> </td></tr>");
            // The siteUsageTables div is emitted empty; the server writes no usage rows into it.
            writer.Write("        <tr><td style=\"font-size:13px;font-weight:bold\"><div id=\"siteUsageTables\" style=\"margin-left:15px\"></div></td></tr>");
            writer.Write("    </table>");
            writer.Write("</div>");

            // Assigning window.onload replaces any earlier handler set the same way; the handler
            // passes this part's UniqueID to InitLanauageResource.
            writer.Write("<script language='javascript'>window.onload=function(){ InitLanauageResource('" + this.UniqueID + "'); }</script>");
            // base.Render runs last, so any output from the base class follows this part's markup.
            base.Render(writer);
        }

        protected override void CreateChildControls()
        {
            // Base child controls are created first, and then the link tags are added to the page
            // header. This needs the page to have a server-side head element, because Page.Header
            // is null otherwise.
            base.CreateChildControls();
            LiteralControl scriptControl = new LiteralControl(
                WebPartUtility.LinkCss("ReportCenterMain.css") +
                WebPartUtility.LinkCss("infrastructure/realtimemonitor/SystemSiteUsage/SystemSiteUsage.css") +
                WebPartUtility.LinkCss("AUI/css/AUICoreBlue.css") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/SystemSiteUsageClientCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +

                WebPartUtility.LinkJavaScript("AUI/lib/AUICore.js") +
                WebPartUtility.LinkJavaScript("AUI/lib/AUI_UI.js") +
                WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/SystemSiteUsage/SystemSiteUsageTable.js") +
                WebPartUtility.LinkJavaScript("ReportCenterLanguageResource.js")
                );
            Page.Header.Controls.Add(scriptControl);
        }

        /// <summary>
        /// Takes a request XML string whose root element has a type attribute naming a RequestType
        /// member, matched case-insensitively. Malformed XML makes LoadXml throw XmlException, and
        /// an unknown type makes Enum.Parse throw ArgumentException. Each branch fills a different
        /// set of fields on the returned DTO, and its ActionType shows which: "5" for language
        /// resources, "1" from the scope parser, "2" from the data-list parser, "3" for database
        /// updates. A type the switch does not handle returns an empty DTO.
        /// </summary>
        public object HandleRequest(string request)
        {
            SystemSiteUsageResponseDto result = new SystemSiteUsageResponseDto();
            XmlDocument requestXmlDocument = new XmlDocument();
            // External references are not resolved while the request is parsed.
            requestXmlDocument.XmlResolver = null;
            requestXmlDocument.LoadXml(request);
            string requestTypeString = requestXmlDocument.DocumentElement.GetAttribute("type");
            RequestType type = (RequestType)Enum.Parse(typeof(RequestType), requestTypeString, true);

            switch (type)
            {
                case RequestType.SystemSiteUsageLanguageResourceRequest:
                    // if WebPart mode is "ONLY_SITE_COLLECTION", get current site's URL and "ReportCenterMessage.SiteUrl" should be replaced
                    // with this value.
                    ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
                    // Setting the shared flag to true makes GetCurrentSystemSiteUsageDataList
                    // replace the incoming request with its built-in default query. The scope and
                    // data-list branches reset the flag to false before their own server calls.
                    WebPartUtility.m_IsFristTime = true;
                    result.LanguageResource = m_Resource;
                    // This mode check reads the localized resource's server settings, while the
                    // data-list branch checks ReportCenterMessage.mServerInfo instead.
                    if (result.LanguageResource.NorreZoReportServer.WebPartMode == "ONLY_SITE_COLLECTION")
                    {
                        SPSecurity.RunWithElevatedPrivileges(delegate
                        {
                            SPSite spSite = SPContext.Current.Site;
                            {
                                string currentSiteUrl = spSite.Url;
                                ReportCenterMessage.SiteUrl = currentSiteUrl;
                                // Stores the site URL and the first alternate URL of the site's
                                // web application in shared static fields;
                                // GetCurrentSystemSiteUsageDataList later reads SiteUrl to build
                                // the site name.
                                ReportCenterMessage.WebAppUrl = spSite.ContentDatabase.WebApplication.AlternateUrls[0].Uri.ToString();
                                // GetCurrentSystemSiteUsageDataList fills and returns the same
                                // DTO, so the LanguageResource assigned above is kept.
                                result = GetCurrentSystemSiteUsageDataList(result, requestXmlDocument);
                            }
                        });
                    }

                    // This is set after the data-list call, so it overrides the "2" that
                    // GetCurrentSystemSiteUsageDataList copied from the parser.
                    result.ActionType = "5";
                    break;
                case RequestType.SystemSiteUsageScopeRequest:
                    WebPartUtility.m_IsFristTime = false;
                    // No request parameters are sent for profiles. If the reply is empty or lacks
                    // the expected shape, result becomes null and null is returned.
                    result = GetSystemSiteUsageDtoFromServer(type, null, GetSystemSiteUsageScopeProfileListDto) as SystemSiteUsageResponseDto;
                    break;
                case RequestType.SystemSiteUsageDataListRequest:
                    WebPartUtility.m_IsFristTime = false;
                    // In site-collection mode, only the current site's data is returned, built
                    // from the request as posted, because the flag was just cleared.
                    if (ReportCenterMessage.mServerInfo.WebPartMode == "ONLY_SITE_COLLECTION")
                    {
                        result = GetCurrentSystemSiteUsageDataList(result, requestXmlDocument);
                    }
                    else
                    {
                        //1.Get the site's URL and TITLE that you select on the Site-Usage page.
                        SystemSiteUsageResponseDto resultSytemSiteUsageSiteUrlAndTitleDto = GetSystemSiteUsageDtoFromServer(RequestType.SystemSiteUsageSitesUrlAndTitleRequest, requestXmlDocument.DocumentElement, GetSystemSiteUsageSiteUrlAndTitleDto) as SystemSiteUsageResponseDto;

                        //2.Get site usage data from the server database.
                        SystemSiteUsageResponseDto resultSystemSiteListDto = GetSystemSiteUsageDtoFromServer(type, requestXmlDocument.DocumentElement, GetSystemSiteUsageDataListDto) as SystemSiteUsageResponseDto;

                        // Both server calls must return a parsed DTO; if either yields null,
                        // dereferencing it here or below throws NullReferenceException.
                        result.ActionType = resultSystemSiteListDto.ActionType;

                        //After getting all data, we should add them to "ReportSiteUsageSitesAndTitleResultDto" and "ReportSiteUsageResultDtoList"
                        result.ReportSiteUsageSitesAndTitleResultDto = resultSytemSiteUsageSiteUrlAndTitleDto.ReportSiteUsageSitesAndTitleResultDto;
                        result.ReportSiteUsageResultDtoList = resultSystemSiteListDto.ReportSiteUsageResultDtoList;
                    }
                    break;
                case RequestType.SystemSiteUsageUpdateDataBase:
                    // The update reply is parsed with the scope-profile parser, so any scope and
                    // user lists in it are filled as for a scope request. Its ActionType "1" is
                    // then overwritten with "3".
                    result = GetSystemSiteUsageDtoFromServer(type, requestXmlDocument.DocumentElement, GetSystemSiteUsageScopeProfileListDto) as SystemSiteUsageResponseDto;
                    result.ActionType = "3";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Produces the data list for the single site stored in ReportCenterMessage.SiteUrl. On the
        /// first call after a language-resource request, the caller's XmlDocument is reloaded with
        /// a default query that keeps only its sessionID: top 10 for each of the ten categories,
        /// clearSession false, userMode 0, siteUsageType 0, intervalType 2, intervalValue 30. That
        /// query holds every attribute SystemSiteUsageRequestParaDto requires. The given result DTO
        /// is filled and returned rather than replaced.
        /// </summary>
        private SystemSiteUsageResponseDto GetCurrentSystemSiteUsageDataList(SystemSiteUsageResponseDto result, XmlDocument requestXmlDocument)
        {
            if (WebPartUtility.m_IsFristTime)
            {
                string xmlStr = "<Request type=\"SystemSiteUsageDataListRequest\" sessionID=\"" + requestXmlDocument.DocumentElement.GetAttribute("sessionID") + "\" " +
                    "profileId=\"\" topHitSitesAllTime=\"10\" topHitSitesRecent=\"10\" topHitPagesAllTime=\"10\" " +
                    "topHitPagesRecent=\"10\" topUsersAllTime=\"10\" topUsersRecent=\"10\" topHitListsAllTime=\"10\" topHitListsRecent=\"10\" " +
                    "topHitItemsAllTime=\"10\" topHitItemsRecent=\"10\" clearSession=\"false\" userMode=\"0\" usernames=\"\" " +
                    "siteUsageType=\"0\" intervalType=\"2\" intervalValue=\"30\" />";
                // LoadXml replaces the whole content of the caller's document, so HandleRequest's
                // requestXmlDocument also holds the default query afterwards.
                requestXmlDocument.LoadXml(xmlStr);
            }
            SystemSiteUsageResponseDto resultSystemSiteListDto = GetSystemSiteUsageDtoFromServer(RequestType.SystemSiteUsageDataListRequest, requestXmlDocument.DocumentElement, GetSystemSiteUsageDataListDto) as SystemSiteUsageResponseDto;
            result.ActionType = resultSystemSiteListDto.ActionType;

            string siteName = "";
            // The site name is the last path segment, and only for URLs containing "/sites/". A
            // URL ending in /sites/team yields "team", while a URL without that segment leaves the
            // name empty.
            if (ReportCenterMessage.SiteUrl.IndexOf("/sites/") > -1)
            {
                siteName = ReportCenterMessage.SiteUrl.Substring(ReportCenterMessage.SiteUrl.LastIndexOf('/') + 1);
            }

            ReportSiteUsageSitesAndTitleResultDto resultSytemSiteUsageSiteUrlAndTitleDto = new ReportSiteUsageSitesAndTitleResultDto();
            // Exactly one entry goes into each list, which keeps them aligned by position;
            // nodeTitleList receives the full site URL here, not a title.
            resultSytemSiteUsageSiteUrlAndTitleDto.nodeTitleList.Add(ReportCenterMessage.SiteUrl);
            resultSytemSiteUsageSiteUrlAndTitleDto.siteNameList.Add(siteName);

            result.ReportSiteUsageSitesAndTitleResultDto = resultSytemSiteUsageSiteUrlAndTitleDto;
            result.ReportSiteUsageResultDtoList = resultSystemSiteListDto.ReportSiteUsageResultDtoList;
            return result;
        }

        /// <summary>
        /// Wraps ReportSiteUsageSitesAndTitleResultDto parsing. A null element yields a DTO whose
        /// sites-and-title field stays null, and ActionType is not set on this path.
        /// </summary>
        private SystemSiteUsageResponseDto GetSystemSiteUsageSiteUrlAndTitleDto(XmlElement dataElement)
        {
            SystemSiteUsageResponseDto resultDto = new SystemSiteUsageResponseDto();
            if (dataElement != null)
            {
                resultDto.ReportSiteUsageSitesAndTitleResultDto = new ReportSiteUsageSitesAndTitleResultDto(dataElement);
            }
            return resultDto;
        }

        /// <summary>
        /// Parses each child of the RemotingResult element into one ReportSiteUsageResultDto, in
        /// document order. Every child must be an element, because the foreach casts each node to
        /// XmlElement and a text or comment node throws InvalidCastException. ActionType is fixed
        /// at "2".
        /// </summary>
        private SystemSiteUsageResponseDto GetSystemSiteUsageDataListDto(XmlElement systemSiteUsageListDataDto)
        {
            SystemSiteUsageResponseDto resultDto = new SystemSiteUsageResponseDto();
            resultDto.ActionType = "2";
            List<ReportSiteUsageResultDto> resultSystemSiteUsageDtoList = new List<ReportSiteUsageResultDto>();
            foreach (XmlElement childNode in systemSiteUsageListDataDto.ChildNodes)
            {
                resultSystemSiteUsageDtoList.Add(new ReportSiteUsageResultDto(childNode));
            }
            resultDto.ReportSiteUsageResultDtoList = resultSystemSiteUsageDtoList;
            return resultDto;
        }

        /// <summary>
        /// Sends the request built for type and parses the reply. The reply is used only when its
        /// root's first child is ClientWebPartResponse and that element's first child is
        /// RemotingResult; that inner element goes to GenerateObject. An empty reply, any other
        /// shape, or a null delegate returns null, and callers cast the result with as, so null
        /// passes through unchanged.
        /// </summary>
        internal object GetSystemSiteUsageDtoFromServer(RequestType type, XmlElement requestPara, GenerateObjectDelegate<object> GenerateObject)
        {
            object resultDto = null;
            string result = HandleSearchUsageRequestMessage(type, requestPara);
            XmlDocument resultXmlDocument = new XmlDocument();
            resultXmlDocument.XmlResolver = null;
            if (!string.IsNullOrEmpty(result))
            {
                // A non-empty reply that is not well-formed XML makes LoadXml throw XmlException,
                // which is not caught here.
                resultXmlDocument.LoadXml(result);
                if ((resultXmlDocument.DocumentElement.FirstChild) != null &&
                    (resultXmlDocument.DocumentElement.FirstChild.Name == "ClientWebPartResponse") &&
                    (resultXmlDocument.DocumentElement.FirstChild.FirstChild != null) &&
                    (resultXmlDocument.DocumentElement.FirstChild.FirstChild.Name == "RemotingResult") && GenerateObject!=null)
                {
                    resultDto = GenerateObject(resultXmlDocument.DocumentElement.FirstChild.FirstChild as XmlElement);
                }
            }
            return resultDto;
        }

        private string HandleSearchUsageRequestMessage(RequestType type, XmlElement requestPara)
        {
            string realXmlString = HandleRealRequestString(type, requestPara);
            return ReportCenterMessage.GetResponseMessage(realXmlString);
        }

        /// <summary>
        /// Maps each request type to a service class name and method name for
        /// RequestMessageWrapper. The profile request carries no parameters. The other three build
        /// SystemSiteUsageRequestParaDto from requestPara and also pass its sessionID attribute, so
        /// requestPara must be non-null for them. Any other type returns an empty string.
        /// </summary>
        private string HandleRealRequestString(RequestType type, XmlElement requestPara)
        {
            string requestString = string.Empty;
            SystemSiteUsageRequestParaDto requestParaDto;
            switch (type)
            {
                case RequestType.SystemSiteUsageScopeRequest:
                    requestString = RequestMessageWrapper.GetSiteUsageProfilesMessage(type,
                        "com.ralmeno.zeus.report.service.impl.usageanalytics.usermostactive.UserMostActiveServiceImpl",
                        "getAllProfilesWP");
                    break;
                case RequestType.SystemSiteUsageDataListRequest:
                    // Building the DTO parses the numeric attributes, so a missing or non-numeric
                    // one throws FormatException here, before any message is sent.
                    requestParaDto = new SystemSiteUsageRequestParaDto(requestPara);
                    requestString = RequestMessageWrapper.GetSiteUsageDataListMessage(type,
                        "com.ralmeno.zeus.report.webpart.SiteUsageAccessPoint",
                        "getSiteUsageDataWP", requestParaDto, requestPara.GetAttribute("sessionID"));
                    break;
                case RequestType.SystemSiteUsageSitesUrlAndTitleRequest:
                    requestParaDto = new SystemSiteUsageRequestParaDto(requestPara);
                    requestString = RequestMessageWrapper.GetSiteUsageDataListMessage(type,
                        "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.SiteUsageServiceImpl",
                        "getSelectedSiteCollectionInfoWP", requestParaDto, requestPara.GetAttribute("sessionID"));
                    break; 
                case RequestType.SystemSiteUsageUpdateDataBase:
                    requestParaDto = new SystemSiteUsageRequestParaDto(requestPara);
                    requestString = RequestMessageWrapper.GetSiteUsageDataListMessage(type,
                        "com.ralmeno.zeus.report.service.impl.usageanalytics.usage.SiteUsageServiceImpl",
                        "insertDataForExportWP", requestParaDto, requestPara.GetAttribute("sessionID"));
                    break;
            }
            return requestString;
        }

        /// <summary>
        /// Reads profile and user lists from the RemotingResult element. The element is reparsed
        /// into an AveMessageNode tree and attached under an empty root, so the outer loop visits
        /// it and the inner loop visits its children. A child named nodeProfiles fills ScopeList,
        /// and one named userProfiles fills UsersList. Each grandchild becomes one entry, whose
        /// Name and Id come from its children named "name" and "id"; other names are ignored. A
        /// list stays null when its node is absent.
        /// </summary>
        private SystemSiteUsageResponseDto GetSystemSiteUsageScopeProfileListDto(XmlElement scopeDtoElement)
        {
            SystemSiteUsageResponseDto resultDto = new SystemSiteUsageResponseDto();
            AveMessageNode resultRootNode = new AveMessageNode();
            resultRootNode.AddSubNode(AveMessageNode.FromXmlString(scopeDtoElement.OuterXml));
            foreach (AveMessageNode node1 in resultRootNode.ChildNodes)
            {
                foreach (AveMessageNode node in node1.ChildNodes)
                {
                    // The first child without a name attribute ends the scan of the remaining
                    // siblings, so entries after it are not read.
                    if (!(node.Attributes.ContainsKey("name"))) { break; }
                    if (node.Attributes["name"] == "nodeProfiles")
                    {
                        // A new list is created for each nodeProfiles node found, so a later
                        // node's entries replace an earlier node's.
                        resultDto.ScopeList = new List<SSU_Profile>();
                        foreach (AveMessageNode subNode in node.ChildNodes)
                        {
                            SSU_Profile scopeDto = new SSU_Profile();
                            foreach (AveMessageNode thirdNode in subNode.ChildNodes)
                            {
                                switch (thirdNode.Attributes["name"])
                                {
                                    case "name":
                                        scopeDto.Name = thirdNode.Attributes["value"];
                                        break;
                                    case "id":
                                        scopeDto.Id = thirdNode.Attributes["value"];
                                        break;
                                }
                            }
                            resultDto.ScopeList.Add(scopeDto);
                        }
                    }
                    else if (node.Attributes["name"] == "userProfiles")
                    {
                        // The same replacement rule applies to UsersList when several userProfiles
                        // nodes appear.
                        resultDto.UsersList = new List<SSU_UserFilter>();
                        foreach (AveMessageNode subNode in node.ChildNodes)
                        {
                            SSU_UserFilter scopeDto = new SSU_UserFilter();
                            foreach (AveMessageNode thirdNode in subNode.ChildNodes)
                            {
                                switch (thirdNode.Attributes["name"])
                                {
                                    case "name":
                                        scopeDto.Name = thirdNode.Attributes["value"];
                                        break;
                                    case "id":
                                        scopeDto.Id = thirdNode.Attributes["value"];
                                        break;
                                }
                            }
                            resultDto.UsersList.Add(scopeDto);
                        }
                    }
                }
            }
            resultDto.ActionType = "1";
            return resultDto;
        }
    }

    
    /// <summary>
    /// One response shape serves all request types. Which fields are filled depends on the
    /// HandleRequest branch, and ActionType carries that branch's code.
    /// </summary>
    public class SystemSiteUsageResponseDto
    {
        public string ActionType;
        public List<NameAndIdDto> SystemSiteUsageNameAndIdDtoList;
        public Resource LanguageResource;
        public List<ReportSiteUsageResultDto> ReportSiteUsageResultDtoList;
        public ReportSiteUsageSitesAndTitleResultDto ReportSiteUsageSitesAndTitleResultDto;
        public List<SSU_UserFilter> UsersList;
        public List<SSU_Profile> ScopeList;
    }

    public class SSU_UserDetail
    {
        public string department;
        public string email;
        public string jobTitle;
        public string loginName;
        public string name;
        public string picture;
        public string url;
    }

    public class SSU_Profile
    {
        public string Name;
        public string Id;
    }

    public class SSU_UserFilter
    {
        public string Name;
        public string Id;
    }

    /// <summary>
    /// Holds two lists that are read by position. The parsing constructor walks two levels: for
    /// each child of the given element, every grandchild whose name attribute is siteName or
    /// nodeTitle adds its value attribute to the matching list. The entries line up only if each
    /// child supplies both names.
    /// </summary>
    public class ReportSiteUsageSitesAndTitleResultDto
    {
        public List<string> siteNameList = new List<string>();
        public List<string> nodeTitleList = new List<string>();

        public ReportSiteUsageSitesAndTitleResultDto()
        {

        }

        public ReportSiteUsageSitesAndTitleResultDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement childNode in dataElement.ChildNodes)
                {
                    foreach (XmlElement node in childNode.ChildNodes)
                    {
                        switch (node.GetAttribute(RequestConst.NAME))
                        {
                            case "siteName":
                                this.siteNameList.Add(node.GetAttribute(RequestConst.VALUE));
                                break;
                            case "nodeTitle":
                                this.nodeTitleList.Add(node.GetAttribute(RequestConst.VALUE));
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Groups usage rankings into eleven lists, each keyed by the name attribute on a child of the
    /// given element. A child whose name matches no case is ignored, and a repeated name appends to
    /// the same list.
    /// </summary>
    public class ReportSiteUsageResultDto
    {
        public bool containNoData;
        public List<ReportSiteUsageResultSubDto> siteAllTime = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> siteLastMonth = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> pageAllTime = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> pageLastMonth = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> userAllTime = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> userLastMonth = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> listAllTime = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> listLastMonth = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> itemAllTime = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> itemLastMonth = new List<ReportSiteUsageResultSubDto>();
        public List<ReportSiteUsageResultSubDto> totalHits = new List<ReportSiteUsageResultSubDto>();

        public ReportSiteUsageResultDto()
        { }
        public ReportSiteUsageResultDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement node in dataElement.ChildNodes)
                {
                    switch (node.GetAttribute(RequestConst.NAME))
                    {
                        case "containNoData":
                            // Convert.ToBoolean accepts only "true" or "false", ignoring case. A
                            // missing value attribute reads as an empty string and throws
                            // FormatException.
                            containNoData = Convert.ToBoolean(node.GetAttribute(RequestConst.VALUE));
                            break;
                        case "siteAllTime":
                            AddAllSubDtoToList(node, siteAllTime);
                            break;
                        case "siteLastMonth":
                            AddAllSubDtoToList(node, siteLastMonth);
                            break;
                        case "pageAllTime":
                            AddAllSubDtoToList(node, pageAllTime);
                            break;
                        case "pageLastMonth":
                            AddAllSubDtoToList(node, pageLastMonth);
                            break;
                        case "userAllTime":
                            AddAllSubDtoToList(node, userAllTime);
                            break;
                        case "userLastMonth":
                            AddAllSubDtoToList(node, userLastMonth);
                            break;
                        case "listAllTime":
                            AddAllSubDtoToList(node, listAllTime);
                            break;
                        case "listLastMonth":
                            AddAllSubDtoToList(node, listLastMonth);
                            break;
                        case "itemAllTime":
                            AddAllSubDtoToList(node, itemAllTime);
                            break;
                        case "itemLastMonth":
                            AddAllSubDtoToList(node, itemLastMonth);
                            break;
                        case "totalHits":
                            AddAllSubDtoToList(node, totalHits);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each child element becomes one ReportSiteUsageResultSubDto, appended in document order
        /// to the list the caller passes.
        /// </summary>
        private void AddAllSubDtoToList(XmlElement dataElement, List<ReportSiteUsageResultSubDto> storedSubDtoList)
        {
            if (dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement childNode in dataElement.ChildNodes)
                {
                    storedSubDtoList.Add(new ReportSiteUsageResultSubDto(childNode));
                }
            }
        }
    }

    /// <summary>
    /// One ranked row: the content text, its hit count and its order position, each taken from a
    /// child element chosen by its name attribute.
    /// </summary>
    public class ReportSiteUsageResultSubDto
    {
        public string content;
        public int hits;
        public int order;

        public ReportSiteUsageResultSubDto()
        {
        }
        public ReportSiteUsageResultSubDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement node in dataElement.ChildNodes)
                {
                    switch (node.GetAttribute(RequestConst.NAME))
                    {
                        case "content":
                            content = node.GetAttribute(RequestConst.VALUE);
                            break;
                        case "hits":
                            // A missing value attribute gives an empty string, which
                            // Convert.ToInt32 rejects with FormatException; a value outside the
                            // int range throws OverflowException.
                            hits = Convert.ToInt32(node.GetAttribute(RequestConst.VALUE));
                            break;
                        case "order":
                            order = Convert.ToInt32(node.GetAttribute(RequestConst.VALUE));
                            break;
                    }
                }
            }
        }
    }

    //The parameter request dto who will be sent to server.
    public class SystemSiteUsageRequestParaDto
    {
        public string profileId;
        public int topHitSitesAllTime;
        public int topHitPagesAllTime;
        public int topUsersAllTime;
        public int topHitListsAllTime;
        public int topHitItemsAllTime;
        //RECENT_DATA
        public int topHitSitesRecent;
        public int topHitPagesRecent;
        public int topUsersRecent;
        public int topHitListsRecent;
        public int topHitItemsRecent;
        public int siteUsageType;
        public int intervalType;
        public int intervalValue;
        public bool clearSession;
        public string isExportReportLocally;
        public int userMode;
        public string usernames;
        public UserOptionDto UserOption { set; get; }

        public SystemSiteUsageRequestParaDto() { }
        /// <summary>
        /// Every numeric attribute and clearSession are required: GetAttribute returns an empty
        /// string when one is absent, and Int32.Parse or Boolean.Parse then throws FormatException.
        /// isExportReportLocally is optional and stays null when empty, and this constructor does
        /// not set UserOption. A null element leaves all fields at their defaults.
        /// </summary>
        public SystemSiteUsageRequestParaDto(XmlElement requestDataElement)
        {
            if (requestDataElement != null)
            {
                profileId = requestDataElement.GetAttribute("profileId");
                topHitSitesAllTime = Int32.Parse(requestDataElement.GetAttribute("topHitSitesAllTime"));
                topHitPagesAllTime = Int32.Parse(requestDataElement.GetAttribute("topHitPagesAllTime"));
                topUsersAllTime = Int32.Parse(requestDataElement.GetAttribute("topUsersAllTime"));
                topHitListsAllTime = Int32.Parse(requestDataElement.GetAttribute("topHitListsAllTime"));
                topHitItemsAllTime = Int32.Parse(requestDataElement.GetAttribute("topHitItemsAllTime"));
                topHitSitesRecent = Int32.Parse(requestDataElement.GetAttribute("topHitSitesRecent"));
                topHitPagesRecent = Int32.Parse(requestDataElement.GetAttribute("topHitPagesRecent"));
                topUsersRecent = Int32.Parse(requestDataElement.GetAttribute("topUsersRecent"));
                topHitListsRecent = Int32.Parse(requestDataElement.GetAttribute("topHitListsRecent"));
                topHitItemsRecent = Int32.Parse(requestDataElement.GetAttribute("topHitItemsRecent"));
                clearSession = Boolean.Parse(requestDataElement.GetAttribute("clearSession"));
                if (string.Empty != requestDataElement.GetAttribute("isExportReportLocally"))
                {
                    isExportReportLocally = requestDataElement.GetAttribute("isExportReportLocally");
                }
                siteUsageType = Int32.Parse(requestDataElement.GetAttribute("siteUsageType"));
                intervalType = Int32.Parse(requestDataElement.GetAttribute("intervalType"));
                intervalValue = Int32.Parse(requestDataElement.GetAttribute("intervalValue"));
                userMode = Int32.Parse(requestDataElement.GetAttribute("userMode"));
                usernames = requestDataElement.GetAttribute("usernames");
            }
        }
    }

    public class UserOptionDto
    {
        public static int INCLUDE_ALL = 0;

        public static int INCLUDE_USER = 1;

        public static int EXCLUDE_USER = 2;

        public int Mode { set; get; }

        public List<string> UserNames { set; get; }
    }
}
