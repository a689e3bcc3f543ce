using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Xunit;

namespace Program.Tests
{
    // Windows Forms tests share one collection: under Mono two forms drawing text from two threads
    // at once can crash Pango, and the farm of the SharePoint stand-in is static state. They need a
    // display (run under xvfb-run).
    [Collection("Windows Forms")]
    public class SiteBinToolTests
    {
        const string Marker = "(This site is being backed up by RalmeNo before being deleted, please wait...)";

        static string NewFarm()
        {
            string farm = Dialogs.TempFile("sitebin", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/bin\"><Web title=\"Team" + Marker + "\" description=\"Team site" + Marker + "\"><Property name=\"BackedUp\" value=\"1\" />"
                + "<Feature id=\"b2e92f11-7f65-41d1-acec-ba051b418bdf\" /><EventReceiver assembly=\"GarroZa, Version=1.0.0.0, Culture=neutral, PublicKeyToken=729db82b9bf251ee\" />"
                + "<Web name=\"old\" title=\"Old" + Marker + "\" description=\"\"><Property name=\"BackedUp\" value=\"1\" /></Web></Web></Site>"
                + "</ContentDatabase></WebApplication></Farm>");
            SPStandIn.Load(farm);
            return farm;
        }

        // Main picks the English strings for a non-Japanese culture, then creates the form.
        static SiteBinTool.MainForm NewForm()
        {
            Assembly tool = typeof(SiteBinTool.MainForm).Assembly;
            tool.GetType("SiteBinTool.Program").GetField("manager").SetValue(null, new ResourceManager("SiteBinTool.SiteBinTool_en", tool));
            SiteBinTool.MainForm form = new SiteBinTool.MainForm();
            form.Show();
            return form;
        }

        [Fact]
        public void UndoDeletedAndRemoveHandlerClearTheMarkersOfTheCheckedSite()
        {
            string farm = NewFarm();
            SiteBinTool.MainForm form = NewForm();
            TreeView tree = Dialogs.Field<TreeView>(form, "mSiteTreeView");
            TreeNode site = tree.Nodes["Farm1"].Nodes["http://sp1/"].Nodes["http://sp1/sites/bin"];
            // A click on the site node loads its webs; checking it checks them too.
            typeof(SiteBinTool.MainForm).GetMethod("mSiteTreeView_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { tree, new TreeNodeMouseClickEventArgs(site, MouseButtons.Left, 1, 0, 0) });
            Application.DoEvents();
            Assert.Equal(new[] { ".", "old" }, site.Nodes.Cast<TreeNode>().Select(n => n.Name));
            site.Checked = true;

            Assert.Equal("", Dialogs.Answer(() => Dialogs.Field<Button>(form, "mRecoverPropertyBtn").PerformClick()));
            Assert.Equal("", Dialogs.Answer(() => Dialogs.Field<Button>(form, "mRemoveHandlerBtn").PerformClick()));

            SPStandIn.Load(farm);
            using (SPSite spSite = new SPSite("http://sp1/sites/bin"))
            {
                SPWeb root = spSite.RootWeb;
                Assert.Equal("Team", root.Title);
                Assert.Equal("Team site", root.Description);
                Assert.Null(root.Properties["BackedUp"]);
                Assert.Equal("Old", spSite.OpenWeb("old").Title);
                Assert.Empty(root.EventReceivers);
                Assert.Empty(root.Features);
            }
            form.Dispose();
        }

        [Fact]
        public void RemoveWithNothingCheckedAsksForANode()
        {
            string farm = NewFarm();
            string before = File.ReadAllText(farm);
            SiteBinTool.MainForm form = NewForm();
            Assert.Equal("Please select a node on the tree.", Dialogs.Answer(() => Dialogs.Field<Button>(form, "mRemoveBtn").PerformClick()));
            Assert.Equal(before, File.ReadAllText(farm));
            form.Dispose();
        }
    }
}
