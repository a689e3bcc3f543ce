using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PermissionManager;
using Xunit;

namespace Program.Tests
{
    // The form reads its install root from the service's registry entry and keeps its lists in
    // statics, so these tests run one at a time, with the other form tests. They need a display (run under xvfb-run).
    [Collection("Windows Forms")]
    public class PermissionManagerTests
    {
        const string Cfg = "<configuration><settings currentPermission=\"1\" showSystemFolder=\"0\" adminOnly=\"0\">"
            + "<sitepermission><full value=\"2048\" /><browse value=\"1\" /></sitepermission>"
            + "<webpermission><full value=\"1073741824\" /><browse value=\"65536\" /></webpermission>"
            + "<listpermission><full value=\"2048\" /><browse value=\"1\" /></listpermission>"
            + "<folderpermission><full value=\"2048\" /><browse value=\"1\" /></folderpermission>"
            + "<itempermission><full value=\"4\" /><browse value=\"1\" /></itempermission>"
            + "<documentpermission><full value=\"4\" /><browse value=\"1\" /></documentpermission>"
            + "<versionpermission><full value=\"128\" /><browse value=\"64\" /></versionpermission>"
            + "</settings></configuration>";

        static string NewRoot()
        {
            string root = Path.Combine(Path.GetTempPath(), "pm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin", "sp2007arch", "config"));
            File.WriteAllText(Path.Combine(root, "bin", "sp2007arch", "config", "archiveBrowse.cfg"), Cfg);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\RalmeNo - NorreZo CE Client Service"))
                key.SetValue("ImagePath", root + @"\bin\svc.exe");
            return root;
        }

        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Picks Full for the site level, clicks the list and checks EditListItems (4), as a user does.
        static PermissionConfig EditSiteFull(bool check)
        {
            PermissionConfig form = new PermissionConfig();
            form.Show();
            Field<ComboBox>(form, "cb_SitePermission").SelectedIndex = 0;
            typeof(PermissionConfig).GetMethod("lv_ShowInfo_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            ListView lv = Field<ListView>(form, "lv_ShowInfo");
            lv.Items["4"].Checked = check;
            lv.Items["2048"].Checked = check;
            return form;
        }

        // Clicks Save and answers the message box it shows; returns the box's text.
        static string Save(PermissionConfig form)
        {
            return Dialogs.Answer(() => Field<Button>(form, "bt_SaveConfig").PerformClick());
        }

        [Fact]
        public void SaveWritesTheCheckedFlagsAndOptions()
        {
            string root = NewRoot();
            PermissionConfig form = EditSiteFull(true);
            Field<CheckBox>(form, "check_AdminOnly").Checked = true;
            Assert.Equal("Config Succeed", Save(form));
            string saved = File.ReadAllText(Path.Combine(root, "bin", "sp2007arch", "config", "archiveBrowse.cfg"));
            Assert.Contains("adminOnly=\"1\"", saved);
            Assert.Contains("<full value=\"2048,4\" />", saved);
            form.Dispose();
        }

        [Fact]
        public void SaveRefusesALevelWithNoFlagChecked()
        {
            string root = NewRoot();
            PermissionConfig form = EditSiteFull(false);
            Assert.Equal("Full permission in the site level is null.Please select one permission at least.", Save(form));
            Assert.Equal(Cfg, File.ReadAllText(Path.Combine(root, "bin", "sp2007arch", "config", "archiveBrowse.cfg")));
            form.Dispose();
        }

        [Fact]
        public void TheFormOpenedAgainAfterCancelSavesTheFileNotTheCancelledEdits()
        {
            string root = NewRoot();
            Field<Button>(EditSiteFull(true), "bt_Cancel").PerformClick();
            PermissionConfig form = new PermissionConfig();
            form.Show();
            Field<CheckBox>(form, "check_AdminOnly").Checked = true;
            Assert.Equal("Config Succeed", Save(form));
            string saved = File.ReadAllText(Path.Combine(root, "bin", "sp2007arch", "config", "archiveBrowse.cfg"));
            Assert.Matches("<sitepermission>\\s*<full value=\"2048\" />\\s*<browse value=\"1\" />", saved);
            Assert.Matches("<webpermission>\\s*<full value=\"1073741824\" />\\s*<browse value=\"65536\" />", saved);
            form.Dispose();
        }

        [Fact]
        public void SaveWritesARowCheckedInTheFocusedListBeforeAnyClick()
        {
            string root = NewRoot();
            PermissionConfig form = new PermissionConfig();
            form.Show();
            Field<ComboBox>(form, "cb_SitePermission").SelectedIndex = 0;
            ListView lv = Field<ListView>(form, "lv_ShowInfo");
            lv.Focus();
            lv.Items["4"].Checked = true;
            Assert.Equal("Config Succeed", Save(form));
            Assert.Contains("<full value=\"2048,4\" />", File.ReadAllText(Path.Combine(root, "bin", "sp2007arch", "config", "archiveBrowse.cfg")));
            form.Dispose();
        }
    }
}
