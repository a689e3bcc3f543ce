/*
 * Builds a SharePoint web part that shows the status of a SharePoint search index, and turns XML
 * answers from a data server into result objects for the page. Render writes localized strings as
 * script variables and then a fixed HTML table: a chart iframe and empty cells, of which only the
 * ids are filled in here. CreateChildControls links the client scripts into the page header.
 * HandleRequest picks a request type by matching substrings against RequestType names, passes the
 * request to WebPartUtility, and has GetDataObjectFromServer run one of the four parsers on the
 * returned XML. The DTO classes below read child elements by their name, type and value
 * attributes, compared against RequestConst constants, and nest inside one another, with the
 * detail DTO at the top.
 */
using System;
using System.Security.Permissions;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System.Xml;
using System.Collections.Generic;
using JalnoRia;
using System.Runtime.InteropServices;

using System.Linq;
using System.Web.UI.WebControls.WebParts;

namespace ElsaRio
{
	/// <summary>
	/// GuidAttribute gives the class a fixed GUID in place of one generated from the type, so its
	/// identity stays the same across builds.
	/// </summary>
	[Guid("b0903b11-d674-4a2e-b03a-568ed346e826")]
	public class SharePointIndexStatusWebpart : GaldaLorWebPartBase
	{
        #region Constant

        /// <summary>
        /// Loaded once per instance from the current WebPartUtility.Language. Render reads it for
        /// the script variables and headings, and the language-resource request returns the whole
        /// object to the caller.
        /// </summary>
        private readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        #endregion

        #region Web Part
		
		/// <summary>
		/// Sets the export mode at construction, so it holds before any export of the part happens.
		/// </summary>
		public SharePointIndexStatusWebpart()
		{
            // WebPartExportMode.All exports every property, including those marked sensitive.
            this.ExportMode = WebPartExportMode.All;
		}

        /// <summary>
        /// Writes script blocks first and the layout table after them. Inline scripts run while the
        /// page is parsed, so these variables exist before window.onload fires.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // The language value and the three resource strings are joined directly into
            // single-quoted JavaScript literals.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "'</script>");
            writer.Write("<script> var CommonTimeStringBack ='" + m_Resource.CommonTimeString +
                "'; var SPIndexActionWebpartCrawlingSpeedStringBack='" + m_Resource.SPIndexActionWebpartCrawlingSpeedString +
                "'; var SPIndexWebpartSpeedItemsStringBack='" + m_Resource.SPIndexWebpartSpeedItemsString + "';" +
                " </script>");
            // Passes this control's UniqueID to InitLanguageResource once the page loads.
            // Assigning window.onload replaces any handler that was set earlier through the same
            // property.
            writer.Write("<script>window.onload=function(){InitLanguageResource('" + this.UniqueID + "');}</script>");

            // The server writes only the structure here. The ids below
            // (sharepoint_index_shared_provider_span, content_sources_num, content_sources,
            // crawl_settings, SearchApplicationTopology) are rendered empty or hidden, and no
            // server code fills them.
            writer.Write("<table width=\"530px\" height=\"100%\" class=\"layout_table\">");
            writer.Write("   <tr height=\"150px\">");
            writer.Write("      <td style=\"vertical-align:bottom;\">");
            // The chart is a separate page loaded into a frame named CrawlingSpeedChart.
            // GetCanvasFramePath turns the relative path into the frame's src.
            writer.Write("          <iframe name=\"CrawlingSpeedChart\" src=\"" + WebPartUtility.GetCanvasFramePath("infrastructure/realtimemonitor/SharePointIndexStatus/SharePointIndexSpeedChart.aspx") + "\" frameBorder=\"0\" width=\"570\" height=\"188\"></iframe>");
            writer.Write("      </td>");
            writer.Write("   </tr>");
            writer.Write("   <tr height=\"20px\">");
            writer.Write("      <td>");
            writer.Write("         <span id=\"sharepoint_index_shared_provider_span\" />");
            writer.Write("      </td>");
            writer.Write("   </tr> ");
            
	        // The count span starts as the digit 0 followed by the localized "defined" text, so
	        // the heading shows a zero count on first render.
	        writer.Write("   <tr height=\"20px\"><td style=\"vertical-align:bottom;\"><label class=\"major_title\">" + m_Resource.SharePointIndexStatusWebpartContentSourcesName + "</label><span class=\"major_title\" id=\"content_sources_num\">0" + m_Resource.SharePointIndexStatusWebpartDefinedName + "</span></td></tr>");
	        writer.Write("   <tr><td id=\"content_sources\"></td></tr>");
            writer.Write("   <tr height=\"20px\"><td style=\"vertical-align:bottom;\"><label id='CrawlSettingsLabel' class=\"major_title\">" + m_Resource.SharePointIndexStatusWebpartCrawlSettingsName + "</label></td></tr>");
            writer.Write("   <tr><td id=\"crawl_settings\"></td></tr>");

            //搜索应用拓扑
            writer.Write("   <tr><td id=\"SearchApplicationTopology\" style='display:none'></td></tr>");
	        writer.Write("</table>");

            // The base rendering comes after the custom table, so anything it outputs appears
            // below the table.
            base.Render(writer);
        }

        /// <summary>
        /// Puts one LiteralControl holding six script links into the page head. The browser loads
        /// them in the order they are joined here. Page.Header is null unless the page's head
        /// element runs at the server, and then this line fails.
        /// </summary>
        protected override void CreateChildControls()
        {
            LiteralControl control = new LiteralControl(WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/SharePointIndexStatus/SharePointIndexLeftTitleTable.js") +
                WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/SharePointIndexStatus/SharePointIndexStatusTable.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/SharePointIndexStatusCore.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                WebPartUtility.LinkJavaScript("ReportCenterLanguageResource.js")); //js引用
            Page.Header.Controls.Add(control);
            // The base method is called after the header scripts are added, so its child-control
            // setup runs as usual.
            base.CreateChildControls();
        }

        /// <summary>
        /// Dispatch point for data requests. Every path returns either an SPIndexResultDtoObject or
        /// null. Null comes back when any step throws, including GetRequestType on a null request,
        /// because the catch below only logs. GetRequestType always returns one of the five handled
        /// types, so the switch never leaves resultObject unset for lack of a case.
        /// </summary>
        public object HandleRequest(string request)
        {
            WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Debug, "SPIndexWebpart000001", request);
            object resultObject = null;
            try
            {
                //Agent的信息
                RequestType request1 = GetRequestType(request);
                // The first four cases hand GetDataObjectFromServer a parser for the XML it gets
                // back. The ActionType each parser stamps ("1" to "4") tells the result kinds
                // apart, and "5" marks the language answer.
                switch (request1)
                {
                    case RequestType.SharePointFarmAgentRequest:
                        resultObject = WebPartUtility.GetDataObjectFromServer(request1, GetAgentDtoData);
                        break;
                    //获得Service Provider数据
                    case RequestType.SharePointIndexServiceProviderRequest:
                        resultObject = WebPartUtility.GetDataObjectFromServer(request1, GetDtoSharePointIndexSeriveProviderData);
                        break;
                    //获得Service Provider的值数据
                    case RequestType.SharePointIndexServiceValueDataRequest:
                        resultObject = WebPartUtility.GetDataObjectFromServer(request1, GetDtoSharePointIndexServiceValueData);
                        break;
                    //获得Service Provider详细情况数据
                    case RequestType.SharePointIndexServiceDetailDataRequest:
                        resultObject = WebPartUtility.GetDataObjectFromServer(request1, GetDtoSharePointIndexServiceDetailData);
                        break;
                    //获得语言资源
                    case RequestType.SharePointIndexServiceInitialLanguageResourceRequest:
                        // Does not go through GetDataObjectFromServer. It refreshes the static
                        // ReportCenterMessage.mServerInfo, which is shared by every user of that
                        // class, and returns it together with this instance's resource set.
                        ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
                        resultObject = new SPIndexResultDtoObject
                        {
                            NorreZoReportServer = ReportCenterMessage.mServerInfo,
                            ActionType = "5",
                            SPIndexResource = m_Resource
                        };
                        break;
                }
            }
            catch (Exception e)
            {
                // Failures are logged together with the request text. resultObject is assigned
                // only as the last step of each case, so after an exception it is still null.
                WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "SPIndexWebpart000002", request, e.ToString());
            }
 
            return resultObject;
        }
        #endregion
         
        #region private
		
	    //获得请求的类型
	    private static RequestType GetRequestType(string request)
	    {
	        // Uses ordered substring checks, and the first match wins. For example, a request
	        // containing both the agent and the provider enum names is treated as an agent
	        // request. Any request that matches none of the four names counts as a value-data
	        // request.
	        RequestType requesttype;
	        //Agent
	        if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.SharePointFarmAgentRequest)))
	        {
	            requesttype = RequestType.SharePointFarmAgentRequest;
	        }
            //获得Service Provider数据
	        else if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.SharePointIndexServiceProviderRequest)))
	        {
	            requesttype = RequestType.SharePointIndexServiceProviderRequest;
	        }
            //获得Service Provider详细情况数据
	        else if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.SharePointIndexServiceDetailDataRequest)))
	        {
	            requesttype = RequestType.SharePointIndexServiceDetailDataRequest;

	        }
            //初始化语言资源
            else if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.SharePointIndexServiceInitialLanguageResourceRequest)))
            {
                requesttype = RequestType.SharePointIndexServiceInitialLanguageResourceRequest;
            }
            //获得Service Provider值数据
	        else
	        {
	            // Only value-data requests get the enum name added in front. "abc" becomes
	            // "SharePointIndexServiceValueDataRequestabc" before it is passed on. A request
	            // that already contains that name also lands here and gets the name prefixed a
	            // second time.
	            request = Enum.GetName(typeof (RequestType), RequestType.SharePointIndexServiceValueDataRequest) + request;
                requesttype = RequestType.SharePointIndexServiceValueDataRequest;
	        }
	        // Every branch reaches this call, so WebPartUtility.HandleRequestArgs gets the
	        // (possibly prefixed) request before HandleRequest asks the server for data.
	        WebPartUtility.HandleRequestArgs(request);

	        return requesttype;
	    }
	    
        /// <summary>
        /// Turns each child element into an Agent. A child whose Agent constructor throws is
        /// dropped with no log. A null or childless element gives an empty list with ActionType
        /// "1". The cast to XmlElement happens in the foreach itself, outside the try, so a
        /// non-element child such as a text node throws out of the method.
        /// </summary>
        private static object GetAgentDtoData(XmlNode dataElement)
        {
            SPIndexResultDtoObject restultOjb = new SPIndexResultDtoObject();
            List<Agent> agentList = new List<Agent>();
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement agentElement in dataElement.ChildNodes)
                {
                    try
                    {
                        agentList.Add(new Agent(agentElement));
                    }
                    catch (Exception) {}
                }
            }

            restultOjb.ActionType = "1";
            restultOjb.SPIndexAgentList = agentList;
            return restultOjb;
        }
        
        /// <summary>
        /// Same pattern as the agent parser, for provider entries. Entries that fail are logged
        /// with code SPIndexWebpart000003 and skipped, so the list may be shorter than the child
        /// count. The result is tagged "2".
        /// </summary>
        private static object GetDtoSharePointIndexSeriveProviderData(XmlElement dataElement)
        {
            SPIndexResultDtoObject restultOjb = new SPIndexResultDtoObject();
            List<SharePointIndexServiceProviderInfo> sharePointIndexSeriverProviderInfoList =
                new List<SharePointIndexServiceProviderInfo>();
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement spinexProviderdataElement in dataElement.ChildNodes)
                {
                    try
                    {
                        sharePointIndexSeriverProviderInfoList.Add(new SharePointIndexServiceProviderInfo(spinexProviderdataElement));
                    }
                    catch (Exception e)
                    {
                        WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "SPIndexWebpart000003", spinexProviderdataElement, e.ToString());
                    }
                }
            }

            restultOjb.SPIndexServiceProviderList = sharePointIndexSeriverProviderInfoList;
            restultOjb.ActionType = "2";
            return restultOjb;
        }
        
        /// <summary>
        /// Builds one value entry per child element, and entries that fail to parse are logged and
        /// skipped. The result is tagged "3". Each entry keeps only the one value attribute read by
        /// its constructor.
        /// </summary>
        private static object GetDtoSharePointIndexServiceValueData(XmlElement dataElement)
        {
            SPIndexResultDtoObject restultOjb = new SPIndexResultDtoObject();
            List<SharePointIndexServiceValueDataInfo> sharePointIndexServiceValueDataInfoList =
                new List<SharePointIndexServiceValueDataInfo>();
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0)
            {
                foreach (XmlElement valuedataElement in dataElement.ChildNodes)
                {
                    try
                    {
                        sharePointIndexServiceValueDataInfoList.Add(new SharePointIndexServiceValueDataInfo(valuedataElement));
                    }
                    catch (Exception e)
                    {
                        WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "SPIndexWebpart000004", valuedataElement, e.ToString());
                    }
                }
            }
            restultOjb.SPIndexServiceValueDataInfoList = sharePointIndexServiceValueDataInfoList;
            restultOjb.ActionType = "3";
            return restultOjb;
        }

        /// <summary>
        /// Unlike the other parsers, this passes the whole element to a single detail object
        /// instead of walking its children. The list therefore holds exactly one entry, even for a
        /// null element, because that constructor checks for null. It is empty only when the
        /// constructor throws.
        /// </summary>
        private static object GetDtoSharePointIndexServiceDetailData(XmlElement dataElement)
        {
            SPIndexResultDtoObject restultOjb = new SPIndexResultDtoObject();
            List<SharePointIndexServiceDetailDataInfo> sharePointIndexServiceDetailDataInfoList =
                new List<SharePointIndexServiceDetailDataInfo>();
                    try
                    {
                        sharePointIndexServiceDetailDataInfoList.Add(new SharePointIndexServiceDetailDataInfo(dataElement));
                    }
                    catch (Exception e)
                    {
                        WebPartUtility.m_Log.Log(WebPartCommon.JallaZa.Error, "SPIndexWebpart000005", dataElement, e.ToString());
                    }
            restultOjb.SPIndexServiceDetailDataInfoList = sharePointIndexServiceDetailDataInfoList;
            restultOjb.ActionType = "4";
            return restultOjb;
        }

        #endregion
     }

    #region dto

    /// <summary>
    /// Top of the detail tree. It holds scalar fields taken from typed value elements, a
    /// content-source list, one crawl-setting object and one topology object.
    /// </summary>
    public class SharePointIndexServiceDetailDataInfo
    {
        #region property

        private string _sharepointIndexStatusProviderName;

        public string SharepointIndexStatusProviderName
        {
            get { return _sharepointIndexStatusProviderName; }
            set { _sharepointIndexStatusProviderName = value; }
        }

        private string _sharepointCrawlingSpeed;

        public string SharepointCrawlingSpeed
        {
            get { return _sharepointCrawlingSpeed; }
            set { _sharepointCrawlingSpeed = value; }
        }

        /// <summary>
        /// Starts as an empty list, so it is not null even when no list element is present, unless
        /// the setter assigns null.
        /// </summary>
        private List<SharePointIndxContentSourceinfo> _sharePointIndexContentSourceinfoList = new List<SharePointIndxContentSourceinfo>();
        public List<SharePointIndxContentSourceinfo> SharePointIndexContentSourceinfoList
        {
            get { return _sharePointIndexContentSourceinfoList; }
            set { _sharePointIndexContentSourceinfoList = value; }
        }

        /// <summary>
        /// Stays null unless a child element has the crawl-setting DTO type and has children of its
        /// own.
        /// </summary>
        private SharePointIndexCrawlSettinginfo _sharePointIndexCrawlSetting;
        public SharePointIndexCrawlSettinginfo SharePointIndexCrawlSetting
        {
            get { return _sharePointIndexCrawlSetting; }
            set { _sharePointIndexCrawlSetting = value; }
        }

        /// <summary>
        /// Stays null unless a child element has the search-app topology DTO type and has children
        /// of its own.
        /// </summary>
        private SearchAppTopology _searchAppTopologyDto;
        public SearchAppTopology SearchAppTopologyDto
        {
            get { return _searchAppTopologyDto; }
            set { _searchAppTopologyDto = value; }
        }

        private string _sharepointAgentId;
        public string SharepointAgentId
        {
            get { return _sharepointAgentId; }
            set { _sharepointAgentId = value; }
        }

        /// <summary>
        /// Defaults to "4", the same tag the detail parser puts on its wrapper object.
        /// </summary>
        private string _actionType = "4";
        public string ActionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Parses only when the element has children. For a null or empty element every field keeps
        /// its default and the content-source list stays empty.
        /// </summary>
        public SharePointIndexServiceDetailDataInfo(XmlNode dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0)
                InitalInstance(dataElement);
        }

        /// <summary>
        /// Each child is tried against the branches in order. All of them require the element name
        /// REMOTING_DTO_NAME. Scalar branches also match on the type and name attributes, so a
        /// repeated name overwrites the earlier value. List-typed children are matched by type
        /// alone, whatever their name, and several of them add to the same list.
        /// </summary>
        private void InitalInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.Name == RequestConst.REMOTING_DTO_NAME &&
                    element.GetAttribute(RequestConst.TYPE) == RequestConst.STRING_TYPE &&
                    element.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_INDEX_SHORT_NAME)
                {
                    _sharepointIndexStatusProviderName = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.Name == RequestConst.REMOTING_DTO_NAME &&
                    element.GetAttribute(RequestConst.TYPE) == RequestConst.INTEGTER_TYPE &&
                    element.GetAttribute(RequestConst.NAME) == RequestConst.SHARE_POINT_INDEX_CRAWLING_SPEED)
                {
                    _sharepointCrawlingSpeed = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.Name == RequestConst.REMOTING_DTO_NAME &&
                    element.GetAttribute(RequestConst.TYPE) == RequestConst.STRING_TYPE &&
                    element.GetAttribute(RequestConst.NAME) == RequestConst.AGENT_ID)
                {
                    _sharepointAgentId = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.Name == RequestConst.REMOTING_DTO_NAME &&
                    (element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME ||
                    element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LINKEDLIST_NAME ||
                    element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_ARRAY_LIST_NAME)
                    && element.HasChildNodes)
                {
                    // Every child of a list element becomes an entry. A child whose type attribute
                    // is not the content-source DTO type still adds an entry, with all of its
                    // fields null, because that constructor skips parsing for it.
                    foreach(XmlElement contentSourceElement in element.ChildNodes)
                    {
                        _sharePointIndexContentSourceinfoList.Add(new SharePointIndxContentSourceinfo(contentSourceElement));
                    }
                }
                else if (element.Name == RequestConst.REMOTING_DTO_NAME &&
                    (element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_SPINDEX_CRAWL_SETTING_DTO) &&
                    element.HasChildNodes)
                {
                    // A later crawl-setting element replaces an earlier one.
                    _sharePointIndexCrawlSetting = new SharePointIndexCrawlSettinginfo(element);
                }
                else if (element.Name == RequestConst.REMOTING_DTO_NAME &&
                    (element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_SEARCH_APP_TOPOLOGY_DTO) &&
                    element.HasChildNodes)
                {
                    _searchAppTopologyDto = new SearchAppTopology(element);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// One value from a value-data answer, tagged "3" by default.
    /// </summary>
    public class SharePointIndexServiceValueDataInfo
    {
        #region property

        private string m_ActionType = "3";
        public string ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }

        private string m_DataValue;
        public string DataValue
        {
            get { return m_DataValue; }
            set { m_DataValue = value; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Reads the REMOTING_DTO_VALUE attribute, not the VALUE attribute that the other DTOs use.
        /// XmlElement.GetAttribute returns an empty string when the attribute is missing, so
        /// DataValue is null only when the element itself is null.
        /// </summary>
        public SharePointIndexServiceValueDataInfo(XmlElement dataElement)
        {
            if(dataElement!=null)
            {
                m_DataValue = dataElement.GetAttribute(RequestConst.REMOTING_DTO_VALUE);
            }
        }

        #endregion

    }

    /// <summary>
    /// One provider entry, keyed by the literal attribute names below, not by RequestConst
    /// constants.
    /// </summary>
    public class SharePointIndexServiceProviderInfo
    {
        #region property

        private string m_ActionType = "2";
        public string ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }

        private string m_AgentId;
        public string AgentId
        {
            get { return m_AgentId; }
            set { m_AgentId = value; }
        }

        private string m_SspName;
        public string SspName
        {
            get { return m_SspName; }
            set { m_SspName = value; }
        }

        private string m_SspId;
        public string SspId
        {
            get { return m_SspId; }
            set { m_SspId = value; }
        }

        private string m_SspVersion;
        public string SspVersion
        {
            get { return m_SspVersion; }
            set { m_SspVersion = value; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Enumerating an XmlElement walks its child nodes. Names not listed in the switch are
        /// ignored, and a repeated name keeps the last value. For example, two children named
        /// sspName leave the second value in SspName.
        /// </summary>
        public SharePointIndexServiceProviderInfo(XmlElement dataElement)
        {
            if (dataElement != null)
            {
                foreach (XmlElement element in dataElement)
                {
                    string xmlElementName = element.GetAttribute(RequestConst.NAME);
                    switch (xmlElementName)
                    {
                        case "agentId":
                            m_AgentId = element.GetAttribute(RequestConst.VALUE);
                            break;
                        case "sspName":
                            m_SspName = element.GetAttribute(RequestConst.VALUE);
                            break;
                        case "sspId":
                            m_SspId = element.GetAttribute(RequestConst.VALUE);
                            break;
                        case "sspVersion":
                            m_SspVersion = element.GetAttribute(RequestConst.VALUE);
                            break;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// One content source, read from children that are matched only on their name attribute.
    /// </summary>
    public class SharePointIndxContentSourceinfo
    {
        #region property

        private string _name;
        private string _nextFullCrawlTime;
        private string _nextIncrementalCrawTime;
        private string _editUrl;

        public string EditUrl
        {
            get { return _editUrl; }
            set { _editUrl = value; }
        }

        public string NextIncrementalCrawTime
        {
            get { return _nextIncrementalCrawTime; }
            set { _nextIncrementalCrawTime = value; }
        }

        public string NextFullCrawlTime
        {
            get { return _nextFullCrawlTime; }
            set { _nextFullCrawlTime = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _status;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Parses only an element with children whose type attribute equals the content-source DTO
        /// type. Any other element leaves every field null.
        /// </summary>
        public SharePointIndxContentSourceinfo(XmlElement dataElement)
        {
            if (dataElement != null &&
                dataElement.ChildNodes != null &&
                dataElement.ChildNodes.Count > 0 &&
                dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_SPINDEX_CONTENT_SOURCE_DTO))
                InitialInstance(dataElement);
        }

        /// <summary>
        /// Children are not checked for element name or type. The first name constant that matches
        /// decides which field is set, and repeated names overwrite. GetAttribute returns an empty
        /// string for a missing attribute, so Equals never runs on null here.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_NAME))
                {
                    _name = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_TYPE))
                {
                    _type = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_STATUS))
                {
                    _status = element.GetAttribute(RequestConst.VALUE);
                }
                else if(element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_NEXT_FILL_CRAWL_TIME))
                {
                    _nextFullCrawlTime = element.GetAttribute(RequestConst.VALUE);
                }
                else if(element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_NEXT_INCREMENTAL_CRAWL_TIME))
                {
                    _nextIncrementalCrawTime = element.GetAttribute(RequestConst.VALUE);
                }
                else if(element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_EDIT_URL))
                {
                    _editUrl = element.GetAttribute(RequestConst.VALUE);
                }
            }
        }

        #endregion
    }
    //搜索应用拓扑
    public class SearchAppTopologyComponent
    {
        private string _number;
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }

        private string _serverName;
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        private string _status;
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// One topology component. It reuses the content-source name constants for number, server
        /// name and status, and parses only when its type attribute is the topology-component DTO
        /// type.
        /// </summary>
        public SearchAppTopologyComponent(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0 &&
                dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_SEARCH_APP_TOPOLOGY_COMPONENT))
                InitialInstance(dataElement);
        }

        /// <summary>
        /// Children with unknown names are ignored. A repeated name keeps the last value.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_NUMBER))
                {
                    Number = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_SERVERNAME))
                {
                    ServerName = element.GetAttribute(RequestConst.VALUE);
                }
                else if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_STATUS))
                {
                    Status = element.GetAttribute(RequestConst.VALUE);
                }
            }
        }
    }

    public class AdminTopologySettingDto
    {
        private List<SearchAppTopologyComponent> _components;
        public List<SearchAppTopologyComponent> Components
        {
            get { return _components; }
            set { _components = value; }
        }

        /// <summary>
        /// Components stays null unless the element has the admin-topology DTO type and has
        /// children. When it does, the list is created before parsing, so it exists even if no
        /// component is found.
        /// </summary>
        public AdminTopologySettingDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0 &&
                dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_ADMIN_TOPOLOGY_SETTING_DTO))
            {
                Components = new List<SearchAppTopologyComponent>();
                InitialInstance(dataElement);
            }
        }

        /// <summary>
        /// Only list-typed children with children of their own are read. Each of their child
        /// elements becomes a component, even one that fails the component type check and so keeps
        /// null fields.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.Name == RequestConst.REMOTING_DTO_NAME)
                {
                    if ((element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME ||
                        element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LINKEDLIST_NAME ||
                        element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_ARRAY_LIST_NAME) &&
                        element.HasChildNodes)
                    {
                        foreach (XmlElement componentElement in element.ChildNodes)
                        {
                            Components.Add(new SearchAppTopologyComponent(componentElement));
                        }
                    }
                }
            }
        }
    }

    public class CrawlTopologySettingDto
    {
        private List<SearchAppTopologyComponent> _components;
        public List<SearchAppTopologyComponent> Components
        {
            get { return _components; }
            set { _components = value; }
        }

        private string _fullName;
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        /// <summary>
        /// Same rule as the admin DTO: Components is null unless the type matches, and an empty
        /// list when the type matches but nothing is found.
        /// </summary>
        public CrawlTopologySettingDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0 &&
                dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_CRAWL_TOPOLOGY_SETTING_DTO))
            {
                Components = new List<SearchAppTopologyComponent>();
                InitialInstance(dataElement);
            }
        }

        /// <summary>
        /// A list-typed child with children adds components, and continue skips the name check for
        /// it. Every other child, including an empty list element, falls through to the FullName
        /// check.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.Name == RequestConst.REMOTING_DTO_NAME)
                {
                    if ((element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME ||
                        element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_ARRAY_LIST_NAME ||
                        element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LINKEDLIST_NAME) &&
                        element.HasChildNodes)
                    {
                        foreach (XmlElement componentElement in element.ChildNodes)
                        {
                            Components.Add(new SearchAppTopologyComponent(componentElement));
                        }
                        // Without this continue, the list element itself would also be tested for
                        // the full-name key.
                        continue;
                    }
                }
                if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_FULLNAME))
                {
                    FullName = element.GetAttribute(RequestConst.VALUE);
                }
            }
        }
    }

    public class PartitionTopogySettingDto
    {
        private List<SearchAppTopologyComponent> _components;
        public List<SearchAppTopologyComponent> Components
        {
            get { return _components; }
            set { _components = value; }
        }

        private string _fullName;
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Components is created only when the element is the partition DTO type and has children.
        /// </summary>
        public PartitionTopogySettingDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0 &&
                dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_PARTITION_TOPOGY_SETTING_DTO))
            {
                Components = new List<SearchAppTopologyComponent>();
                InitialInstance(dataElement);
            }
        }

        /// <summary>
        /// Works like the crawl-topology parser, with an extra Id field. A child that is neither a
        /// filled list nor one of the two named values is ignored.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.Name == RequestConst.REMOTING_DTO_NAME)
                {
                    if ((element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LIST_NAME ||
                        element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_LINKEDLIST_NAME ||
                        element.GetAttribute(RequestConst.TYPE) == RequestConst.REMOTING_RESULT_TYPE_JAVE_LANG_ARRAY_LIST_NAME) &&
                        element.HasChildNodes)
                    {
                        foreach (XmlElement componentElement in element.ChildNodes)
                        {
                            Components.Add(new SearchAppTopologyComponent(componentElement));
                        }
                        continue;
                    }
                }
                if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_FULLNAME))
                {
                    FullName = element.GetAttribute(RequestConst.VALUE);
                }
                else if(element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_ID))
                {
                    Id = element.GetAttribute(RequestConst.VALUE);
                }
            }
        }
    }

    public class StorageSettingDto
    {
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _serverName;
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        /// <summary>
        /// Parses only a storage-setting DTO element with children. Otherwise Type, Name and
        /// ServerName stay null.
        /// </summary>
        public StorageSettingDto(XmlElement dataElement)
        {
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count > 0 &&
                dataElement.GetAttribute(RequestConst.TYPE).Equals(RequestConst.REMOTING_DTO_TYPE_JAVA_DTO_STORAGE_SETTING_DTO))
            {
                InitialInstance(dataElement);
            }
        }

        /// <summary>
        /// Matches children by name attribute alone, checking name, server name and then type in
        /// that order. A repeated name keeps the last value.
        /// </summary>
        private void InitialInstance(XmlNode dataElement)
        {
            foreach (XmlElement element in dataElement.ChildNodes)
            {
                if (element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_NAME))
                {
                    Name = element.GetAttribute(RequestConst.VALUE);
                }
                else if(element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_SERVERNAME))
                {
                    ServerName = element.GetAttribute(RequestConst.VALUE);
                }
                else if(element.GetAttribute(RequestConst.NAME).Equals(RequestConst.SHARE_POINT_CONTENT_SOURCE_TYPE))
                {
                    Type = element.GetAttribute(RequestConst.VALUE);
                }
            }
        }
    }

    #endregion
}
