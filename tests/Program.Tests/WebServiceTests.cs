using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using Ralmeno.Common;
using Ralmeno.WebService.DocAveWebServiceWrapper;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The agent's web service (195 DocAveWebService.asmx) served by the ASP.NET host stand-in on
    /// 127.0.0.1, each web method called through 243's SOAP proxy; the messages it relays reach the
    /// running agent of the service fixture.
    /// </summary>
    [Collection("Service")]
    public class WebServiceTests
    {
        private ServiceFixture mService;

        public WebServiceTests(ServiceFixture service)
        {
            mService = service;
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
            int port = ServiceFixture.FreePort();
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
            using (MonoProgram site = new MonoProgram())
            {
                DocAveWebService proxy;
                Process host = StartService(site, out proxy);
                try
                {
                    DateTime.Parse(proxy.ServerTime());
                    Assert.True(proxy.SendMessageWithoutConfirm("127.0.0.1", mService.Port, "<Request type=\"5\" agentType=\"0\"><IsAlive /></Request>"));
                    string confirm;
                    Assert.True(proxy.SendMessageWithConfirm("127.0.0.1", mService.Port, "<Request type=\"5\" agentType=\"0\"><IsAlive /></Request>", out confirm));
                    Assert.Contains("The agent status is up", confirm);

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
                    Assert.Throws<SoapException>(() => proxy.SendMessageWithConfirm("127.0.0.1", ServiceFixture.FreePort(), "<Request type=\"2\" />", out confirm));
                }
                finally
                {
                    host.Kill();
                }
            }
        }

        [Fact]
        public void AnMqMessageClosesItsConnectionToTheAgent()
        {
            using (MonoProgram site = new MonoProgram())
            {
                DocAveWebService proxy;
                Process host = StartService(site, out proxy);
                TcpListener agent = new TcpListener(IPAddress.Loopback, 0);
                agent.Start();
                try
                {
                    byte[] message = new byte[20];
                    message[0] = 80;
                    AveConverter.ToBigBytes(4, message, 5);
                    Encoding.ASCII.GetBytes("<M/>").CopyTo(message, 16);
                    Task<bool> call = Task.Run(() => proxy.SendMqMessage("127.0.0.1", ((IPEndPoint)agent.LocalEndpoint).Port, message));
                    Socket socket = agent.AcceptSocket();
                    AveNetwork conn = AveNetwork.WrapExistConnection(socket);
                    Assert.Equal("<MQConnect type=\"1\" />", conn.ReceiveMessage());
                    conn.SendMessage("<Response status=\"0\" />");
                    Assert.Equal("<M/>", conn.ReceiveMessage());
                    conn.SendMessage("<Response />");
                    Assert.True(call.Result);
                    socket.ReceiveTimeout = 10000;
                    Assert.Equal(0, socket.Receive(new byte[1]));
                    socket.Close();
                }
                finally
                {
                    agent.Stop();
                    host.Kill();
                }
            }
        }
    }
}
