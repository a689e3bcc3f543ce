using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Microsoft.SqlServer.ReportingServices.ReportExecutionService
{
    /// <summary>
    /// The client of SQL Server Reporting Services' ReportExecution2005 web service that exports a
    /// report: SOAP calls to the service at Url. LoadReport's answer names the execution it started in the
    /// ExecutionHeader, which SetExecutionParameters and Render send back to act on that execution.
    /// </summary>
    [WebServiceBinding(Name = "ReportExecutionServiceSoap", Namespace = ReportExecutionService.Ns)]
    public class ReportExecutionService : SoapHttpClientProtocol
    {
        internal const string Ns = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        public ExecutionHeader ExecutionHeaderValue;

        [SoapHeader("ExecutionHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod(Ns + "/LoadReport", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void LoadReport(string Report, string HistoryID)
        {
            Invoke("LoadReport", new object[] { Report, HistoryID });
        }

        [SoapHeader("ExecutionHeaderValue")]
        [SoapDocumentMethod(Ns + "/SetExecutionParameters", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetExecutionParameters(ParameterValue[] Parameters, string ParameterLanguage)
        {
            Invoke("SetExecutionParameters", new object[] { Parameters, ParameterLanguage });
        }

        [SoapHeader("ExecutionHeaderValue")]
        [SoapDocumentMethod(Ns + "/Render", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("Result", DataType = "base64Binary")]
        public byte[] Render(string Format, string DeviceInfo, out string Extension, out string MimeType, out string Encoding, out Warning[] Warnings, out string[] StreamIds)
        {
            object[] results = Invoke("Render", new object[] { Format, DeviceInfo });
            Extension = (string)results[1];
            MimeType = (string)results[2];
            Encoding = (string)results[3];
            Warnings = (Warning[])results[4];
            StreamIds = (string[])results[5];
            return (byte[])results[0];
        }
    }

    [System.Xml.Serialization.XmlRoot(Namespace = ReportExecutionService.Ns)]
    public class ExecutionHeader : SoapHeader
    {
        public string ExecutionID;
    }

    public class ParameterValue
    {
        public string Name;
        public string Value;
        public string Label;
    }

    public class Warning
    {
        public string Code;
        public string Severity;
        public string ObjectName;
        public string ObjectType;
        public string Message;
    }
}
