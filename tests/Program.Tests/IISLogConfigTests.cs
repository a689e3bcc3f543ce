using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Program.Tests
{
    /// <summary>SyroTor.exe (101_IISLogConfig) run from its start command.</summary>
    public class IISLogConfigTests
    {
        private static ProgramRun Prepare()
        {
            ProgramRun run = new ProgramRun("IISLogConfig");
            TestAgent.SetRoot(run);
            File.WriteAllText(Path.Combine(run.Root, "farm.xml"),
                "<Farm><WebApplication name='SharePoint - 80' url='http://portal/'>" +
                "<IisSettings zone='Default' instanceId='1' serverComment='SharePoint - 80' /></WebApplication></Farm>");
            File.WriteAllText(Path.Combine(run.Root, "metabase.xml"),
                "<Metabase><Node path='W3SVC/1' class='IIsWebServer'>" +
                "<Property name='LogType'><Value type='int'>0</Value></Property>" +
                "<Property name='LogPluginClsid'><Value>{0}</Value></Property>" +
                "<Property name='LogExtFileFlags'><Value type='int'>1</Value></Property>" +
                "<Property name='MimeMap'><MimeMap Extension='.xap' MimeType='application/x-silverlight-app' /></Property>" +
                "</Node></Metabase>");
            run.Env["SPSTANDIN_FARM"] = Path.Combine(run.Root, "farm.xml");
            run.Env["IISSTANDIN_METABASE"] = Path.Combine(run.Root, "metabase.xml");
            run.Env["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(run.Root, "eventlog");
            return run;
        }

        private static string Property(ProgramRun run, string name)
        {
            XElement node = XDocument.Load(run.Env["IISSTANDIN_METABASE"]).Root.Element("Node");
            foreach (XElement p in node.Elements("Property"))
            {
                if ((string)p.Attribute("name") == name)
                {
                    XElement v = (XElement)p.FirstNode;
                    return v.Name == "MimeMap" ? (string)v.Attribute("Extension") + " " + (string)v.Attribute("MimeType") : v.Value;
                }
            }
            return null;
        }

        private static string EventLogText(ProgramRun run)
        {
            string text = string.Empty;
            foreach (string f in Directory.GetFiles(run.Env["MONO_EVENTLOG_TYPE"].Substring(6), "*.log", SearchOption.AllDirectories))
            {
                text += File.ReadAllText(f);
            }
            return text;
        }

        [Fact]
        public void SetsFullLoggingAndTheXapMimeTypeOnEachFarmSite()
        {
            using (ProgramRun run = Prepare())
            {
                // IIS 6: the version SyroTor (run without MONO_IOMAP) finds at "<system dir>\inetsrv\inetinfo.exe", the
                // system dir being empty: a file of that name in its working folder. cp makes it, as the test itself may
                // run with MONO_IOMAP, which would turn the backslashes into folders.
                ProcessStartInfo cp = new ProcessStartInfo("cp", "'" + ProgramRun.StubOutput("inetinfo", "inetinfo.exe") + "' '\\inetsrv\\inetinfo.exe'");
                cp.WorkingDirectory = Path.Combine(run.Root, "work");
                cp.UseShellExecute = false;
                Process.Start(cp).WaitForExit();

                run.Start("SyroTor.exe", "1 1");

                Assert.Equal("1", Property(run, "LogType"));
                Assert.Equal("{FF160663-DE82-11CF-BC0A-00AA006111E0}", Property(run, "LogPluginClsid"));
                Assert.Equal("4194303", Property(run, "LogExtFileFlags"));
                Assert.Equal(".xap x-silverlight-2", Property(run, "MimeMap"));
                Assert.Contains("IISLog Config complete.", EventLogText(run));
            }
        }

        [Fact]
        public void WithoutIISItChangesNoSiteAndLogsTheFailure()
        {
            using (ProgramRun run = Prepare())
            {
                run.Start("SyroTor.exe", "1 1");

                Assert.Equal("0", Property(run, "LogType"));
                Assert.Contains("Start Config failed", EventLogText(run));
                Assert.Contains("inetinfo.exe", EventLogText(run));
            }
        }
    }
}
