using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.Win32;
using Xunit;

namespace Program.Tests
{
    // The agent configuration tool (ElbeTix.Form1), created as its Main creates it and driven through its
    // own handlers. It reads the agent folder and the SharePoint version from the machine registry and
    // keeps its flags in statics; the SP2010 tests use the SharePoint stand-in's farm. The helper tools it
    // starts are scripts in the agent's bin folder that write down their arguments; the manager's and the
    // agent's ports are listeners that take each connection, so the link test OK starts passes (a failed
    // one shows its message from a worker thread). Needs a display (xvfb-run) and MONO_IOMAP=all. Under
    // Mono a modal dialog disables every other window of the process, so these tests run alone, after the
    // others (and the farm and registry they set are theirs meanwhile).
    [CollectionDefinition("ElbeTix", DisableParallelization = true)]
    public class ElbeTixCollection
    {
    }

    [Collection("ElbeTix")]
    public class ElbeTixTests : IDisposable
    {
        const string Agent = @"Software\ralmeno\NorreZo5";
        const string SP14 = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\14.0";
        const string SP12 = @"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0";
        const long SP10Bits = 558345748480L;
        static readonly Type FormType = Type.GetType("ElbeTix.Form1, ElbeTix");
        readonly Dictionary<string, Dictionary<string, object>> mSaved = new Dictionary<string, Dictionary<string, object>>();
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "elbetix-" + Guid.NewGuid().ToString("N")) + "/";
        readonly List<string> mShown = new List<string>();
        readonly List<TcpListener> mPorts = new List<TcpListener>();

        public ElbeTixTests()
        {
            foreach (string key in new[] { Agent, SP14, SP12 })
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
                    mSaved[key] = k == null ? null : k.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
            Directory.CreateDirectory(mRoot + "Data");
            Directory.CreateDirectory(mRoot + "bin");
            Directory.CreateDirectory(mRoot + "hive");
            Set(Agent, "path", mRoot);
            // A new process starts with no SharePoint version flag set.
            foreach (string flag in new[] { "FlagSP00", "FlagSP07", "FlagSP10" })
                FormType.GetField(flag, BindingFlags.Public | BindingFlags.Static).SetValue(null, false);
            SPStandIn.Reset();
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, Dictionary<string, object>> saved in mSaved)
            {
                Registry.LocalMachine.DeleteSubKeyTree(saved.Key, false);
                if (saved.Value != null)
                    foreach (KeyValuePair<string, object> value in saved.Value)
                        Set(saved.Key, value.Key, value.Value);
            }
            SPStandIn.Reset();
            mPorts.ForEach(p => p.Stop());
            Directory.Delete(mRoot, true);
        }

        // A port of this machine that takes each connection and closes it.
        int Port()
        {
            TcpListener listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            mPorts.Add(listener);
            new Thread(() =>
            {
                try
                {
                    while (true)
                        listener.AcceptTcpClient().Close();
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static void Set(string key, string name, object value)
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue(name, value);
                k.Flush(); // written now, so that no later write brings the key back after Dispose
            }
        }

        // The agent's settings file and a SharePoint of the given version on this machine.
        void Install(string sharePointKey, string agentType, string agentType2010)
        {
            string host = Dns.GetHostName();
            File.WriteAllText(mRoot + "Data/VCEnv.cfg", "<VCEnv agentName=\"" + host + "\" agentAddress=\"" + host + "\" port=\"" + Port() + "\" agentType=\""
                + agentType + "\" agentType2010=\"" + agentType2010 + "\" socketMode=\"0\" sslMode=\"0\" certificatePath=\"docave.pfx\" isIPv6=\"false\">"
                + "<Manager host=\"127.0.0.1\" port=\"" + Port() + "\" /></VCEnv>");
            Set(sharePointKey, "SharePoint", "Installed");
            Set(sharePointKey, "Location", mRoot + "hive/");
        }

        // A helper tool the form starts: writes its arguments to <name>.args (aside, then moved:
        // Args reads the file as soon as it exists).
        void Tool(string name)
        {
            File.WriteAllText(mRoot + "bin/" + name, "#!/bin/sh\nprintf '%s\\n' \"$*\" > \"" + mRoot + name + ".tmp\" && mv \"" + mRoot + name + ".tmp\" \"" + mRoot + name + ".args\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + mRoot + "bin/" + name + "\"").WaitForExit();
        }

        string Args(string name)
        {
            for (int i = 0; i < 100 && !File.Exists(mRoot + name + ".args"); i++)
                Thread.Sleep(50);
            return File.ReadAllText(mRoot + name + ".args").Trim();
        }

        static T Field<T>(Form form, string name)
        {
            return (T)FormType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        Form Open()
        {
            Form form = (Form)Activator.CreateInstance(FormType);
            form.Show();
            return form;
        }

        void Click(Form form, string handler)
        {
            Answer(form, () => FormType.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
        }

        // Runs an input on the form; the dialogs it opens are read and answered (Yes to the RBS question) or closed.
        void Answer(Form form, Action input)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.GetType().Assembly == FormType.Assembly).ToList())
                {
                    mShown.Add(string.Join(" ", dialog.Controls.OfType<Label>().Select(l => l.Text)));
                    MethodInfo yes = dialog.GetType().GetMethod(dialog.GetType().Name + "_BT_OK_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (yes != null && dialog.GetType().Name == "RBSISForm")
                        yes.Invoke(dialog, new object[] { null, EventArgs.Empty });
                    else
                        dialog.Close();
                }
            };
            timer.Start();
            input();
            timer.Stop();
            timer.Dispose();
        }

        XmlElement Saved()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(mRoot + "Data/VCEnv.cfg");
            return doc.DocumentElement;
        }

        [Fact]
        public void OkSavesTheSettingsTypedOverTheOnesRead()
        {
            Install(SP14, "0", SP10Bits.ToString());
            XmlElement read = Saved();
            string agentPort = Port().ToString(), managerPort = Port().ToString();
            Form form = Open();
            Assert.Equal("127.0.0.1", Field<TextBox>(form, "TBServerName").Text);
            Assert.Equal(read.GetAttribute("port"), Field<TextBox>(form, "TBClientPort").Text);
            Field<TextBox>(form, "TBServerPort").Text = managerPort;
            Field<TextBox>(form, "TBClientPort").Text = agentPort;
            Field<TextBox>(form, "TBClientHostName").Text = Dns.GetHostName().ToUpperInvariant();
            Click(form, "BtConfirm_Click");
            XmlElement saved = Saved();
            Assert.Equal(agentPort, saved.GetAttribute("port"));
            Assert.Equal(Dns.GetHostName().ToUpperInvariant(), saved.GetAttribute("agentName"));
            Assert.Equal(managerPort, ((XmlElement)saved.FirstChild).GetAttribute("port"));
            Assert.Equal("0", saved.GetAttribute("socketMode"));
            form.Dispose();
        }

        [Fact]
        public void OkSavesTheAgentTypesTicked()
        {
            Install(SP14, "0", (SP10Bits + 262144L).ToString());
            Form form = Open();
            Assert.True(Field<CheckBox>(form, "SPDRMember").Checked);
            Answer(form, () => Field<CheckBox>(form, "SPDRMember").Checked = false);
            Answer(form, () => Field<CheckBox>(form, "SyncAgent").Checked = true);
            Click(form, "BtConfirm_Click");
            Assert.Equal((SP10Bits + 16777216L).ToString(), Saved().GetAttribute("agentType2010"));
            form.Dispose();
        }

        [Fact]
        public void ANewArchiverAsksForRbsAndInstallsRbsBlobComAndTheBrowserSolution()
        {
            Install(SP14, "0", SP10Bits.ToString());
            string farm = mRoot + "farm.xml";
            File.WriteAllText(farm, "<Farm id=\"" + Guid.NewGuid() + "\" name=\"Farm\"><Server name=\"" + Environment.MachineName + "\">"
                + "<ServiceInstance name=\"Web\" service=\"\" status=\"Online\" /></Server>"
                + "<WebApplication name=\"SharePoint - 80\" url=\"http://localhost/\"><IisSettings zone=\"Default\" /></WebApplication></Farm>");
            SPStandIn.Load(farm);
            Directory.CreateDirectory(mRoot + "bin/SP2010/Arch/Browser");
            File.WriteAllText(mRoot + "bin/SP2010/Arch/Browser/DocAve.SP2010.Archive.Browser.wsp", "package");
            File.WriteAllText(mRoot + "bin/RBS.msi", "package");
            Tool("DocAve.SP2010.Storage.RBSInstall.exe");
            Tool("DocAve.SP2010.Storage.Assist.exe");
            Form form = Open();
            Answer(form, () => Field<CheckBox>(form, "Archiver").Checked = true);
            Field<TextBox>(form, "ArchiverPort").Text = "10107";
            Click(form, "BtConfirm_Click");
            Assert.Equal("PackageInstall", Args("DocAve.SP2010.Storage.RBSInstall.exe"));
            Assert.Equal("InstallBlobCom" + mRoot, Args("DocAve.SP2010.Storage.Assist.exe"));
            Assert.Equal((SP10Bits + 4096L).ToString(), Saved().GetAttribute("agentType2010"));
            string saved = File.ReadAllText(farm);
            Assert.Contains("name=\"docave.sp2010.archive.browser.wsp\"", saved);
            Assert.Contains("deployed=\"true\"", saved);
            form.Dispose();
        }

        [Fact]
        public void OkStartsTheSolutionInstallSyroTorAndTalneTo()
        {
            Install(SP12, (SP10Bits + 17592186044416L).ToString(), "0");
            Tool("DocAve.SP2007.ReportCenter.SolutionInstall.exe");
            Tool("SyroTor.exe");
            Tool("TalneTo.exe");
            Form form = Open();
            Assert.True(Field<CheckBox>(form, "SiteBinAgent").Checked);
            Answer(form, () => Field<CheckBox>(form, "SiteBinAgent").Checked = false);
            Answer(form, () => Field<CheckBox>(form, "panelAgentType07_CB_ReportCenter").Checked = true);
            Click(form, "BtConfirm_Click");
            Assert.Equal("Install " + mRoot + @"bin\reportcenter\AveReportCenter.wsp true", Args("DocAve.SP2007.ReportCenter.SolutionInstall.exe"));
            Assert.Equal("0 0", Args("SyroTor.exe"));
            Assert.Equal(mRoot + " -UninstallSiteBin", Args("TalneTo.exe"));
            form.Dispose();
        }

        [Fact]
        public void TestRefusesAManagerPortThatIsNoNumber()
        {
            Install(SP14, "0", SP10Bits.ToString());
            Form form = Open();
            Field<TextBox>(form, "TBServerPort").Text = "14a";
            Click(form, "button2_Click");
            Assert.Equal(new[] { "The manager port must be a number from 1 to 65535." }, mShown);
            form.Dispose();
        }

        [Fact]
        public void RollbackSendsAHostNameOutsideAsciiWhole()
        {
            Install(SP14, "0", SP10Bits.ToString());
            Form form = Open();
            TcpListener manager = new TcpListener(IPAddress.Loopback, 0);
            manager.Start();
            mPorts.Add(manager);
            ElbeTix.GetParameter.SendMessageToManager("127.0.0.1", ((IPEndPoint)manager.LocalEndpoint).Port.ToString(), "Größe", "Größe", "10101", "0", "NorreZo", "1", null);
            MemoryStream sent = new MemoryStream();
            using (TcpClient client = manager.AcceptTcpClient())
            {
                client.ReceiveTimeout = 5000;
                client.GetStream().CopyTo(sent);
            }
            byte[] data = sent.ToArray();
            Assert.Contains("agentName=\"Größe\"", System.Text.Encoding.UTF8.GetString(data));
            Assert.Equal(data.Length - 16, data[6] * 256 + data[7]);
            form.Dispose();
        }

        [Fact]
        public void TheLogMasksAPasswordLongerThanNineCharacters()
        {
            ElbeTix.EvtaBex log = ElbeTix.EvtaBex.GetInstance(typeof(ElbeTixTests));
            string logged = (string)typeof(ElbeTix.EvtaBex).GetMethod("ChangeMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(log, new object[] { "user=a password=secret123456 x" });
            Assert.Equal("user=a pass=****** x", logged);
        }
    }
}
