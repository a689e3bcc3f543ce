/*
 * Serves the report center web part. It builds script, style and image paths under one layouts
 * folder and keeps a per-thread agent filter. It sends typed requests whose XML replies must be
 * wrapped in ClientWebPartResponse/RemotingResult before a delegate turns them into objects.
 * Export runs in order: ExportToDataSheet fetches and completes the options, GetExportFileData
 * drives the shared ReportExecutionService under a lock, and ResetResponse streams the bytes as a
 * download. The SharePoint language, read once when the type loads, picks Japanese or English
 * report names and the execution culture.
 */
using System;
using System.Web;
using System.Xml;
using System.Text;
using System.Net;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Services;
using System.Reflection;

using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

using System.Web;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Microsoft.SqlServer.ReportingServices.ReportExecutionService;
using Ralmeno.Common;

using ElsaRio.LanguageResources;

namespace ElsaRio
{
    /// <summary>
    /// Converts the RemotingResult element of a checked server response into a result object; a
    /// null return is passed on to the caller unchanged.
    /// </summary>
    internal delegate T GenerateObjectDelegate<T>(XmlElement dataElement);
    internal sealed class WebPartUtility
    {
        /// <summary>
        /// Static fields are initialized in textual order, so this logger must stay above
        /// SPLanguage: GetSPLanguage logs through it during type initialization and would find it
        /// null if it were declared later.
        /// </summary>
        internal static WebPartCommon.EvtaBex m_Log = new WebPartCommon.EvtaBex(MethodBase.GetCurrentMethod().DeclaringType, RequestConst.NORREZO_REPORT_CENTER_WEBPART);
        /// <summary>
        /// Base folder for every script, style, image and frame path built below; m_ScriptHeader
        /// and m_CssHeader embed it when the type loads.
        /// </summary>
        internal static readonly string m_WebpartResourceRelactivePath = "/_layouts/RalmeNo/ReportCenter/";
        /// <summary>
        /// "/_layouts/RalmeNo/ReportCenter/Img/"
        /// </summary>
        internal static readonly string m_WebpartPicRelactivePath = "/_layouts/RalmeNo/ReportCenter/Img/";
        /// <summary>
        /// The header stops inside the src attribute, just after an opening quote, and
        /// m_ScriptTailer closes it. For example, LinkJavaScript("a.js") gives "&lt;script ...
        /// src='/_layouts/RalmeNo/ReportCenter/a.js'&gt;&lt;/script&gt;\n".
        /// </summary>
        private static readonly string m_ScriptHeader = string.Format("<script language='javascript' type='text/javascript' src='{0}", m_WebpartResourceRelactivePath);

        private static readonly string m_ScriptTailer = "'></script>\n";
        /// <summary>
        /// Same split as the script pair: LinkCss("x.css") gives "&lt;link type='text/css'
        /// rel='stylesheet' href='/_layouts/RalmeNo/ReportCenter/x.css' /&gt;\n".
        /// </summary>
        private static readonly string m_CssHeader = string.Format("<link type='text/css' rel='stylesheet' href='{0}", m_WebpartResourceRelactivePath);
        private static readonly string m_CssTailer = "' />\n";
        // Each request's thread keeps its own agent list, so concurrent requests of different
        // users don't mix their agent filters.
        [ThreadStatic]
        private static List<string> m_ThreadAgentId;
        /// <summary>
        /// A [ThreadStatic] field has no per-thread initializer, so each thread's list is created
        /// on first access. A reused pool thread still holds whatever an earlier request left in
        /// it.
        /// </summary>
        internal static List<string> m_AgentId
        {
            get { return m_ThreadAgentId ?? (m_ThreadAgentId = new List<string>()); }
        }
        internal static List<USS_ChartData> USSChartDataList;
        #region Language Define.SharePoint language code
        /// <summary>
        /// Single report execution client shared by all threads; every use of it here runs inside
        /// GetExportFileData while m_RsExecLock is held.
        /// </summary>
        private static ReportExecutionService rsExec = null;
        private static readonly object m_RsExecLock = new object();
        internal static bool m_IsFristTime = false;

        /// <summary>
        /// Read once, when the type is first used, so a later change of the site language is not
        /// seen until the type loads again; any failure gives 1033.
        /// </summary>
        public static uint SPLanguage = WebPartUtility.GetSPLanguage();
        /// <summary>
        /// Maps the language ID: 1033 gives EN_US, 1041 gives JP, and every other ID falls back to
        /// EN_US.
        /// </summary>
        internal static Language Language
        {
            get
            {
                switch (SPLanguage)
                {
                    #region English language of SharePoint
                    case 1033:
                        {
                            return Language.EN_US;
                        }
                    #endregion
                    #region Japanese language of SharePoint
                    case 1041:
                        {
                            return Language.JP;
                        }
                    #endregion
                    #region Default
                    default:
                        {
                            return Language.EN_US;
                        }
                    #endregion
                }
            }


        }
        #endregion
        /// <summary>
        /// Runs after all static field initializers, so its entry is logged after any entry written
        /// by GetSPLanguage.
        /// </summary>
        static WebPartUtility()
        {
            m_Log.Info("06/22/2009");
        }
        #region Method used to get resource include script,css and images
        /// <summary>
        /// Internal Method,link javascript file use relative path
        /// </summary>
        /// <param name="path">javascirpt file name</param>
        /// <returns>javascript string</returns>
        internal static string LinkJavaScript(string path)
        {
            return m_ScriptHeader + path + m_ScriptTailer;

        }
        /// <summary>
        /// internal Method,link css file use relative path
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static string LinkCss(string path)
        {
            return m_CssHeader + path + m_CssTailer;

        }
        /// <summary>
        /// internal Method,get the pictures releactive path
        /// </summary>
        /// <param name="innerRealativePicturePath">the picutes name within releactive path</param>
        /// <returns> the entire picture releactive path</returns>
        internal static string GetActionPanelPicturePath(string innerRealativePicturePath)
        {
            // Gives the same result as LinkImage; for example, "a.png" becomes
            // "/_layouts/RalmeNo/ReportCenter/Img/a.png".
            return m_WebpartPicRelactivePath + innerRealativePicturePath;
        }
        internal static string LinkImage(string fileName)
        {
            return WebPartUtility.m_WebpartPicRelactivePath + fileName;
        }
        /// <summary>
        /// Internal Method,get releactive path of the iframe pages
        /// </summary>
        /// <param name="framePageName"></param>
        /// <returns></returns>
        internal static string GetCanvasFramePath(string framePageName)
        {
            // Frame pages sit directly in the resource folder, not under Img: "x.aspx" becomes
            // "/_layouts/RalmeNo/ReportCenter/x.aspx".
            return m_WebpartResourceRelactivePath + framePageName;
        }
        #endregion
        /// <summary>
        /// Replaces this thread's agent filter with the '|'-separated IDs in request. request must
        /// not be null, since it is trimmed before any check.
        /// </summary>
        internal static void HandleRequestArgs(string request)
        {
            // Whitespace-only input leaves this thread's previous agent list untouched. Any other
            // input replaces the list.
            if (!string.IsNullOrEmpty(request.Trim()))
            {
                m_AgentId.Clear();
                // For example, "|a1|a2" splits into "", "a1" and "a2"; an empty piece between two
                // bars stays in the list.
                m_AgentId.AddRange(request.Trim().Split(new char[] { '|' }));
                //remove the first '' string which was not the compare object 
                if (m_AgentId.Count != 0)
                {
                    // The first piece is always dropped whatever it holds, so input must begin
                    // with '|': "a1|a2" would leave only "a2".
                    m_AgentId.RemoveAt(0);
                }
            }

        }
        /// <summary>
        /// Converts a date string into a millisecond count from
        /// RequestConst.JAVA_BASIS_TIME_STRING, shifted back eight hours, and returns it as text.
        /// The result is empty when either string fails to parse or the count is not positive.
        /// </summary>
        internal static string GetJavaLongTimeString(string timeString)
        {
            string resultString = string.Empty;
            try
            {
                DateTime basisDateTime = Convert.ToDateTime(RequestConst.JAVA_BASIS_TIME_STRING, CultureInfo.InvariantCulture);
                DateTime resultDateTime = Convert.ToDateTime(timeString, CultureInfo.InvariantCulture);
                // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds, and 8 *
                // 3600 * 1000 is 28,800,000 ms. A time nine hours after the basis gives 32,400,000
                // - 28,800,000 = 3,600,000.
                long longTime = (resultDateTime.Ticks - basisDateTime.Ticks) / 10000 - 8 * 3600 * 1000;
                // Any time before the basis, or up to eight hours after it, gives zero or less and
                // leaves the result empty.
                if (longTime > 0)
                {
                    resultString = longTime.ToString();
                }
            }
            catch (Exception)
            {
            }

            return resultString;
        }
        /// <summary>
        /// Sends the request for type, parses the reply and hands its RemotingResult element to
        /// GenerateObject, or builds a List&lt;Agent&gt; when no delegate is given. Returns null
        /// when the reply is empty or lacks the expected envelope; both cases are logged.
        /// </summary>
        internal static object GetDataObjectFromServer(RequestType type, GenerateObjectDelegate<object> GenerateObject)
        {
            object result = null;
            string responsetValue = HandleRequestMessage(type);
            if (!string.IsNullOrEmpty(responsetValue))
            {
                XmlDocument m_Document = new XmlDocument();
                // A reply that is not well-formed XML makes LoadXml throw, and nothing here
                // catches it.
                m_Document.LoadXml(responsetValue);
                #region handle server network
                // The document element's first child must be ClientWebPartResponse, and that
                // node's first child must be RemotingResult; any other reply is logged with its
                // full text.
                if (m_Document.DocumentElement.FirstChild != null
                    && m_Document.DocumentElement.FirstChild.Name == "ClientWebPartResponse"
                    && m_Document.DocumentElement.FirstChild.FirstChild != null
                    && m_Document.DocumentElement.FirstChild.FirstChild.Name == "RemotingResult")
                {
                    #region generate different object
                    if (GenerateObject != null)
                    {
                        result = GenerateObject(m_Document.DocumentElement.FirstChild.FirstChild as XmlElement);
                    }
                    else
                    {
                        result = GetAgentDtoData(m_Document.DocumentElement.FirstChild.FirstChild as XmlElement);
                    }
                    #endregion
                }
                else
                {
                    #region output the error message 
                    m_Log.Log(WebPartCommon.JallaZa.Error, "WebpartUtility000001", responsetValue);
                    #endregion
                }
                #endregion
            }
            else
            {

                #region if the agent response value error is empty
                // An empty string also comes back for request types that HandleRequestMessage does
                // not route.
                m_Log.Log(WebPartCommon.JallaZa.Information, "WebpartUtility000002", "error");
                #endregion
            }
            return result;
        }
        internal static object GetDataObjectFromServer(RequestType type)
        {
            return GetDataObjectFromServer(type, null);
        }
        /// <summary>
        /// Same envelope check and logging as GetDataObjectFromServer, but typed for ExportOption
        /// and with no built-in fallback: without a delegate, the result stays null even for a
        /// valid reply.
        /// </summary>
        internal static ExportOption GetExportToDataSheetOption(RequestType type, GenerateObjectDelegate<ExportOption> GenerateExportOption)
        {
            ExportOption result = null;
            string responsetValue = HandleRequestMessage(type);
            if (!string.IsNullOrEmpty(responsetValue))
            {
                XmlDocument m_Document = new XmlDocument();
                m_Document.LoadXml(responsetValue);
                #region handle server network
                if (m_Document.DocumentElement.FirstChild != null
                    && m_Document.DocumentElement.FirstChild.Name == "ClientWebPartResponse"
                    && m_Document.DocumentElement.FirstChild.FirstChild != null
                    && m_Document.DocumentElement.FirstChild.FirstChild.Name == "RemotingResult")
                {
                    #region generate different object
                    if (GenerateExportOption != null)
                    {
                        result = GenerateExportOption(m_Document.DocumentElement.FirstChild.FirstChild as XmlElement);
                    }

                    #endregion
                }
                else
                {
                    #region output the error message 
                    m_Log.Log(WebPartCommon.JallaZa.Information, "WebpartUtility000009", responsetValue);
                    #endregion
                }
                #endregion
            }
            else
            {

                #region if the agent response value error is empty
                m_Log.Log(WebPartCommon.JallaZa.Information, "WebpartUtility000010", "error");
                #endregion
            }
            return result;
        }
        internal static ExportOption GetExportToDataSheetOption(RequestType type)
        {
            // GenerateExportOption takes an XmlNode, so it converts to the delegate type, which
            // passes an XmlElement.
            return GetExportToDataSheetOption(type,GenerateExportOption);
        }
        /// <summary>
        /// Returns null for a missing element or one with no child nodes, so callers see no options
        /// rather than an empty set.
        /// </summary>
        internal static ExportOption GenerateExportOption(XmlNode dataElement)
        {
            ExportOption option = null;
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count != 0)
            {

                option = new ExportOption(dataElement);

            }
            return option;
        }
        /// <summary>
        /// Builds one Agent per child of the RemotingResult element. When an Agent constructor
        /// throws, the error is logged and that child is skipped; with no children the result is an
        /// empty list, never null.
        /// </summary>
        internal static object GetAgentDtoData(XmlNode dataElement)
        {
            List<Agent> agentList = new List<Agent>();
            if (dataElement != null && dataElement.ChildNodes != null && dataElement.ChildNodes.Count != 0)
            {
                foreach (XmlElement agentElement in dataElement.ChildNodes)
                {
                    #region get data from remotings
                    try
                    {
                        agentList.Add(new Agent(agentElement));
                    }
                    catch (Exception e)
                    {
                        #region if the agent request error,inform user
                        m_Log.Log(WebPartCommon.JallaZa.Information, "WebpartUtility000003", e.ToString());
                        #endregion
                        continue;
                    }
                    #endregion
                }
            }
            return agentList;
        }
        #region Handle request message
        /// <summary>
        /// Fetches export options from the server, completes them from the request and writes the
        /// rendered report to response as a download. rdlName may carry parameters after an
        /// underscore: "Site Usage_Site Usage,10,5" selects report "Site Usage" with mode "Site
        /// Usage,10,5". Nothing is written when the options are missing, the password is empty or
        /// rendering gives no bytes.
        /// </summary>
        internal static void ExportToDataSheet(HttpResponse response,string exportType,string rdlName)
        { 
            ExportOption option = GetExportToDataSheetOption(RequestType.ExportToDataSheetOptionRequest);
            if (rdlName.IndexOf("_") > -1)
            {
                // Only the first two pieces are used, so text after a second underscore is
                // dropped: "a_b_c" keeps report "a" and mode "b".
                string[] asS = rdlName.Split(new char[] { '_' });
                rdlName = asS[0];
                if (option != null)
                {
                    option.ExportParametersMode = asS[1];
                }
            }
            if (option != null)
            {
                if (!string.IsNullOrEmpty(option.Password))
                {
                    // Decrypted in place on this options object, which each call to
                    // GetExportToDataSheetOption builds anew.
                    option.Password = (new AveCrypto()).Decrypt(option.Password);
                    // Enum.Parse needs the lowercased name of an ExportType member such as "excel"
                    // or "image"; any other text throws out of this method.
                    option.ExportFileType = (ExportType)Enum.Parse(typeof(ExportType),exportType.ToLowerInvariant());
                    // The download name uses rdlName before localization, so a Japanese site still
                    // offers "Site Usage.xls", not "Site Usage JP.xls".
                    option.ExportDefaultFileFullName = GetExportDefaultFileName(rdlName, option.ExportFileType);
                    // In server mode, the document library URL is prefixed and ".rdl" appended:
                    // library L, RdlPath "/r" and report "Site Usage" on a Japanese site give
                    // "L/r/Site Usage JP.rdl". Otherwise the path is RdlPath + "/Site Usage JP",
                    // with no extension.
                    if (option.ReportServerMode)
                    {
                        option.RdlPath = GetRdlReportPath(option.ReportServerDocLibUrl + option.RdlPath, rdlName)+".rdl";

                    }
                    else
                    {
                        option.RdlPath = GetRdlReportPath(option.RdlPath, rdlName);

                    }

                    // Passing true rebuilds the shared client with these options' credentials and
                    // URL instead of reusing the last export's.
                    byte[] result = GetExportFileData(option, true);

                    ResetResponse(response,result, option);
                }
                else
                {
                    // Only options carrying a password are exported; with an empty one, nothing is
                    // written to the response and only this error is logged.
                    m_Log.Error("Retrieve webservice option from norrezo error");
                }

            }
        }
        /// <summary>
        /// Serializes every export: inside m_RsExecLock, the shared rsExec is rebuilt when it is
        /// null or reInitWebService is true, then the report is loaded, given its parameters and
        /// rendered. Returns null when rendering fails.
        /// </summary>
        internal static byte[] GetExportFileData(ExportOption option,bool reInitWebService)
        {
            byte[] exportFileData = null;
            
            lock (m_RsExecLock)
            {
                if (rsExec == null)
                {
                    reInitWebService = true;
                }
                if (reInitWebService)
                {
                    // The success flag is ignored; a failed init leaves rsExec as it was, and any
                    // resulting render error is caught and logged in ConnectWebServiceToGetData.
                    InitalSqlReportingSeriveWebService(option);
                }
                exportFileData = ConnectWebServiceToGetData(option);
            }
            return exportFileData;
        }
        /// <summary>
        /// Reuses the existing client, if there is one, with its earlier credentials and URL.
        /// </summary>
        internal static byte[] GetExportFileData(ExportOption option)
        {
            return GetExportFileData(option,false);
        }
        /// <summary>
        /// image maps to "tif" and excel to "xls", and any other type uses its enum name as the
        /// extension; "Site Usage" with excel gives "Site Usage.xls".
        /// </summary>
        private static string GetExportDefaultFileName(string rdlFilename,ExportType type)
        {
            string value=string.Empty;
            if (type == ExportType.image)
            {
                value = string.Format("{0}.{1}", rdlFilename, "tif");
            }
            else if (type == ExportType.excel)
            {
                value = string.Format("{0}.{1}", rdlFilename, "xls");
            }
            else
            {
                value = string.Format("{0}.{1}", rdlFilename, type.ToString());
            }
            return value;
        }
        /// <summary>
        /// Joins with '/' after localizing: "dir" and "Site Usage" give "dir/Site Usage" on English
        /// sites and "dir/Site Usage JP" on Japanese ones.
        /// </summary>
        private static string GetRdlReportPath(string directoryName, string rdlFileName)
        {
            rdlFileName = GetLocalizedRdlFileName(rdlFileName);
            return string.Format("{0}/{1}", directoryName,rdlFileName);
        }
        /// <summary>
        /// Writes fileData as an attachment and ends the response; null or empty data leaves the
        /// response untouched.
        /// </summary>
        private static void ResetResponse(HttpResponse response,byte[] fileData, ExportOption option)
        {

            if (fileData != null && fileData.Length != 0)
            {

                response.AddHeader("Connection", "Keep-Alive");
                response.ContentType = "application/octet-stream";
                
                // UrlEncode turns spaces into '+', so "Site Usage.xls" is sent as
                // "Site+Usage.xls"; non-ASCII characters become UTF-8 percent escapes.
                response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}",HttpUtility.UrlEncode(option.ExportDefaultFileFullName, Encoding.UTF8)));
                response.OutputStream.Flush();
                response.OutputStream.Write(fileData, 0, fileData.Length);
                response.Flush();
                // Close ends the response here, so nothing the page writes afterwards reaches the
                // client.
                response.Close();
            }
        }
        /// <summary>
        /// Routes each request type to the handler that builds and sends its message.
        /// NetworkInitialLanguageResourceRequest and any type not listed return an empty string,
        /// which both callers above log as an empty reply.
        /// </summary>
        private static string HandleRequestMessage(RequestType type)
        {
            string requestMessage = string.Empty;
            switch (type)
            {
                #region handle network request
                case RequestType.NetworkRequest:
                    {
                        requestMessage = HandleNetworkRequestMessage(type);

                        break;
                    }
                #endregion
                #region handle network agent request
                case RequestType.NetworkAgentRequest:
                    {
                        requestMessage = HandleNetworkAgentRequestMessage(type);

                        break;
                    }
                #endregion
                #region handle network export to datasheet request
                case RequestType.NetworkExportToDataSheetRequest:
                    {
                        requestMessage = HandleNetworkExportToDataSheetRequest(type);

                        break;
                    }
                #endregion
                #region Share point farm agent request
                case RequestType.SharePointFarmAgentRequest:
                    {
                        requestMessage = HandleSharePointFarmAgentRequest(type);

                        break;
                    }
                #endregion
                #region Share point index request
                case RequestType.SharePointIndexServiceProviderRequest:
                    {
                        requestMessage = HandleSharePointIndexServiceProviderRequestMessage(type);
                        break;
                    }
                #endregion
                #region Share point index value data request
                case RequestType.SharePointIndexServiceValueDataRequest:
                    {
                        requestMessage = HandleSharePointIndexServiceValueDataRequestMessage(type);
                        break; ;
                    }
                #endregion
                #region Share point index detail data request
                case RequestType.SharePointIndexServiceDetailDataRequest:
                    {
                        requestMessage = HandleSharePointIndexServiceDetailDataRequestMessage(type);
                        break;
                    }
                #endregion
                #region export file to datasheet option request
                case RequestType.ExportToDataSheetOptionRequest:
                    {
                        requestMessage = HandleExportToDataSheetOptionRequestMessage(type);
                        break;
                    }
                #endregion
                #region Network Language request
                case RequestType.NetworkInitialLanguageResourceRequest:
                    {
                        break;
                    }
                #endregion
            }
            return requestMessage;
        }
        #region connect web service to get export data
        /// <summary>
        /// Loads the report at option.RdlPath on rsExec, applies the parameter mode if there is
        /// one, and renders the report. Any exception, including one from parameter parsing or an
        /// uninitialized client, is logged and gives null.
        /// </summary>
        private static byte[] ConnectWebServiceToGetData(ExportOption option)
        {
            byte[] result = null;
            try
            {
                string historyID = null;
                // The ExportType name, for example "excel", goes in as the first argument to
                // Render.
                string deviceInfo = System.Enum.GetName(typeof(ExportType), option.ExportFileType);
                string extension = string.Empty;
                string mimeType = string.Empty;
                string encoding = string.Empty;
                string[] streamIDs = null;
                string sessionID = null;
                Warning[] warnmessages = null;
                // LoadReport has to run first, since SetExecutionParameters and Render act on the
                // report execution it starts on rsExec.
                rsExec.LoadReport(option.RdlPath, sessionID);
                if (option.ExportParametersMode != null)
                {
                    SetDataSheetParameters(option.ExportParametersMode);
                }
                result = rsExec.Render(deviceInfo, historyID, out encoding, out extension, out mimeType, out warnmessages, out streamIDs);

            }
            catch (Exception e)
            {
                m_Log.Error(string.Format("Getting data from sql server reporting service error,Reason [{0}]",e.ToString()));

            }
            return result;
        }
        #endregion
        /// <summary>
        /// Splits the mode at commas: the first piece picks the report, and the rest become its
        /// parameters. They are set on the loaded report with a culture taken from the site
        /// language.
        /// </summary>
        private static void SetDataSheetParameters(string ExportParametersMode)
        {
            ParameterValue OptionalParameters;
            string[] paramArry = ExportParametersMode.Split(new char[] { ','});
            List<ParameterValue> parameters = new List<ParameterValue>();
            string[] paramCharArry = { "sitesAll", "sitesLast", "pagesAll", "pagesLast", "usersAll", "usersLast", "listsAll", "listsLast", "itemsAll", "itemsLast" , "days", "unit" };
            // "Unique Visitor Calculator,Col" sends columnName = "Col", while a mode with no comma
            // throws on paramArry[1]. Any other report name sends an empty parameter list.
            switch (paramArry[0])
            {
                case "Unique Visitor Calculator" : 
                    OptionalParameters = new ParameterValue();
                    OptionalParameters.Name = "columnName";
                    OptionalParameters.Value = paramArry[1];
                    OptionalParameters.Label = "";
                    parameters.Add(OptionalParameters);
                    break;
                case "Site Usage" :
                    // Values pair with names by position: "Site Usage,10,5" sends sitesAll = 10
                    // and sitesLast = 5. More than 12 values run past paramCharArry and throw.
                    for (int i = 1; i < paramArry.Length; i++)
                    {
                        OptionalParameters = new ParameterValue();
                        OptionalParameters.Name = paramCharArry[i - 1];
                        OptionalParameters.Value = paramArry[i];
                        OptionalParameters.Label = "";
                        parameters.Add(OptionalParameters);
                    }
                    break;
            }
            ParameterValue[] Paramete_no_manual = parameters.ToArray();
            // The language goes in as a culture name, for example "en-US" or "ja-JP".
            rsExec.SetExecutionParameters(Paramete_no_manual, WebPartUtility.Language == Language.JP ? "ja-JP" : "en-US");

        }
        #region get data web service hanlde
        /// <summary>
        /// Builds a new client with the given credentials and URL; null credentials leave rsExec
        /// unchanged and return false.
        /// </summary>
        private static bool InitalSqlReportingSeriveWebService(ICredentials credentials, string reportExecutionWebServiceUrl)
        {
            bool isInitalSuccess = false;
            try
            {
                if (credentials != null)
                {
                    rsExec = new ReportExecutionService();
                    rsExec.Credentials = credentials;
                    rsExec.Url = reportExecutionWebServiceUrl;
                    isInitalSuccess = true;
                }
            }
            catch(Exception e)
            {
                m_Log.Error(string.Format("initial sql reporting service web service error,with error message [{0}]", e.ToString()));

                isInitalSuccess = false;
            }
            return isInitalSuccess;
        }
        private static bool InitalSqlReportingSeriveWebService(string username,string password,string domain,string reportExecutionWebServiceUrl)
        {
            bool isInitalSuccess = false;
            System.Net.ICredentials credentails;
            // Explicit credentials need all three of user name, password and domain; if any is
            // empty, the default credentials of the current security context are used instead.
            if(!string.IsNullOrEmpty(username)&&!string.IsNullOrEmpty(password)&&!string.IsNullOrEmpty(domain))
            {
                credentails=new NetworkCredential(username,password,domain);
            }
            else
            {
                credentails=CredentialCache.DefaultCredentials;
            }
            // An empty URL skips init and returns false, leaving rsExec as it was.
            if (!string.IsNullOrEmpty(reportExecutionWebServiceUrl))
            {
                isInitalSuccess = InitalSqlReportingSeriveWebService(credentails, reportExecutionWebServiceUrl);
            }
            return isInitalSuccess;
        }
        /// <summary>
        /// The URL comes from ReportExecutionWebServiceUrl, which derives it from
        /// ReportServerWebserviceUrl when that is set.
        /// </summary>
        private static bool InitalSqlReportingSeriveWebService(ExportOption option)
        {
            bool isInitalSuccess = false;
            if (option != null)
            {
                isInitalSuccess = InitalSqlReportingSeriveWebService(option.UserName, option.Password, option.Domain, option.ReportExecutionWebServiceUrl);

            }
            return isInitalSuccess;
        }
        /// <summary>
        /// Japanese sites append " JP", so "Site Usage" becomes "Site Usage JP"; EN_US leaves the
        /// name unchanged.
        /// </summary>
        private static string GetLocalizedRdlFileName(string defaultRdlFileName)
        {
            string localizedRdlFileName = defaultRdlFileName;
            switch (Language)
            {
                case Language.EN_US:
                    {
                        break;
                    }
                case Language.JP:
                    {
                        localizedRdlFileName += " JP";
                        break;
                    }

            }
            return localizedRdlFileName;
        }
        /// <summary>
        /// Each Handle method below pairs a remote class and method name from RequestConst with a
        /// RequestMessageWrapper builder, then returns the reply text from ReportCenterMessage
        /// unchanged.
        /// </summary>
        private static string HandleExportToDataSheetOptionRequestMessage(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetExportToDataSheetOptionRequestMessage(type, RequestConst.EXPORT_TO_DATASHEET_OPTION_CLASS_NAME, RequestConst.EXPORT_TO_DATASHEET_OPTION_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region Hanlde network request message
        private static string HandleNetworkRequestMessage(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetNetworkDetailMessage(type, RequestConst.NETWORK_REMOTE_HANDLE_CALSSNAME, RequestConst.NETWORK_REMOTE_HANDLE_DETAIL_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region Handle network agent request message
        private static string HandleNetworkAgentRequestMessage(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetAgentRequestMessage(type, RequestConst.NETWORK_REMOTE_HANDLE_CALSSNAME, RequestConst.NETWORK_REMOTE_HANDLE_AGENT_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region Handle network export to datasheet request message
        private static string HandleNetworkExportToDataSheetRequest(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetUpdateNetworkExportToDateSheetRequestMessage(type, RequestConst.NETWORK_REMOTE_HANDLE_CALSSNAME, RequestConst.NETWORK_REMOTE_HANDLE_EXPORT_DATA_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region Handel sharepoint farm agent request message
        /// <summary>
        /// Reuses GetAgentRequestMessage, like the network agent handler, but targets the
        /// SharePoint index class and its unique-farm method.
        /// </summary>
        private static string HandleSharePointFarmAgentRequest(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetAgentRequestMessage(type, RequestConst.SHARE_POINE_INDET_DWR_CLASS_NAME, RequestConst.SHARE_POINT_INDEX_DWR_GET_ALL_UNIQUE_FARM_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region handle sharepoint index service provider request message
        private static string HandleSharePointIndexServiceProviderRequestMessage(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetSharePointIndexStatusProviderMessage(type, RequestConst.SHARE_POINE_INDET_DWR_CLASS_NAME, RequestConst.SHARE_POINT_INDEX_DWR_GET_FARM_SHAREPOINT_PROVIDER_NAMES_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region handle sharepoint index service detail data request message
        private static string HandleSharePointIndexServiceDetailDataRequestMessage(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetSharePointIndexAgentDetailMessage(type, RequestConst.SHARE_POINE_INDET_DWR_CLASS_NAME, RequestConst.SHARE_POINT_INDEX_DWR_GET_FARM_SHAREPOINT_INDEX_STATUS_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion
        #region handle sharepoint index service value data request messsage
        private static string HandleSharePointIndexServiceValueDataRequestMessage(RequestType type)
        {
            string requestMessage = RequestMessageWrapper.GetSharePointIndexDataValueMessage(type, RequestConst.SHARE_POINE_INDET_DWR_CLASS_NAME, RequestConst.SHARE_POINT_INDEX_DWR_GET_FARM_SHAREPOINT_CRAWLING_SPEED_METHOD_NAME);
            return ReportCenterMessage.GetResponseMessage(requestMessage, true, true);
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns the Language of the root web of the first site collection in the first web
        /// application found under the administration service. The return inside the loop ends the
        /// search after that one application; no applications, or any exception, give 1033.
        /// </summary>
        public static uint GetSPLanguage()
        {

            try
            {
                SPWebService webservice = SPWebService.AdministrationService;

                foreach (SPWebApplication webApp in webservice.WebApplications)
                {
                    // The using blocks dispose the site and the web even though the method returns
                    // from inside them.
                    using (SPSite site = webApp.Sites[0])
                    {
                        using (SPWeb web = site.RootWeb)
                        {
                            m_Log.Info(string.Format("Language ID is : [{0}]",web.Language));
                            return web.Language;
                        }
                    }
                }

                m_Log.Info("No Web found for SPLanguage. Default Language ID is : [1033]");
                return 1033;
            }
            catch (Exception ex)
            {
                m_Log.Error(string.Format("Get Sharepoint Language error. Message : [{0}]", ex.ToString()));
                return 1033;
            }
        }
    }
}
