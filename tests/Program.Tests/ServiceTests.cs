using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using Ralmeno.Common;
using Ralmeno.Service;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Starts the agent's MainServ once, from a temp root named by the service's registry key, with
    /// a manager stand-in on 127.0.0.1 that accepts the registration.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public string Root;
        public int Port;
        /// <summary>The messages the agent sent the manager, in order.</summary>
        public List<string> Received = new List<string>();
        private TcpListener mManager;

        public ServiceFixture()
        {
            Root = Path.Combine(Path.GetTempPath(), "svc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "bin"));
            Directory.CreateDirectory(Path.Combine(Root, "data"));
            Directory.CreateDirectory(Path.Combine(Root, "temp"));
            mManager = new TcpListener(IPAddress.Loopback, 0);
            mManager.Start();
            Port = FreePort();
            File.WriteAllText(Path.Combine(Root, "data", "VCEnv.cfg"),
                "<VaultClient port=\"" + Port + "\" agentName=\"localhost\" agentAddress=\"127.0.0.1\" agentType=\"0\" logLevel=\"2\" deleteAllRunningJobs=\"true\">"
                + "<VaultServer host=\"127.0.0.1\" port=\"" + ((IPEndPoint)mManager.LocalEndpoint).Port + "\" /></VaultClient>");
            File.WriteAllText(Path.Combine(Root, "data", "version.txt"), "6.0.0\nRalmeno\n");
            Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service")
                .SetValue("ImagePath", Root + "\\bin\\VaultClientService.exe");
            new Thread(Manage) { IsBackground = true }.Start();
            MainServ serv = new MainServ();
            new Thread(serv.Run) { IsBackground = true }.Start();
            for (int i = 0; i < 100 && !MainServ.mServerOn; i++)
                Thread.Sleep(100);
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Copies files built beside the tests into a folder of the root (bin, data, ...).</summary>
        public void Lay(string folder, params string[] files)
        {
            foreach (string file in files)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Root, folder, file), true);
        }

        /// <summary>The module bin\Agent&lt;classname&gt;.dll as the service's build lays it out: a copy of AgentModules.dll.</summary>
        public void LayModule(string classname)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AgentModules.dll"), Path.Combine(Root, "bin", "Agent" + classname + ".dll"), true);
        }

        /// <summary>The first message the agent sent the manager that holds text, waited for up to seconds; empty if none came.</summary>
        public string WaitForReceived(string text, int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                lock (Received)
                {
                    string found = Received.Find(m => m.Contains(text));
                    if (found != null)
                        return found;
                }
                Thread.Sleep(100);
            }
            return string.Empty;
        }

        /// <summary>The manager: keeps and answers every request of the agent with an empty Response.</summary>
        private void Manage()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = mManager.AcceptSocket();
                }
                catch (SocketException)
                {
                    return; // Dispose stopped the listener: an exception left on this thread would end the test host
                }
                AveNetwork conn = AveNetwork.WrapExistConnection(socket);
                try
                {
                    string message = conn.ReceiveMessage();
                    lock (Received)
                        Received.Add(message);
                    conn.SendMessage("<Response type=\"0\" />");
                }
                catch
                {
                }
                finally
                {
                    conn.Shutdown();
                }
            }
        }

        public XmlDocument Send(string message)
        {
            AveNetwork conn = AveNetwork.Connect("127.0.0.1", Port);
            try
            {
                conn.SendMessage(message);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(conn.ReceiveMessage());
                return doc;
            }
            finally
            {
                conn.Shutdown();
            }
        }

        public void Dispose()
        {
            mManager.Stop();
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }

    [Collection("Service")]
    public class ServiceTests
    {
        private ServiceFixture mService;

        public ServiceTests(ServiceFixture service)
        {
            mService = service;
        }

        [Fact]
        public void IsAliveAnswersThatTheAgentIsUp()
        {
            XmlDocument doc = mService.Send("<Request type=\"5\" agentType=\"0\"><IsAlive /></Request>");
            Assert.Contains("The agent status is up", doc.OuterXml);
        }

        [Fact]
        public void Sp2010RequestReportsTheMissingProcessor()
        {
            XmlDocument doc = mService.Send("<Request type=\"7\" agentType2010=\"4\"><ItemBrowse /></Request>");
            Assert.Contains("No SP2010 processor for agentType2010 4", doc.OuterXml);
        }

        [Fact]
        public void Sp2010RequestReachesTheProcessorOfItsAgentType()
        {
            XmlDocument doc = mService.Send("<Request type=\"2\" agentType2010=\"512\"><ItemBrowse /></Request>");
            Assert.Contains("ItemMessageProcessor holds no code for request type 2", doc.OuterXml);
        }

        [Fact]
        public void ModuleRequestReachesTheServiceError()
        {
            XmlDocument doc = mService.Send("<Request type=\"7\" agentType=\"131072\"><DRFarmInfo /></Request>");
            Assert.NotNull(doc.SelectSingleNode("//Error"));
        }
    }
}
