/*
 * Hosts a network chart on a web part page and answers the chart's form posts with a shared result
 * object. OnInit hooks Page_Load, CreateChildControls adds the script and style links to the page
 * header, and Render writes the language variable, the startup call and the chart container. When
 * a post carries the update field, HandleRequest finds a RequestType name inside the text and
 * passes the matching builder to WebPartUtility.GetDataObjectFromServer. Each builder turns XML
 * into a NetworkResultDtoObject whose ActionType string tells which fields it filled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using JalnoRia;
using System.Web;

namespace ElsaRio
{
    [Guid("581d858d-28c4-440a-bb08-b27838e1ad58")]
    public class NetworkWebpart : GaldaLorWebPartBase
    {
        /// <summary>
        /// Being static readonly, the resource is resolved once, when the type is first used, from
        /// the language at that moment, and then shared by every instance.
        /// </summary>
        private static readonly Resource m_Resource= I18NHelper.GetLocalizedResource(WebPartUtility.Language);
        public NetworkWebpart()
        {
            // All lets every property of the part be written out when the web part is exported.
            this.ExportMode = WebPartExportMode.All;
        }

        protected override void OnInit(EventArgs e)
        {
            // Subscribing here, before the page's Load phase, is what makes Page_Load run for each
            // request that reaches this part.
            Page.Load += Page_Load;
            base.OnInit(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {

            // The script sets a global languageNumber and calls InitNetWorkLanguageResource with
            // this control's UniqueID once the window loads, so the client can identify this part.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language + "'</script>");
            writer.Write("<script>window.onload=function(){InitNetWorkLanguageResource('" + this.UniqueID + "');}</script>");
            writer.Write("<div style=\"width:100%;\">");
            writer.Write("   <div id=\"connections\">");
            writer.Write("</div>");
            base.Render(writer);
        }


        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // The links are concatenated in this order into one literal control. Page.Header is
            // null unless the page has a server-side head, so this step needs one.
            var jsLink = new LiteralControl(WebPartUtility.LinkJavaScript("AGL/AGL_Util.js")
              + WebPartUtility.LinkJavaScript("AGL/AGL_Language.js")
              + WebPartUtility.LinkJavaScript("AGL/AGL_NetWorkChart.js")
              + WebPartUtility.LinkJavaScript("Client/scripts/RC/NetworkClientCore.js")
              + WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js")
              + WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js")
              + WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js")
              + WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js")
              + WebPartUtility.LinkJavaScript("ReportCenterLanguageResource.js")
              + WebPartUtility.LinkJavaScript("widget/PopUpDetailBar.js")
              + WebPartUtility.LinkJavaScript("widget/ReportCenterPage.js")
              + WebPartUtility.LinkJavaScript("widget/ReportCenterTable.js")
              + WebPartUtility.LinkCss("AGL/AGL.css")
              + WebPartUtility.LinkCss("infrastructure/realtimemonitor/Network/Networking.css")
              +WebPartUtility.LinkCss("ReportCenterMain.css"));
            Page.Header.Controls.Add(jsLink);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // The two checks are independent: a single post can both run a request and start an
            // export.
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]))
            {
                HandleRequest(Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING]);
            }
            if (!string.IsNullOrEmpty(Page.Request.Form[RequestConst.EXPORT_TYPE_STRING]))
            {
                // The export type posted by the client is passed on together with the fixed
                // networking report name.
                WebPartUtility.ExportToDataSheet(Page.Response, Page.Request.Form[RequestConst.EXPORT_TYPE_STRING], RequestConst.NORREZO_REPORT_RDL_NETWORKING);
            }
        }

        /// <summary>
        /// Handle the request from js
        /// </summary>
        /// <param name="request"></param>
        public object HandleRequest(string request)
        {
            // Any exception from the builders is caught and dropped, so a failing request returns
            // null.
            object obj = null;
            try
            {
                RequestType type = HandleRequestType(request);
                switch (type)
                {
                    case RequestType.NetworkRequest:
                        obj = WebPartUtility.GetDataObjectFromServer(type, GetDtoData);
                        break;
                    case RequestType.NetworkAgentRequest:
                        obj = WebPartUtility.GetDataObjectFromServer(type, GetNetworkAgentDtoData);
                        break;
                    case RequestType.NetworkInitialLanguageResourceRequest:
                        // The server name and port are stored in the static field before the
                        // result is built, so other code reading mServerInfo sees the latest
                        // lookup.
                        ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
                        // ActionType 5 carries the localized resource and the report server info,
                        // with no network data.
                        obj = new NetworkResultDtoObject { NorreZoReportServer = ReportCenterMessage.mServerInfo, NetworkResource = m_Resource, ActionType = "5" };
                        break;
                        case RequestType.NetworkExportToDataSheetRequest:
                            obj = WebPartUtility.GetDataObjectFromServer(type, NetworkExportToDataSheetDtoData);
                        break;
                    default:
                        // With a default value and the four names it checks, HandleRequestType
                        // returns only the four values handled above.
                        obj = WebPartUtility.GetDataObjectFromServer(RequestType.NetworkRequest);
                        break;
                }
            }
            catch
            {
                
            }
            return obj;
        }

        /// <summary>
        /// Handle the request type
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static RequestType HandleRequestType(string request)
        {
            // An empty request, or one that names no known type, falls back to
            // NetworkAgentRequest.
            var requestType = RequestType.NetworkAgentRequest;
            try
            {
                if (!string.IsNullOrEmpty(request))
                {
                    // The checks run in order and the first name found in the text wins. For
                    // example, a request holding "NetworkRequest" but not "NetworkAgentRequest"
                    // selects NetworkRequest.
                    if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.NetworkAgentRequest)))
                    {
                        requestType = RequestType.NetworkAgentRequest;
                    }
                    else if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.NetworkRequest)))
                    {
                        requestType = RequestType.NetworkRequest;
                    }
                    else if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.NetworkInitialLanguageResourceRequest)))
                    {
                        requestType = RequestType.NetworkInitialLanguageResourceRequest;
                    }
                    else if (request.Contains(Enum.GetName(typeof(RequestType), RequestType.NetworkExportToDataSheetRequest)))
                    {
                        requestType = RequestType.NetworkExportToDataSheetRequest;
                    }
                    // Every non-empty request is passed to HandleRequestArgs, whether or not a
                    // name matched.
                    WebPartUtility.HandleRequestArgs(request);
                }
                
            }
            catch
            {
                
            }
            return requestType;
        }

        /// <summary>
        /// Builds the ActionType 3 result, which carries only the update status read from the
        /// element, and logs a warning or an info line depending on that status.
        /// </summary>
        private object NetworkExportToDataSheetDtoData(XmlElement dataElement)
        {
            var dtoObj = new NetworkResultDtoObject();
            dtoObj.NetworkUpdateDataBase = new NetworkUpdateReportDatabaseObject(dataElement);
            dtoObj.ActionType = "3";
            if (dtoObj.NetworkUpdateDataBase.UpdateOk == false)
            {
                WebPartUtility.m_Log.Warn("Update network data to database has error occured,Please review the norrezo logs for more information");
            }
            else
            {
                WebPartUtility.m_Log.Info("Update network data to database Ok");
            }
            return dtoObj;
        }

        /// <summary>
        /// Get data transfer object from server.
        /// </summary>
        /// <param name="dataElement"> Network data element.</param>
        /// <returns> Network dto object.</returns>
        private static object GetDtoData(XmlElement dataElement)
        {
            var dtoObj = new NetworkResultDtoObject();
            var networkList = new List<NetworkInfo>();
            // A null element or one with no children gives an empty list, not null.
            if (dataElement!=null&&dataElement.ChildNodes != null && dataElement.ChildNodes.Count != 0)
            {
                foreach (XmlElement element in dataElement.ChildNodes)
                {
                    // A child that fails to convert is logged and skipped, so the other children
                    // are still returned.
                    try
                    {
                        networkList.Add(new NetworkInfo(element));
                    }
                    catch (Exception ex)
                    {
                        WebPartUtility.m_Log.Error(string.Format("Initial network information error,with message [{0}]", ex.ToString()));
                    }
                }
            }
            dtoObj.ActionType = "2";
            dtoObj.NetworkInfoList = networkList;
            return dtoObj;
        }

        /// <summary>
        /// Same pattern as GetDtoData, but it builds Agent objects for an ActionType 1 result. A
        /// child that fails to convert is dropped without logging.
        /// </summary>
        private static object GetNetworkAgentDtoData(XmlNode dataElement)
        {
            var dtoObj = new NetworkResultDtoObject();
            var networkAgentList = new List<Agent>();
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count != 0)
            {
                foreach (XmlElement element in dataElement.ChildNodes)
                {
                    try
                    {
                        networkAgentList.Add(new Agent(element));
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            dtoObj.ActionType = "1";
            dtoObj.NetworkAgentList = networkAgentList;
            return dtoObj;
        }


    }

    /// <summary>
    /// Holds one network adapter row as raw strings taken from XML. Values such as speed and
    /// utilization are not parsed or checked.
    /// </summary>
    public class NetworkInfo
    {
        private string m_AdapterName;
        private string m_AgentId;
        private string m_LinkSpeed;
        private string m_NetworkUtilization;
        private string m_State;
        private string m_AgentHostName;
        private string m_AdapterType;
        private string m_AdapterTypeId;
        public string State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public string NetworkUtilization
        {
            get { return m_NetworkUtilization; }
            set { m_NetworkUtilization = value; }
        }

        public string LinkSpeed
        {
            get { return m_LinkSpeed; }
            set { m_LinkSpeed = value; }
        }

        public string AgentId
        {
            get { return m_AgentId; }
            set { m_AgentId = value; }
        }

        public string AdapterName
        {
            get { return m_AdapterName; }
            set { m_AdapterName = value; }
        }
        public string AgentHostName
        {
            get { return m_AgentHostName; }
            set { m_AgentHostName = value; }
        }

        public string AdapterType
        {
            get { return m_AdapterType; }
            set { m_AdapterType = value; }
        }

        public string AdapterTypeId
        {
            get { return m_AdapterTypeId; }
            set { m_AdapterTypeId = value; }
        }

        public NetworkInfo()
        {
        }

        /// <summary>
        /// Each child element's name attribute picks a field and its value attribute is stored
        /// there. For example, name="linkSpeed" value="1000" sets LinkSpeed to "1000". Unknown
        /// names are ignored, a repeated name keeps the last value, and a missing value attribute
        /// gives an empty string. Fields with no matching child stay null.
        /// </summary>
        public NetworkInfo(XmlNode dataElement)
        {
            if (dataElement!=null && dataElement.ChildNodes!=null    && dataElement.ChildNodes.Count != 0)
            {
                foreach (XmlElement element in dataElement.ChildNodes)
                {
                    if (element.GetAttribute("name")=="adapterName")
                    {
                        m_AdapterName = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "netWorkUtilization")
                    {
                        m_NetworkUtilization = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "agentId")
                    {
                        m_AgentId = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "linkSpeed")
                    {
                        m_LinkSpeed = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "state")
                    {
                        m_State = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "adapterType")
                    {
                        m_AdapterType = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "agentHostName")
                    {
                        m_AgentHostName = element.GetAttribute("value");
                    }
                    else if (element.GetAttribute("name") == "adapterTypeId")
                    {
                        m_AdapterTypeId = element.GetAttribute("value");
                    } 
                }
            }
        }
    }
    /// <summary>
    /// Carries the single success flag from a database update reply.
    /// </summary>
    public class NetworkUpdateReportDatabaseObject
    {
        private bool updateOk;

        public bool UpdateOk
        {
            get { return updateOk; }
            set { updateOk = value; }
        }

        /// <summary>
        /// UpdateOk becomes true only when the value attribute is exactly "1". A null element, a
        /// missing attribute or any other text leaves it false.
        /// </summary>
        public NetworkUpdateReportDatabaseObject(XmlElement dataElement)
        {
            if (dataElement != null)
            {
                if (string.Equals("1", dataElement.GetAttribute("value")))
                {
                    updateOk = true;
                }
            }

        }
    }

    /// <summary>
    /// One result type serves every request. ActionType tells the client which fields are set: 1
    /// agents, 2 network info, 3 update status, 5 resource and server. The other fields stay null.
    /// </summary>
    public class NetworkResultDtoObject
    {
        public List<Agent> NetworkAgentList;
        public List<NetworkInfo> NetworkInfoList;

        public NetworkUpdateReportDatabaseObject NetworkUpdateDataBase;

        public Resource NetworkResource;
        public string ActionType;
        public ServerInfo NorreZoReportServer;
    }

}
