using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using Ralmeno.WebService.DocAveWebServiceWrapper;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The agent's web service (195 DocAveWebService.asmx) served by the ASP.NET host stand-in on
    /// 127.0.0.1, each web method called through 243's SOAP proxy; the messages it relays reach an
    /// agent stand-in on 127.0.0.1.
    /// </summary>
    public class WebServiceTests
    {
        // The web service's framing of a message: a 16-byte header (type 0x50, the size at bytes 4-7,
        // most significant first), then the UTF-8 text.
        static byte[] Read(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
                done += stream.Read(buffer, done, count - done);
            return buffer;
        }

        static string Receive(NetworkStream stream)
        {
            byte[] header = Read(stream, 16);
            return Encoding.UTF8.GetString(Read(stream, header[4] << 24 | header[5] << 16 | header[6] << 8 | header[7]));
        }

        static void Send(NetworkStream stream, string message)
        {
            byte[] text = Encoding.UTF8.GetBytes(message);
            byte[] block = new byte[16 + text.Length];
            block[0] = 0x50;
            block[4] = (byte)(text.Length >> 24);
            block[5] = (byte)(text.Length >> 16);
            block[6] = (byte)(text.Length >> 8);
            block[7] = (byte)text.Length;
            text.CopyTo(block, 16);
            stream.Write(block, 0, block.Length);
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // The web application folder (the .asmx, bin/ with the library and the host), the agent's
        // root named by HKLM\SOFTWARE\ralmeno\DocAve5 Path, and the host started on it.
        static Process StartService(MonoProgram site, out DocAveWebService proxy)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocAveWebService.asmx"), Path.Combine(site.Root, "DocAveWebService.asmx"));
            site.Lay("Ralmeno.dll", "Microsoft.SharePoint.dll");
            File.Copy(ProgramRun.StubOutput("AspNetHost", "AspNetHost.exe"), Path.Combine(site.Bin, "AspNetHost.exe"));
            Directory.CreateDirectory(Path.Combine(site.Root, "data"));
            File.WriteAllText(Path.Combine(site.Root, "data", "VCEnv.cfg"), "<VaultClient port=\"14001\"><VaultServer host=\"127.0.0.1\" port=\"14000\" /></VaultClient>");
            site.SetKey(@"SOFTWARE\ralmeno\DocAve5", "Path", site.Root + "/");
            int port = FreePort();
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(site.Bin, "AspNetHost.exe") + "\" \"" + site.Root + "\" " + port)
            {
                UseShellExecute = false,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(site.Root, "registry");
            Process host = Process.Start(info);
            proxy = new DocAveWebService { Url = "http://127.0.0.1:" + port + "/DocAveWebService.asmx", Timeout = 60000 };
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    proxy.ServerTime();
                    break;
                }
                catch (WebException)
                {
                    Thread.Sleep(100);
                }
            }
            return host;
        }

        [Fact]
        public void EachWebMethodAnswersThroughTheProxyAndRelaysToTheAgent()
        {
            TcpListener agent = new TcpListener(IPAddress.Loopback, 0);
            agent.Start();
            int agentPort = ((IPEndPoint)agent.LocalEndpoint).Port;
            List<string> received = new List<string>();
            Thread agentThread = new Thread(() =>
            {
                using (NetworkStream plain = new NetworkStream(agent.AcceptSocket(), true))
                    received.Add(Receive(plain));
                using (NetworkStream confirmed = new NetworkStream(agent.AcceptSocket(), true))
                {
                    received.Add(Receive(confirmed));
                    Send(confirmed, "<Response type=\"0\" />");
                }
                using (NetworkStream mq = new NetworkStream(agent.AcceptSocket(), true))
                {
                    received.Add(Receive(mq));
                    Send(mq, "<MQConnect status=\"0\" />");
                    received.Add(Encoding.ASCII.GetString(Read(mq, 3)));
                    Send(mq, "<MQConfirm />");
                }
            });
            agentThread.Start();
            using (MonoProgram site = new MonoProgram())
            {
                DocAveWebService proxy;
                Process host = StartService(site, out proxy);
                try
                {
                    DateTime.Parse(proxy.ServerTime());
                    Assert.True(proxy.SendMessageWithoutConfirm("127.0.0.1", agentPort, "<Request type=\"1\" />"));
                    string confirm;
                    Assert.True(proxy.SendMessageWithConfirm("127.0.0.1", agentPort, "<Request type=\"2\" />", out confirm));
                    Assert.Equal("<Response type=\"0\" />", confirm);
                    Assert.True(proxy.SendMqMessage("127.0.0.1", agentPort, Encoding.ASCII.GetBytes("abc")));
                    agentThread.Join();
                    Assert.Equal(new[] { "<Request type=\"1\" />", "<Request type=\"2\" />", "<MQConnect type=\"1\" />", "abc" }, received);

                    Assert.Equal(1, proxy.PutDataBuffer("s1", new byte[] { 1, 2 }));
                    Assert.Equal(2, proxy.PutDataBuffer("s1", new byte[] { 3 }));
                    Assert.Equal(2, proxy.GetDataBufferCount("s1"));
                    Assert.Equal(new byte[] { 1, 2 }, proxy.GetDataBuffer("s1"));
                    Assert.Equal(1, proxy.GetDataBufferCount("s1"));
                    Assert.True(proxy.RemoveDataBuffers("s1"));
                    Assert.Equal(0, proxy.GetDataBufferCount("s1"));
                }
                finally
                {
                    host.Kill();
                    agent.Stop();
                }
            }
        }

        [Fact]
        public void AMessageToAnAgentThatDoesNotAnswerComesBackAsASoapFault()
        {
            using (MonoProgram site = new MonoProgram())
            {
                DocAveWebService proxy;
                Process host = StartService(site, out proxy);
                try
                {
                    string confirm;
                    Assert.Throws<SoapException>(() => proxy.SendMessageWithConfirm("127.0.0.1", FreePort(), "<Request type=\"2\" />", out confirm));
                }
                finally
                {
                    host.Kill();
                }
            }
        }
    }
}
