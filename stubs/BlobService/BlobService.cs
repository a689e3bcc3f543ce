// Stand-in for the Azure Blob service of one storage account, for the file-share connector's blob
// client (042 AzureClient, DLAzureConnection). Usage: BlobService.exe <root folder> <port> <account> <key>;
// it listens on 127.0.0.1:PORT. A container is a folder <root>/<account>/<container> that its owner makes;
// a blob is a file in it, the "/" of its name folders. Each request must carry the Shared Key signature the
// client builds (verb, Content-MD5, Content-Type, Date, the x-ms- headers, /account/path?comp=) made with
// the account's key, else 403. Answered: the container's existence, put, get, properties and delete of a
// blob, put block and put block list, list blobs by prefix and delimiter. The client reaches it as its
// proxy (http_proxy=http://127.0.0.1:PORT): the request line then holds the service's full address.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace BlobService
{
    public static class Program
    {
        private static string sAccount;
        private static byte[] sKey;
        private static string sAccountRoot;
        /// <summary>Blocks put and not yet committed, by blob file and block id.</summary>
        private static readonly Dictionary<string, byte[]> sBlocks = new Dictionary<string, byte[]>();

        public static void Main(string[] args)
        {
            sAccount = args[2];
            sKey = Convert.FromBase64String(args[3]);
            sAccountRoot = Path.Combine(Path.GetFullPath(args[0]), sAccount);
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
            listener.Start();
            Console.WriteLine("Blob service of " + sAccount + " on 127.0.0.1:" + args[1] + ", containers in " + sAccountRoot);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)).Start();
            }
        }

        /// <summary>Answers the connection's requests one after another until the client closes it.</summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    for (string[] requestLine = ReadLine(stream).Split(' '); requestLine.Length > 1; requestLine = ReadLine(stream).Split(' '))
                    {
                        NameValueCollection headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
                        for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
                        {
                            int colon = line.IndexOf(':');
                            headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
                        }
                        byte[] body = new byte[long.Parse(headers["Content-Length"] ?? "0")];
                        for (int read = 0, count = 1; read < body.Length && count > 0; read += count)
                        {
                            count = stream.Read(body, read, body.Length - read);
                        }
                        string verb = requestLine[0];
                        Uri address = new Uri(requestLine[1].StartsWith("/") ? "http://" + headers["Host"] + requestLine[1] : requestLine[1]);
                        Console.WriteLine(verb + " " + address);
                        Dictionary<string, string> answerHeaders = new Dictionary<string, string>();
                        byte[] answer = new byte[0];
                        int status = IsSigned(verb, address, headers) ? Handle(verb, address, headers, body, answerHeaders, ref answer) : 403;
                        answerHeaders["Content-Length"] = answer.Length.ToString();
                        StringBuilder head = new StringBuilder("HTTP/1.1 " + status + " " + HttpWorkerRequest.GetStatusDescription(status) + "\r\n");
                        foreach (KeyValuePair<string, string> header in answerHeaders)
                        {
                            head.Append(header.Key + ": " + header.Value + "\r\n");
                        }
                        byte[] headBytes = Encoding.ASCII.GetBytes(head.Append("\r\n").ToString());
                        stream.Write(headBytes, 0, headBytes.Length);
                        if (verb != "HEAD")
                        {
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        /// <summary>
        /// The request's Authorization is "SharedKey account:" and the base64 HMAC-SHA256, under the
        /// account's key, of the string the client signs.
        /// </summary>
        private static bool IsSigned(string verb, Uri address, NameValueCollection headers)
        {
            string[] md5 = headers.GetValues("Content-MD5");
            StringBuilder message = new StringBuilder(verb);
            message.Append('\n').Append(md5 != null && md5.Length == 1 ? md5[0] : string.Empty);
            message.Append('\n').Append(headers["Content-Type"]);
            message.Append('\n').Append(headers["x-ms-date"] == null ? headers["Date"] : string.Empty);
            List<string> names = headers.AllKeys.Select(name => name.ToLowerInvariant()).Where(name => name.StartsWith("x-ms-", StringComparison.Ordinal)).ToList();
            names.Sort();
            foreach (string name in names)
            {
                message.Append('\n').Append(name).Append(':').Append(string.Join(",", headers.GetValues(name)));
            }
            message.Append("\n/").Append(sAccount).Append(address.AbsolutePath);
            string comp = HttpUtility.ParseQueryString(address.Query)["comp"];
            if (comp != null)
            {
                message.Append("?comp=").Append(comp);
            }
            using (HMACSHA256 hmac = new HMACSHA256(sKey))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message.ToString())));
                return headers["Authorization"] == "SharedKey " + sAccount + ":" + signature;
            }
        }

        /// <summary>Does what the request asks on the container's folder and returns the status.</summary>
        private static int Handle(string verb, Uri address, NameValueCollection headers, byte[] body, Dictionary<string, string> answerHeaders, ref byte[] answer)
        {
            string[] path = Uri.UnescapeDataString(address.AbsolutePath).TrimStart('/').Split(new char[] { '/' }, 2);
            string container = Path.Combine(sAccountRoot, path[0]);
            string blob = path.Length > 1 ? path[1] : string.Empty;
            string file = Path.Combine(container, blob);
            NameValueCollection query = HttpUtility.ParseQueryString(address.Query);
            string comp = query["comp"];
            if (!Directory.Exists(container))
            {
                return 404;
            }
            if (blob.Length == 0)
            {
                if (query["restype"] != "container")
                {
                    return 400;
                }
                if (verb == "HEAD" && comp == null)
                {
                    return 200;
                }
                if (verb == "GET" && comp == "list")
                {
                    answer = Encoding.UTF8.GetBytes(List(container, query["prefix"] ?? string.Empty, query["delimiter"]));
                    answerHeaders["Content-Type"] = "application/xml";
                    return 200;
                }
                return 400;
            }
            lock (sBlocks)
            {
                if (verb == "PUT" && comp == "block")
                {
                    sBlocks[file + "\n" + query["blockid"]] = body;
                    return 201;
                }
                if (verb == "PUT" && comp == "blocklist")
                {
                    XmlDocument list = new XmlDocument();
                    list.Load(new MemoryStream(body));
                    MemoryStream content = new MemoryStream();
                    foreach (XmlNode block in list.DocumentElement.ChildNodes)
                    {
                        byte[] bytes;
                        if (!sBlocks.TryGetValue(file + "\n" + block.InnerText, out bytes))
                        {
                            return 400;
                        }
                        content.Write(bytes, 0, bytes.Length);
                    }
                    foreach (XmlNode block in list.DocumentElement.ChildNodes)
                    {
                        sBlocks.Remove(file + "\n" + block.InnerText);
                    }
                    body = content.ToArray();
                    comp = null;
                }
                if (verb == "PUT" && comp == null)
                {
                    if (headers["If-None-Match"] == "*" && File.Exists(file))
                    {
                        return 412;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file, body);
                    return 201;
                }
            }
            if (comp != null || !File.Exists(file))
            {
                return comp != null ? 400 : 404;
            }
            if (verb == "GET" || verb == "HEAD")
            {
                answer = File.ReadAllBytes(file);
                answerHeaders["Content-Type"] = "application/octet-stream";
                answerHeaders["Last-Modified"] = File.GetLastWriteTimeUtc(file).ToString("R", CultureInfo.InvariantCulture);
                return 200;
            }
            if (verb == "DELETE")
            {
                File.Delete(file);
                return 202;
            }
            return 400;
        }

        /// <summary>
        /// The container's blobs whose names start with the prefix, in name order; with a delimiter, names
        /// that hold it after the prefix come once as a BlobPrefix up to and with it.
        /// </summary>
        private static string List(string container, string prefix, string delimiter)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><EnumerationResults ContainerName=\"" + SecurityElement.Escape(Path.GetFileName(container)) + "\"><Prefix>" + SecurityElement.Escape(prefix) + "</Prefix><Blobs>");
            List<string> names = Directory.GetFiles(container, "*", SearchOption.AllDirectories).Select(f => f.Substring(container.Length + 1).Replace('\\', '/')).Where(n => n.StartsWith(prefix, StringComparison.Ordinal)).ToList();
            names.Sort(StringComparer.Ordinal);
            HashSet<string> prefixes = new HashSet<string>();
            foreach (string name in names)
            {
                int at = string.IsNullOrEmpty(delimiter) ? -1 : name.IndexOf(delimiter, prefix.Length, StringComparison.Ordinal);
                if (at >= 0)
                {
                    string blobPrefix = name.Substring(0, at + delimiter.Length);
                    if (prefixes.Add(blobPrefix))
                    {
                        xml.Append("<BlobPrefix><Name>" + SecurityElement.Escape(blobPrefix) + "</Name></BlobPrefix>");
                    }
                }
                else
                {
                    FileInfo info = new FileInfo(Path.Combine(container, name));
                    xml.Append("<Blob><Name>" + SecurityElement.Escape(name) + "</Name><Properties><Last-Modified>" + info.LastWriteTimeUtc.ToString("R", CultureInfo.InvariantCulture)
                        + "</Last-Modified><Content-Length>" + info.Length + "</Content-Length></Properties></Blob>");
                }
            }
            return xml.Append("</Blobs><NextMarker /></EnumerationResults>").ToString();
        }
    }
}
