using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SharePoint;
using RemoveSiteUser;
using Xunit;

namespace Program.Tests
{
    // The user list is read from the content database over SQL Server, which cannot be had: its
    // load reports the failure as the code does. The farm names 127.0.0.1 with a one-second
    // connect timeout as its database server so that the failure comes at once.
    [Collection("Windows Forms")]
    public class RemoveSiteUserTests
    {
        const string Failed = "There is some exception when execute {0}.Please see the log to check this error.";

        // Picks the web application and the site in the combo boxes, as a user does.
        static Form1 OpenSite(out string farm)
        {
            farm = Dialogs.TempFile("rsu", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\">"
                + "<ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1;Connect Timeout=1\"><Site url=\"http://sp1/sites/a\">"
                + "<User id=\"1\" login=\"DOMAIN\\admin\" siteAdmin=\"true\" /><User id=\"2\" login=\"DOMAIN\\alice\" /><User id=\"3\" login=\"DOMAIN\\bob\" />"
                + "<Group id=\"5\" name=\"Members\" description=\"m\" members=\"2,3\" /><Web title=\"A\" /></Site></ContentDatabase></WebApplication></Farm>");
            SPStandIn.Load(farm);
            Form1 form = new Form1();
            form.Show();
            Dialogs.Field<ComboBox>(form, "cmbWebList").SelectedIndex = 0;
            ComboBox sites = Dialogs.Field<ComboBox>(form, "cmbSiteList");
            Assert.Equal(string.Format(Failed, "ChangeSite"), Dialogs.Answer(() => sites.SelectedIndex = 0));
            return form;
        }

        [Fact]
        public void RemoveOnAMemberNodeTakesTheUserOutOfTheGroup()
        {
            string farm;
            Form1 form = OpenSite(out farm);
            TreeView groups = Dialogs.Field<TreeView>(form, "trvGroupList");
            Assert.Equal("5:Members(m)", groups.Nodes[0].Text);
            groups.SelectedNode = groups.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "3:DOMAIN\\bob");

            Assert.Equal(string.Format(Failed, "RemoveGroup"), Dialogs.Answer(() => Dialogs.Field<Button>(form, "btnRemoveGrp").PerformClick()));

            Assert.Equal(new[] { "2:DOMAIN\\alice" }, groups.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            SPStandIn.Load(farm);
            using (SPSite site = new SPSite("http://sp1/sites/a"))
                Assert.Equal(new[] { "DOMAIN\\alice" }, site.RootWeb.SiteGroups.GetByID(5).Users.Cast<SPUser>().Select(u => u.LoginName));
            form.Dispose();
        }

        [Fact]
        public void RemoveWithNoNodeSelectedAsksForOne()
        {
            string farm;
            Form1 form = OpenSite(out farm);
            string before = File.ReadAllText(farm);
            Dialogs.Field<TreeView>(form, "trvGroupList").SelectedNode = null;
            Assert.Equal("Please select one item to remove.", Dialogs.Answer(() => Dialogs.Field<Button>(form, "btnRemoveGrp").PerformClick()));
            Assert.Equal(before, File.ReadAllText(farm));
            form.Dispose();
        }
    }
}
