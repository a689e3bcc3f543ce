// Stand-in for IIS: serves an ASP.NET application folder (pages, .asmx web services, bin/) on
// http://127.0.0.1:PORT/ through Mono's own ASP.NET runtime. Debian's xsp4 does this job but fails to
// start under Mono 6. Usage: AspNetHost.exe <application folder> <port>; the application's bin/ must
// hold a copy of AspNetHost.exe, which ASP.NET loads into the application's domain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(args[0]);
            Application application = (Application)ApplicationHost.CreateApplicationHost(typeof(Application), "/", root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[1]) + "/");
            listener.Start();
            Console.WriteLine("Serving " + root + " on http://127.0.0.1:" + args[1] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Serve(application, context); });
            }
        }

        private static void Serve(Application application, HttpListenerContext context)
        {
            try
            {
                List<string> headers = new List<string>();
                foreach (string name in context.Request.Headers.AllKeys)
                    headers.Add(name + ": " + context.Request.Headers[name]);
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                int status;
                string[] responseHeaders;
                byte[] response = application.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath,
                    context.Request.Url.Query.TrimStart('?'), headers.ToArray(), body.ToArray(), out status, out responseHeaders);
                context.Response.StatusCode = status;
                foreach (string header in responseHeaders)
                {
                    int colon = header.IndexOf(':');
                    string name = header.Substring(0, colon);
                    if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        context.Response.ContentType = header.Substring(colon + 1).Trim();
                    else if (!name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !name.Equals("Connection", StringComparison.OrdinalIgnoreCase))
                        context.Response.AddHeader(name, header.Substring(colon + 1).Trim());
                }
                context.Response.ContentLength64 = response.Length;
                context.Response.OutputStream.Write(response, 0, response.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    /// <summary>The application's domain: runs one request through ASP.NET and hands back its answer.</summary>
    public class Application : MarshalByRefObject
    {
        public byte[] Process(string verb, string path, string query, string[] headers, byte[] body, out int status, out string[] responseHeaders)
        {
            Request request = new Request(verb, path, query, headers, body);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            status = request.Status;
            responseHeaders = request.ResponseHeaders.ToArray();
            return request.Output.ToArray();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    internal class Request : SimpleWorkerRequest
    {
        private readonly string mVerb;
        private readonly string mPath;
        private readonly Dictionary<string, string> mHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly byte[] mBody;
        public readonly MemoryStream Output = new MemoryStream();
        public readonly List<string> ResponseHeaders = new List<string>();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public int Status = 200;

        public Request(string verb, string path, string query, string[] headers, byte[] body)
            : base(path.TrimStart('/'), query, TextWriter.Null)
        {
            mVerb = verb;
            mPath = path;
            mBody = body;
            foreach (string header in headers)
            {
                int colon = header.IndexOf(':');
                mHeaders[header.Substring(0, colon)] = header.Substring(colon + 1).Trim();
            }
        }

        public override string GetHttpVerbName() { return mVerb; }
        public override string GetUriPath() { return mPath; }
        public override string GetFilePath() { return mPath; }
        public override string GetRawUrl() { return mPath + (GetQueryString().Length > 0 ? "?" + GetQueryString() : ""); }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override byte[] GetPreloadedEntityBody() { return mBody; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override string GetKnownRequestHeader(int index)
        {
            string value;
            return mHeaders.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }

        public override string GetUnknownRequestHeader(string name)
        {
            string value;
            return mHeaders.TryGetValue(name, out value) ? value : null;
        }

        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { ResponseHeaders.Add(GetKnownResponseHeaderName(index) + ": " + value); }
        public override void SendUnknownResponseHeader(string name, string value) { ResponseHeaders.Add(name + ": " + value); }
        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
        public override void EndOfRequest() { Done.Set(); }
    }
}
