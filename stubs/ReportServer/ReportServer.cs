// Plain stand-in of the report server (SQL Server Reporting Services' ReportExecution2005 web service), so that the
// report center's exports run: it answers the three SOAP calls of 256's ReportExecutionService on
// http://127.0.0.1:PORT/ (any path). LoadReport starts an execution of the report path and hands its id back in the
// ExecutionHeader; SetExecutionParameters keeps the parameters and language on the execution the header names;
// Render writes that execution's report path, language and parameters out as plain text, with the extension and MIME
// type of the asked format. A call naming no execution it started gets a SOAP fault. It renders no report definition.
// Usage: ReportServer.exe <port>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ReportServer
{
    public static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Rs = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        // The rendering formats the exports ask for: extension and MIME type.
        private static readonly Dictionary<string, string[]> Formats = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "EXCEL", new[] { "xls", "application/vnd.ms-excel" } },
            { "IMAGE", new[] { "tif", "image/tiff" } },
        };

        private class Execution
        {
            public string ReportPath;
            public string Language = "";
            public List<string> Parameters = new List<string>();
        }

        private static readonly Dictionary<string, Execution> Executions = new Dictionary<string, Execution>();

        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Report server on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                Serve(listener.GetContext());
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            XElement header = null;
            XElement answer;
            try
            {
                XElement envelope = XElement.Load(context.Request.InputStream);
                XElement call = envelope.Element(Soap + "Body").Elements().First();
                string id = (string)envelope.Descendants(Rs + "ExecutionID").FirstOrDefault();
                Console.WriteLine(call.Name.LocalName + (id == null ? "" : " (execution " + id + ")"));
                switch (call.Name.LocalName)
                {
                    case "LoadReport":
                        id = Guid.NewGuid().ToString("N");
                        Executions[id] = new Execution { ReportPath = (string)call.Element(Rs + "Report") };
                        header = new XElement(Rs + "ExecutionHeader", new XElement(Rs + "ExecutionID", id));
                        answer = new XElement(Rs + "LoadReportResponse");
                        break;
                    case "SetExecutionParameters":
                        Execution execution = Find(id);
                        execution.Parameters = call.Descendants(Rs + "ParameterValue")
                            .Select(p => (string)p.Element(Rs + "Name") + "=" + (string)p.Element(Rs + "Value")).ToList();
                        execution.Language = (string)call.Element(Rs + "ParameterLanguage") ?? "";
                        answer = new XElement(Rs + "SetExecutionParametersResponse");
                        break;
                    case "Render":
                        execution = Find(id);
                        string format = (string)call.Element(Rs + "Format");
                        string[] type;
                        if (format == null || !Formats.TryGetValue(format, out type))
                            throw new ArgumentException("Unknown rendering format " + format);
                        string text = "Report: " + execution.ReportPath + "\r\nLanguage: " + execution.Language + "\r\n"
                            + string.Concat(execution.Parameters.Select(p => p + "\r\n"));
                        answer = new XElement(Rs + "RenderResponse",
                            new XElement(Rs + "Result", Convert.ToBase64String(Encoding.UTF8.GetBytes(text))),
                            new XElement(Rs + "Extension", type[0]),
                            new XElement(Rs + "MimeType", type[1]),
                            new XElement(Rs + "Encoding", ""));
                        break;
                    default:
                        throw new NotSupportedException(call.Name.LocalName + " is not answered here");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                context.Response.StatusCode = 500;
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
            }
            XElement reply = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer));
            if (header != null)
                reply.AddFirst(new XElement(Soap + "Header", header));
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static Execution Find(string id)
        {
            Execution execution;
            if (id == null || !Executions.TryGetValue(id, out execution))
                throw new InvalidOperationException("No execution: LoadReport first and send its ExecutionHeader");
            return execution;
        }
    }
}
