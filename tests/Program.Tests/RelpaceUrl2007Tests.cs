using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SharePoint;
using RalmeNo.RelpaceUrl2007;
using Xunit;

namespace Program.Tests
{
    // The URL tool's form, filled in and clicked as a user does. Windows Forms under Mono and the
    // SharePoint farm are static state, so these tests run one at a time with the other form tests
    // (tests of the farm alone belong here too); they need a display (run under xvfb-run).
    [Collection("Windows Forms")]
    public class RelpaceUrl2007Tests
    {
        const string OldLink = "<a href=\"http://oldserver/sites/a/docs/x.pdf\">report</a>";

        static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // A farm whose article page holds the old link; its content database refuses at once.
        static string NewFarm()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ru-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string farm = "<Farm name=\"F\"><WebApplication name=\"W\" url=\"http://localhost/\">"
                + "<ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1,1\" connectTimeout=\"1\"><Site url=\"http://localhost/sites/a\"><Web title=\"Top\">"
                + "<List title=\"Pages\" baseType=\"DocumentLibrary\"><Item><Field name=\"FileLeafRef\" value=\"news.aspx\" />"
                + "<Field name=\"Page Content\" value=\"" + System.Security.SecurityElement.Escape(OldLink) + "\" /></Item></List>"
                + "</Web></Site></ContentDatabase></WebApplication></Farm>";
            File.WriteAllText(Path.Combine(dir, "farm.xml"), farm);
            SPStandIn.Load(Path.Combine(dir, "farm.xml"));
            return dir;
        }

        static MainForm Fill(string dir, string lookIn)
        {
            MainForm form = new MainForm();
            form.Show();
            Field<TextBox>(form, "tbLookInUrl").Text = lookIn;
            Field<ComboBox>(form, "cbUrlType").SelectedIndex = 3;
            Field<TextBox>(form, "tbFindUrl").Text = "http://oldserver";
            Field<TextBox>(form, "tbReplaceWithUrl").Text = "http://newserver";
            Field<TextBox>(form, "pathtextbox").Text = dir;
            return form;
        }

        // Clicks Replace, answers any message box and waits for the run to end; returns the boxes' texts.
        static string Replace(MainForm form)
        {
            List<string> shown = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            timer.Start();
            Button replace = Field<Button>(form, "btnReplace");
            replace.PerformClick();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!(replace.Enabled && Field<ToolStripProgressBar>(form, "progressBar1").Value == 100) && shown.Count == 0 && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            timer.Stop();
            return string.Join("|", shown);
        }

        // An instance of one of the tool's internal URL classes, Init called with report delegates that collect into errors.
        static object NewReplacer(string type, List<string> errors, params object[] more)
        {
            Type t = typeof(MainForm).Assembly.GetType("RalmeNo.RelpaceUrl2007." + type);
            object r = Activator.CreateInstance(t, true);
            MethodInfo init = t.GetMethod("Init");
            Func<Type, Delegate> report = d => Delegate.CreateDelegate(d, errors, typeof(List<string>).GetMethod("Add"));
            object[] args = new object[] { report(init.GetParameters()[0].ParameterType), report(init.GetParameters()[1].ParameterType) };
            init.Invoke(r, args.Concat(more).ToArray());
            return r;
        }

        static string Call(object replacer, string method, string content, bool isOneUrl)
        {
            object[] args = { content, null, isOneUrl };
            Assert.Equal(0, replacer.GetType().GetMethod(method).Invoke(replacer, args));
            return (string)args[1];
        }

        [Fact]
        public void ALinkThatStartsWithAnotherLinkKeepsItsOwnLongestMatch()
        {
            List<string> errors = new List<string>();
            object replacer = NewReplacer("ReplaceUrl", errors, false);
            System.Collections.Hashtable pairs = (System.Collections.Hashtable)replacer.GetType().GetField("mPairsFromConfig").GetValue(replacer);
            pairs.Add("/sites/b", "/sites/x");
            pairs.Add("/sites/b/docs", "/sites/y");

            Assert.Equal("<a href=\"/sites/x\">a</a><a href=\"/sites/y/f.pdf\">f</a>",
                Call(replacer, "ReplaceContentUrl", "<a href=\"/sites/b\">a</a><a href=\"/sites/b/docs/f.pdf\">f</a>", false));
            Assert.Empty(errors);
        }

        [Fact]
        public void AnAreaLinkInOtherLetterCaseIsMapped()
        {
            List<string> errors = new List<string>();
            object replacer = NewReplacer("ReplaceUrlForArea", errors);
            ((Dictionary<string, string>)replacer.GetType().GetField("mPairsFromConfigWithoutPrefix", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(replacer)).Add("area", "sites/new");

            Assert.Equal("/sites/new/p.aspx", Call(replacer, "Replace", "/Area/p.aspx", true));
            Assert.Empty(errors);
        }

        [Fact]
        public void AnAbsoluteLinkIntoTheRootImageLibraryGoesToTheDestinationSite()
        {
            List<string> errors = new List<string>();
            object replacer = NewReplacer("ReplaceUrlForArea", errors);
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            replacer.GetType().GetField("mDestSiteCollectionUrl", flags).SetValue(replacer, "http://new/sites/d");
            ((Dictionary<string, string>)replacer.GetType().GetField("mImageLibraryMappingOfWeb", flags).GetValue(replacer)).Add("http://new/sites/d", "Image Library");

            Assert.Equal("http://new/sites/d/Image Library/a.png", Call(replacer, "Replace", "http://old/Image Library/a.png", true));
            Assert.Empty(errors);
        }

        [Fact]
        public void ReplaceOnAListRunsEachPassUpToTheContentDatabase()
        {
            string dir = NewFarm();
            MainForm form = Fill(dir, "http://localhost/sites/a/Pages/Forms/AllItems.aspx");

            Assert.Equal("", Replace(form));

            Assert.Equal("Completed with error", Field<ToolStripStatusLabel>(form, "lblMessage").Text);
            string detail = File.ReadAllText(Directory.GetFiles(dir, "Detail Report*.txt").Single());
            Assert.StartsWith("List:http://localhost/sites/a/Pages/Forms/AllItems.aspx", detail);
            Assert.Contains("Total:0 Changed:0 Failed:0(ArticlePage)", detail);
            Assert.Contains("System.Data.SqlClient.SqlException", File.ReadAllText(Directory.GetFiles(dir, "Error Report*.txt").Single()));
            // Without SQL Server no page is found, so the page keeps its link.
            Assert.Equal(OldLink, new SPSite("http://localhost/sites/a").RootWeb.Lists["Pages"].Items[0]["Page Content"]);
            form.Dispose();
        }

        [Fact]
        public void ReplaceRefusesALookInUrlWithoutHttp()
        {
            string dir = NewFarm();
            MainForm form = Fill(dir, "localhost/sites/a/Pages/Forms/AllItems.aspx");

            Assert.Equal("Invalid URL. It must start with “http://” or “https://”.", Replace(form));

            Assert.True(Field<Button>(form, "btnReplace").Enabled);
            Assert.Empty(Directory.GetFiles(dir, "*Report*"));
            form.Dispose();
        }
    }
}
