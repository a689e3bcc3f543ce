using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007;
using Ralmeno.Common;
using Ralmeno.Service;
using Xunit;

namespace Program.Tests
{
    // The farm of the SharePoint stand-in is static state: these tests share the collection of the
    // other tests that use it.
    [Collection("Windows Forms")]
    public class AgentSP2007Tests
    {
        // A task list of a migrated Livelink project: milestone M1 (ID 1) and task T1 (ID 2) that names it.
        static string NewTaskFarm()
        {
            string farm = Dialogs.TempFile("milestone", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/pm\"><Web title=\"PM\"><List title=\"Tasks\" url=\"Lists/Tasks\">"
                + "<Field title=\"Title\" /><Field title=\"Milestone\" type=\"Choice\"><Choice>M1</Choice></Field><Field title=\"All Tasks\" type=\"Note\" />"
                + "<Field title=\"Status\" type=\"Choice\" /><Field title=\"Percent Complete\" type=\"Number\" /><Field title=\"Number of Tasks\" type=\"Number\" />"
                + "<ContentType name=\"Task\" id=\"0x0108\" /><ContentType name=\"Milestone\" id=\"0x0100AB\" />"
                + "<Item ID=\"1\"><Field name=\"Title\" value=\"M1\" /><Field name=\"ContentTypeId\" value=\"0x0100AB\" /></Item>"
                + "<Item ID=\"2\"><Field name=\"Title\" value=\"T1\" /><Field name=\"ContentTypeId\" value=\"0x0108\" /><Field name=\"Milestone\" value=\"M1\" />"
                + "<Field name=\"Status\" value=\"Completed\" /></Item>"
                + "</List></Web></Site></ContentDatabase></WebApplication></Farm>");
            SPStandIn.Load(farm);
            return farm;
        }

        static SPList Tasks()
        {
            return new SPSite("http://sp1/sites/pm").RootWeb.Lists["Tasks"];
        }

        // The host raises ItemAdded for a new task: the milestone it names lists it and is recounted.
        [Fact]
        public void AddedTaskIsListedAndCountedOnItsMilestone()
        {
            string farm = NewTaskFarm();
            new AveMilestoneEventReceiver().ItemAdded(new SPItemEventProperties(Tasks().GetItemById(2)));

            SPStandIn.Load(farm);
            SPListItem milestone = Tasks().GetItemById(1);
            Assert.Equal("<div><a href=\"http://sp1/sites/pm/Lists/Tasks/DispForm.aspx?ID=2\">T1</a></div>", milestone["All Tasks"]);
            Assert.Equal("1", milestone["Number of Tasks"]);
            Assert.Equal("1", milestone["Percent Complete"]);
        }

        // Deleting a milestone takes its name out of the choices and clears it on its tasks.
        [Fact]
        public void DeletedMilestoneIsClearedFromItsTasks()
        {
            string farm = NewTaskFarm();
            SPListItem milestone = Tasks().GetItemById(1);
            milestone["All Tasks"] = "<div><a href=\"http://sp1/sites/pm/Lists/Tasks/DispForm.aspx?ID=2\">T1</a></div>";
            new AveMilestoneEventReceiver().ItemDeleting(new SPItemEventProperties(milestone));

            SPStandIn.Load(farm);
            Assert.Null(Tasks().GetItemById(2)["Milestone"]);
            Assert.Empty(((SPFieldChoice)Tasks().Fields.GetField("Milestone")).Choices.Cast<string>());
        }

        // The host raises ItemUpdated for a task whose Milestone was cleared: its old milestone no longer lists or counts it.
        [Fact]
        public void TaskWhoseMilestoneIsClearedLeavesItsMilestone()
        {
            string farm = NewTaskFarm();
            new AveMilestoneEventReceiver().ItemAdded(new SPItemEventProperties(Tasks().GetItemById(2)));
            SPListItem task = Tasks().GetItemById(2);
            task["Milestone"] = null;
            task.Update();
            new AveMilestoneEventReceiver().ItemUpdated(new SPItemEventProperties(Tasks().GetItemById(2)));

            SPStandIn.Load(farm);
            SPListItem milestone = Tasks().GetItemById(1);
            Assert.DoesNotContain("ID=2", (string)milestone["All Tasks"]);
            Assert.Equal("0", milestone["Number of Tasks"]);
        }
    }

    // The service's own start of the archive server (MainServ.StartArchServer, run on a thread of
    // MainServ.Run when the agent supports an SP2007 archiver), on the agent the Service fixture runs.
    [Collection("Service")]
    public class ArchServerStartTests
    {
        private ServiceFixture mService;

        public ArchServerStartTests(ServiceFixture service)
        {
            mService = service;
        }

        // Runs StartArchServer with the SP2007 archiver (agentType 4096) supported, the agent root
        // in root and a manager on 127.0.0.1 that answers the agent-info request (type 53) with
        // answer; returns the requests that manager received.
        private static List<string> StartArchServer(string root, string answer)
        {
            TcpListener manager = new TcpListener(IPAddress.Loopback, 0);
            manager.Start();
            List<string> received = new List<string>();
            Thread managing = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        AveNetwork conn = AveNetwork.WrapExistConnection(manager.AcceptSocket());
                        try
                        {
                            string message = conn.ReceiveMessage();
                            lock (received)
                            {
                                received.Add(message);
                                Monitor.PulseAll(received);
                            }
                            conn.SendMessage(message.Contains("type=\"53\"") ? answer : "<Response type=\"0\" />");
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
                catch (SocketException)
                {
                }
            }) { IsBackground = true };
            managing.Start();
            ServiceEnvironment env = MainServ.env;
            string server = env.mServerName, rootDir = env.mRootDir;
            int port = env.mPort;
            long agents = env.mSupportAgents;
            try
            {
                env.mServerName = "127.0.0.1";
                env.mPort = ((IPEndPoint)manager.LocalEndpoint).Port;
                env.mRootDir = root;
                env.mSupportAgents = 4096;
                typeof(MainServ).GetMethod("StartArchServer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new MainServ(), null);
                // The real-time archive request comes last and is only sent, not answered: the
                // manager may still be reading it, and stopping the manager would drop it.
                lock (received)
                    for (DateTime end = DateTime.Now.AddSeconds(10); !received.Exists(m => m.Contains("<RealTimeBackup")) && DateTime.Now < end; )
                        Monitor.Wait(received, 100);
            }
            finally
            {
                env.mServerName = server;
                env.mPort = port;
                env.mRootDir = rootDir;
                env.mSupportAgents = agents;
                manager.Stop();
            }
            lock (received)
                return new List<string>(received);
        }

        // The archive server's program kept no code: a script in its place records how the
        // service starts it (its port, then the product's event source).
        [Fact]
        public void ServiceStartsTheArchiveServerOnItsPort()
        {
            string root = Path.Combine(Path.GetTempPath(), "arch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            string exe = Path.Combine(root, "bin", "DocAveSP2007ArchServ.exe");
            // Written aside and moved: the test reads started.txt as soon as it exists.
            File.WriteAllText(exe, "#!/bin/sh\necho \"$@\" > \"" + root + "/started.tmp\" && mv \"" + root + "/started.tmp\" \"" + root + "/started.txt\"\n");
            Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();

            List<string> received = StartArchServer(root, "<Response type=\"53\"><AgentInfo default=\"true\" /></Response>");

            string started = Path.Combine(root, "started.txt");
            for (int i = 0; i < 50 && !File.Exists(started); i++)
                Thread.Sleep(100);
            Assert.Equal("4040 " + MainServ.env.mProductEvent, File.ReadAllText(started).Trim());
            Assert.Contains(received, m => m.Contains("<RealTimeBackup"));
        }

        // Without the archive server's program the start logs its failure and still asks the
        // manager for the real-time archive settings.
        [Fact]
        public void WithoutTheArchiveServerProgramTheStartGoesOn()
        {
            string root = Path.Combine(Path.GetTempPath(), "arch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));

            List<string> received = StartArchServer(root, "<Response type=\"53\"><AgentInfo default=\"true\" /></Response>");

            Assert.Contains(received, m => m.Contains("<AgentInfoRequest"));
            Assert.Contains(received, m => m.Contains("<RealTimeBackup"));
        }
    }
}
