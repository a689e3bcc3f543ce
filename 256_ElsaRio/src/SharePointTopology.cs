/*
 * Hosts a SharePoint web part that shows a farm topology view inside an embedded frame and answers
 * XML callback requests posted from its client scripts. The file also holds the plain data classes
 * that are sent back to the client. OnInit picks the language resources and hooks Page_Load.
 * CreateChildControls links scripts and styles into the page header, and Render writes the client
 * bootstrap and the iframe. Page_Load reads two form fields: one carries an XML request that
 * HandleRequest sends to a builder, which calls the report server through ReportCenterMessage and
 * maps the XML reply into a TopologyResponse; the other starts a data sheet export. Response
 * fields that a request type does not fill stay null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Resources;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using ElsaRio.LanguageResources;
using System.Web.UI.WebControls.WebParts;
namespace ElsaRio
{
    /// <summary>
    /// Container for blob storage report data, made of public fields only. Resources and ScopesInfo
    /// start as null until a caller assigns them.
    /// </summary>
    public class BLOB_Response
    {
        public ServerInfo NorreZoReportServer;
        public Dictionary<string, string> Resources = null;
        public Resource BLOBCalculatorResource;
        public string DataType;
        public List<BLOB_Scopes> ScopesInfo = null;
        public List<BlobStorageInfoMap> BlobStorageInfoMap;
        public BlobStorageDtoForWebPart BlobStorageDto;
        public BlobForecastResponseDto BlobForecastResponse;
    }
    public class BLOB_Scopes
    {
        public string ScopeId;
        public string ScopeName;
    }
    /// <summary>
    /// One key paired with the list of storage records grouped under it.
    /// </summary>
    public class BlobStorageInfoMap
    {
        public string key;
        public List<BlobStorageDto> value;
    }
    public class BlobStorageDto
    {
        public long contentDbSize;
        public long externalSize;
        public string siteCollection;
        public string fullPath;
        public string database;
        public string logcialDevice;
        public string physicalDevice;
        public string physicalDeviceDetails;
        public long dbSizeInUnit;
        public long edSizeInUnit;
        public int typeId;
        public string planId;
        public string planName;
        public string farmName;
        public string collectTimeText;
        public List<TestBackupInfoDto> testRunInfoList;
    }
    /// <summary>
    /// One test run entry attached to a storage record through testRunInfoList.
    /// </summary>
    public class TestBackupInfoDto
    {
        public int testRunDataSize;
        public long time;
        public bool dataExpired;
    }
    public class BlobStorageDtoForWebPart
    {
        public List<string> timeLabel;
        public List<List<double>> dataList;
        public List<List<BlobStorageDto>> detailList;
        public string unit;
    }
    public class BlobForecastResponseDto
    {
        public ForecastSampleDto dbForecast;
        public ForecastSampleDto extForecast;
        public List<DocumentRule> rules;
        public List<BlobStorageDto> resultForWebPart;
    }
    /// <summary>
    /// Series data for one forecast chart. BlobForecastResponseDto holds one instance for content
    /// databases and one for external storage.
    /// </summary>
    public class ForecastSampleDto
    {
        //1:M 2:MB
        public int timeUnit;
        //external storage db or content storage db
        public string name;
        public double storageCapibility;
        public List<double> forecastPoints;
        public List<double> barPoints;
        public List<double> data;
        public List<string> time;
        public long[] timeLong;
        public List<double> barPointsMB;
        public List<double> forecastPointsMB;

        public double maxSize;     //compute max value for ensuring graph display
    }
    /// <summary>
    /// Size rule entry returned in the rules list of a forecast response.
    /// </summary>
    public class DocumentRule
    {
        public long contentDbSize;
        public long externalSize;
        public int size;
        public int unit;
    }

    /// <summary>
    /// Fixed GUID that gives this web part type a stable identity.
    /// </summary>
    [Guid("581d858d-28c4-440a-bb08-b27838e1ad58")]
    public class SharePointTopologyWebpart : JalnoRia.GaldaLorWebPartBase
    {
        private string sessionID;
        private ResourceManager resourceMgr; //language resource
        /// <summary>
        /// Static, so it is loaded once per application domain with the language in effect when the
        /// type is first used. A later change to WebPartUtility.Language does not reach this field,
        /// although resourceMgr is rebuilt for each instance.
        /// </summary>
        private static readonly Resource m_Resource = I18NHelper.GetLocalizedResource(WebPartUtility.Language);

        public SharePointTopologyWebpart()
        {
            // Lets every property of the web part be included when it is exported.
            this.ExportMode = WebPartExportMode.All;
        }
        protected override void OnInit(EventArgs e)
        {
            // This must run before Page_Load, because GetLanguageResources reads resourceMgr, and
            // Page_Load is only attached here.
            resourceMgr = GetResourceManager();
            Page.Load += new EventHandler(Page_Load);
            // A fresh GUID is made for each web part instance, so each page request gets its own
            // value.
            sessionID = Guid.NewGuid().ToString();
            base.OnInit(e);
        }
        private ResourceManager GetResourceManager()
        {
            // EN_US and any value without a case both map to the English resource set. Only JP
            // selects the Japanese one.
            switch (WebPartUtility.Language)
            {
                case Language.EN_US:
                    return new ResourceManager(typeof(Resource_en_us));
                case Language.JP:
                    return new ResourceManager(typeof(Resource_jp));
                default:
                    return new ResourceManager(typeof(Resource_en_us));
            }
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // Emits the Language enum name as a JavaScript string for the client scripts to read.
            writer.Write("<script>var languageNumber = '" + WebPartUtility.Language.ToString() + "';</script>");
            // Gives the client initializer this control's UniqueID, so the script is tied to this
            // instance of the web part.
            writer.Write("<script>window.onload=function(){InitNetWorkLanguageResource('" + this.UniqueID + "');}</script>");
            writer.Write("<table width=\"100%\" height=\"600px\" style=\"table-layout:fixed\">");
            //table to switch between sps graphic and normal
            writer.Write("    <tr>");
            writer.Write("        <td width=\"100%\" height=\"100%\" align=\"center\">");
            // The topology graphic comes from a separate layouts page loaded in the frame. The web
            // part only supplies the frame at full width and at the table's 600px height.
            writer.Write("\t        <iframe name=\"SharePointTopology\" src=\"/_layouts/RalmeNo/ReportCenter/GraphicCharts/SharePointTopologyGraphic.aspx\" frameBorder=\"0\" width=\"100%\" height=\"100%\"></iframe>");
            writer.Write("        </td>");
            writer.Write("    </tr>");
            writer.Write("</table>");
            // Base rendering is written after the table, so any child control output appears below
            // the frame.
            base.Render(writer);
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // Builds a single literal holding every script and stylesheet link, in this order, so
            // the files load in sequence in the page head.
            LiteralControl jsAndCssFiles = new LiteralControl(
                                              WebPartUtility.LinkJavaScript("Client/scripts/RC/SharePointTopologyClientCore.js") +
                           WebPartUtility.LinkJavaScript("Client/scripts/RC/ClientCore_DropList.js") +
                           WebPartUtility.LinkJavaScript("Client/scripts/RC/AveDragObj.js") +
                           WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportGraphic.js") +
                           WebPartUtility.LinkJavaScript("Client/scripts/RC/ExportDataSheet.js") +
                           WebPartUtility.LinkJavaScript("ReportCenterLanguageResource.js") +
                           WebPartUtility.LinkJavaScript("widget/PopUpDetailBar.js") +
                           WebPartUtility.LinkJavaScript("infrastructure/realtimemonitor/SharePointTopology/ReportCenterPage.js") +
                           WebPartUtility.LinkJavaScript("widget/ReportCenterTable.js") +
                           WebPartUtility.LinkCss("infrastructure/realtimemonitor/Network/Networking.css") +
                           WebPartUtility.LinkCss("ReportCenterMain.css")
                                  );
            // Needs a server-side page head. If Page.Header is null, this line throws.
            this.Page.Header.Controls.Add(jsAndCssFiles);
        }
        private void Page_Load(Object sender, EventArgs e)
        {
            // A non-empty value in this form field is treated as an XML callback request.
            string UDString = Page.Request.Form[RequestConst.UPDATE_DATABASE_STRING];
            if (!string.IsNullOrEmpty(UDString))
            {
                // HandleRequest is called only when the field has content, so an empty or missing
                // field never reaches the XML parser.
                HandleRequest(UDString);
            }
            // This check does not depend on the first one, so a post that carries both fields both
            // handles the request and runs the export.
            string EDString = Page.Request.Form[RequestConst.EXPORT_TYPE_STRING];
            if (!string.IsNullOrEmpty(EDString))
            {
                WebPartUtility.ExportToDataSheet(Page.Response, EDString, RequestConst.NORREZO_REPORT_RDL_NETWORKING);
            }

        }
        #region AJAX Callback
        /// <summary>
        /// handle ajax requests
        /// </summary>
        /// <param name="arg"> the request data is in XML format</param>
        /// <returns></returns>
        public object HandleRequest(string arg)
        {
            // The posted XML is parsed first. A malformed string throws here, and no catch in this
            // method or in Page_Load handles it.
            AveMessageNode argNode = AveMessageNode.FromXmlString(arg);
            // The type attribute picks the handler. Any value without a case falls through to the
            // null return below.
            switch (argNode.Attributes["type"])
            {
                case "NetworkInitialLanguageResourceRequest":
                    // Returns only the static localized resource, marked with action type "5", and
                    // makes no call to the report server.
                    return new NetworkResultDtoObject()
                    {
                        NetworkResource = m_Resource,
                        ActionType = "5"
                    };

                case "loadLanguageResources":
                    return GetLanguageResources();

                case "NetworkAgentRequest":
                    return GetAllFarms();

                case "ServiceInfoRequest":
                    return GetServiceInfo(argNode);
            }

            return null;
        }
        private TopologyResponse GetLanguageResources()
        {
            // Refreshes the shared static ReportCenterMessage.mServerInfo and then copies it into
            // the response. Any other code that reads the static field also sees the new value.
            ReportCenterMessage.mServerInfo = ReportCenterMessage.GetServerPortAndName();
            TopologyResponse res = new TopologyResponse();
            res.ActionType = "LanguageResourceInfo";
            res.TopologyResource = m_Resource;

            res.DocAveReportServer = ReportCenterMessage.mServerInfo;
            // Each key is the name the client uses; each value is the localized string from
            // resourceMgr. Dictionary.Add throws on a repeated key, and nothing catches it here,
            // so every key in this list must stay unique.
            res.Resources = new Dictionary<string, string>();
            res.Resources.Add("action", resourceMgr.GetString("CommonActionString"));
            res.Resources.Add("exporttoscreenshot", resourceMgr.GetString("CommonExportToScreenShotString"));
            res.Resources.Add("print", resourceMgr.GetString("CommonPrintString"));
            res.Resources.Add("tablepages", resourceMgr.GetString("com_all_table_pages"));
            res.Resources.Add("tableof", resourceMgr.GetString("com_all_table_of"));
            res.Resources.Add("servername", resourceMgr.GetString("sps_servername"));
            res.Resources.Add("started", resourceMgr.GetString("spt_started"));
            res.Resources.Add("stopped", resourceMgr.GetString("spt_stopped"));
            res.Resources.Add("loading", resourceMgr.GetString("com_all_loading"));
            res.Resources.Add("selectone", resourceMgr.GetString("com_all_selectone"));
            res.Resources.Add("selectall", resourceMgr.GetString("com_all_selectall"));
            res.Resources.Add("items", resourceMgr.GetString("com_all_items"));
            res.Resources.Add("details", resourceMgr.GetString("com_all_details"));
            res.Resources.Add("server", resourceMgr.GetString("spt_server"));
            res.Resources.Add("services", resourceMgr.GetString("spt_services"));
            res.Resources.Add("status", resourceMgr.GetString("spt_status"));
            res.Resources.Add("databaseserver", resourceMgr.GetString("spt_databaseserver"));
            res.Resources.Add("applicationserver", resourceMgr.GetString("spt_applicationserver"));
            res.Resources.Add("wfs", resourceMgr.GetString("spt_wfs"));
            res.Resources.Add("queryserver", resourceMgr.GetString("spt_queryserver"));
            res.Resources.Add("indexserver", resourceMgr.GetString("spt_indexserver"));
            res.Resources.Add("projectserver", resourceMgr.GetString("spt_projectserver"));
            res.Resources.Add("ies", resourceMgr.GetString("spt_ies"));
            res.Resources.Add("centraladministration", resourceMgr.GetString("spt_centraladministration"));
            res.Resources.Add("oes", resourceMgr.GetString("spt_oes"));
            res.Resources.Add("farm", resourceMgr.GetString("spt_farm"));
            return res;
        }
        private TopologyResponse GetServiceInfo(AveMessageNode info)
        {
            try
            {
                // Builds Request > ClientWebPartRequest naming the remote service class and
                // method, with an empty sessionId. A single String argument carries the agentId
                // attribute taken from the incoming request.
                string req = new AveMessageNode("Request")
                      .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                      .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.SharePointTopologyServiceImpl")
                      .AddAttribute("methodName", "getSharePointServicesInfoWP")
                        .AddAttribute("sessionId", "")
                      .AddSubNode(new AveMessageNode("Arguments")
                        .AddSubNode(new AveMessageNode("Argument")
                        .AddAttribute("type", "String")
                        .AddAttribute("value", info.Attributes["agentId"])))).ToString();

                string resp = ReportCenterMessage.GetResponseMessage(req);
                // The reply is expected to wrap its payload two levels deep. The first child of
                // the first child is the node whose children are read below.
                AveMessageNode respNode = AveMessageNode.FromXmlString(resp).ChildNodes[0].ChildNodes[0];
                TopologyResponse res = new TopologyResponse();
                res.ActionType = "ServiceInfo";
                res.DialogData = new List<List<string>>();
                res.ServiceData = new List<ServiceInfo>();
                // Each child is matched by its name attribute. Children with names not listed here
                // are skipped, and a field whose child is absent keeps its default value.
                foreach (AveMessageNode emchildnode in respNode.ChildNodes)
                {
                    switch (emchildnode.Attributes["name"])
                    {
                        case "serviceBelonged":
                            #region serviceBelonged
                            foreach (AveMessageNode childnode in emchildnode.ChildNodes)
                            {
                                // Builds one dialog row for each child, made of the value
                                // attributes of that child's own children.
                                List<string> serviceDate = new List<string>();

                                if (childnode.ChildNodes.Count > 0)
                                {
                                    foreach (AveMessageNode grandChildnode in childnode.ChildNodes)
                                    {
                                        serviceDate.Add(grandChildnode.Attributes["value"]);
                                    }
                                }
                                else
                                {
                                    // A child with no children still adds a row, holding one empty
                                    // string, so the row count always equals the child count. For
                                    // example, children with values [a,b], none and [c] give the
                                    // rows [a,b], [""] and [c].
                                    serviceDate.Add("");
                                }

                                res.DialogData.Add(serviceDate);
                            }
                            #endregion
                            break;
                        case "databaseName":
                            res.DatabaseName = emchildnode.Attributes["value"];
                            break;
                        case "hostedServices":
                            #region hostedservices
                            foreach (AveMessageNode childnode in emchildnode.ChildNodes)
                            {
                                ServiceInfo temp = new ServiceInfo();
                                // Position matters: child 0 must be named hostName, and child 1
                                // must hold the service nodes. Within each service node, child 0
                                // gives the name and child 1 the status.
                                if (childnode.ChildNodes[0].Attributes["name"] == "hostName")
                                {
                                    temp.hostName = childnode.ChildNodes[0].Attributes["value"];
                                    List<SharePointServiceInfoDto> tempHostedServices = new List<SharePointServiceInfoDto>();
                                    foreach (AveMessageNode grandChildnode in childnode.ChildNodes[1].ChildNodes)
                                    {
                                        SharePointServiceInfoDto singleService = new SharePointServiceInfoDto();
                                        singleService.serviceName = grandChildnode.ChildNodes[0].Attributes["value"];
                                        singleService.status = grandChildnode.ChildNodes[1].Attributes["value"];
                                        tempHostedServices.Add(singleService);
                                    }
                                    temp.hostedServices = tempHostedServices;
                                }
                                // The entry is added even when child 0 is not hostName. In that
                                // case both hostName and hostedServices stay null.
                                res.ServiceData.Add(temp);

                            }
                            #endregion
                            break;
                    }

                }
                return res;
            }
            catch
            {
                // Any failure, such as a missing child index or an unreachable server, returns
                // null instead of a partial response.
                return null;
            }

        }
        /// <summary>
        /// load all information of farms,including healthy,warning,critical
        /// </summary>
        private TopologyResponse GetAllFarms()
        {
            try
            {
                // The argument is a typed DTO made of two named String fields: the SharePoint
                // login name and the farm name, both read from ReportCenterMessage.
                AveMessageNode param = new AveMessageNode("Argument").AddAttribute("type", "com.ralmeno.zeus.rpc.dto.WebPartFarmAndUserInfoDto");
                param.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "spLoginUserName").AddAttribute("value", ReportCenterMessage.SPLoginName).AddAttribute("type", "String"));
                param.AddSubNode(new AveMessageNode("RemotingDto").AddAttribute("name", "farmName").AddAttribute("value", ReportCenterMessage.FarmName).AddAttribute("type", "String"));

                // Unlike GetServiceInfo, this request sets Type 107 on the root and sends no
                // sessionId attribute.
                string req = new AveMessageNode("Request")
                 .AddAttribute("Type", "107")
                   .AddSubNode(new AveMessageNode("ClientWebPartRequest")
                    .AddAttribute("className", "com.ralmeno.zeus.report.service.impl.infrastructure.realtimemonitor.SharePointTopologyServiceImpl")
                    .AddAttribute("methodName", "getAllFarmNamesWP")
                   .AddSubNode(new AveMessageNode("Arguments")
                    .AddSubNode(param))).ToString();

                string resp = ReportCenterMessage.GetResponseMessage(req);
                AveMessageNode respNode = AveMessageNode.FromXmlString(resp);
                // Moves down the same two levels as in GetServiceInfo to reach the node that lists
                // the farms.
                respNode = respNode.ChildNodes[0].ChildNodes[0];
                TopologyResponse res = new TopologyResponse();
                res.ActionType = "FarmInfo";
                res.FarmData = new List<FarmInfo>();

                // Creates one FarmInfo for each farm node. A property whose named child is absent
                // stays null. If a name appears twice, the later value overwrites the earlier one.
                foreach (AveMessageNode farmnode in respNode.ChildNodes)
                {
                    FarmInfo temp = new FarmInfo();
                    foreach (AveMessageNode farminfo_node in farmnode.ChildNodes)
                    {
                        switch (farminfo_node.Attributes["name"])
                        {
                            case "agentState":
                                temp.FarmState = farminfo_node.Attributes["value"];
                                break;
                            case "name":
                                temp.FarmName = farminfo_node.Attributes["value"];
                                break;
                            case "farmName":
                                // The child named farmName fills ParentFarm, while the child named
                                // name fills FarmName.
                                temp.ParentFarm = farminfo_node.Attributes["value"];
                                break;
                            case "id":
                                temp.FarmID = farminfo_node.Attributes["value"];
                                break;
                        }
                    }
                    res.FarmData.Add(temp);
                }
                return res;
            }
            catch
            {
                // Any exception during the call or the parsing gives null, in the same way as
                // GetServiceInfo.
                return null;
            }
        }
        #endregion

    }
    /// <summary>
    /// One response type is shared by all three topology request types. ActionType tells which
    /// fields are filled: LanguageResourceInfo fills Resources, TopologyResource and
    /// DocAveReportServer. ServiceInfo fills DialogData, ServiceData and DatabaseName. FarmInfo
    /// fills FarmData.
    /// </summary>
    public class TopologyResponse
    {
        public List<FarmInfo> FarmData; //the farms with name and id
        public List<List<string>> DialogData; //table's data table
        public List<ServiceInfo> ServiceData; //table's data
        public string AgentType;  //farm or nlbs
        public string ActionType;//the operation type
        public string DatabaseName; //database name
        public Dictionary<string, string> Resources; //languageResource
        public ServerInfo DocAveReportServer;
        public Resource TopologyResource;
    }

    public class ServiceInfo
    {
        public string hostName;
        /// <summary>
        /// Stays null when the host entry in the reply did not start with a hostName node.
        /// </summary>
        public List<SharePointServiceInfoDto> hostedServices = null;
    }

    public class SharePointServiceInfoDto
    {
        public string serviceName;
        public string status;
    }


    public class FarmInfo
    {
        public string FarmName;
        public string FarmID;
        public string ParentFarm;
        public string FarmState;
    }
}
