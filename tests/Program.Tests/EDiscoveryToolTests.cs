using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using eDiscovery_Tool;
using Microsoft.Office.Server;
using Microsoft.SharePoint;
using Xunit;

namespace Program.Tests
{
    // The search schema of the shared services provider stands in the SSP file of the
    // Microsoft.Office.Server stand-in, the site's columns in the farm file. The form writes
    // PropertyMap.xml below the install root named in the registry; the test points it at a temp file.
    [Collection("Windows Forms")]
    public class EDiscoveryToolTests
    {
        const string SharePointSet = "00130329-0000-0130-c000-000000131346";

        static E_Discovery_Tool.MainForm NewForm(out string ssp, string crawled = "")
        {
            SPStandIn.Load(Dialogs.TempFile("edt-farm", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/a\"><Web title=\"A\"><List title=\"Tasks\"><Field title=\"Title\" internalName=\"Title\" type=\"Text\" />"
                + "<Field title=\"Due Date\" internalName=\"DueDate\" type=\"DateTime\" /><Field title=\"ID\" internalName=\"ID\" type=\"Counter\" hidden=\"true\" />"
                + "<Field title=\"Count\" internalName=\"Count\" type=\"Integer\" /></List></Web></Site>"
                + "</ContentDatabase></WebApplication></Farm>"));
            ssp = Dialogs.TempFile("edt-ssp", "<SharedServices><SharedResourceProvider name=\"SSP1\"><WebApplication url=\"http://sp1/\" />"
                + "<Category name=\"SharePoint\" propset=\"" + SharePointSet + "\"><CrawledProperty name=\"ows_Title\" variantType=\"31\" />"
                + "<CrawledProperty name=\"ows_DueDate\" variantType=\"64\" />" + crawled + "</Category>"
                + "<ManagedProperty name=\"Title\" pid=\"2\" type=\"Text\"><Mapping crawledProperty=\"ows_Title\" propset=\"" + SharePointSet + "\" variantType=\"31\" /></ManagedProperty>"
                + "</SharedResourceProvider></SharedServices>");
            ServerStandIn.Load(ssp);
            E_Discovery_Tool.MainForm form = new E_Discovery_Tool.MainForm();
            form.Show();
            return form;
        }

        // Points the form's mapping file at a new temporary file and chooses the first web application, site
        // collection and site; returns the mapping file.
        static string SelectFirstSite(E_Discovery_Tool.MainForm form)
        {
            string map = Path.Combine(Path.GetTempPath(), "edt-map-" + Guid.NewGuid().ToString("N") + ".xml");
            typeof(E_Discovery_Tool.MainForm).GetField("mPropertyMapFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, map);
            Dialogs.Field<ComboBox>(form, "webAppComboBox").SelectedIndex = 0;
            Dialogs.Field<ComboBox>(form, "siteCollectionComboBox").SelectedIndex = 0;
            Dialogs.Field<ComboBox>(form, "siteComboBox").SelectedIndex = 0;
            return map;
        }

        [Fact]
        public void CreateMapMapsTheSelectedColumnAndSavesTheMapping()
        {
            string ssp;
            E_Discovery_Tool.MainForm form = NewForm(out ssp);
            string map = SelectFirstSite(form);
            CooperateListView columns = Dialogs.Field<CooperateListView>(form, "siteColumnListBox");
            Assert.Equal(new[] { "(1) Due Date", "(2) Title" }, columns.Items);
            Assert.Equal(new[] { "(1)", "(2) Title " }, Dialogs.Field<CooperateListView>(form, "managePropertyListBox").Items);
            // A left click on the Due Date row.
            typeof(CooperateListView).GetMethod("lab_MouseLeftButtonDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(columns, new object[] { columns.GetItem("(1) Due Date"), null });

            Assert.Equal("The property mapping file has been saved to \"" + map + "\".",
                Dialogs.Answer(() => Dialogs.Field<Button>(form, "createMapBtn").PerformClick()));

            XElement mapping = XElement.Load(map).Element("SSP").Element("Mapping");
            Assert.Equal("owsDueDate", (string)mapping.Attribute("managePropertyName"));
            Assert.Equal("ows_DueDate(DateTime)", (string)mapping.Attribute("crawlPropertyName"));
            Assert.Contains("<ManagedProperty name=\"owsDueDate\" pid=\"5\" type=\"DateTime\">", File.ReadAllText(ssp));
            Assert.Contains("<Mapping crawledProperty=\"ows_DueDate\" propset=\"" + SharePointSet + "\" variantType=\"64\" />", File.ReadAllText(ssp));
            form.Dispose();
        }

        [Fact]
        public void CreateMapMapsAnIntegerColumnToItsCrawledProperty()
        {
            string ssp;
            E_Discovery_Tool.MainForm form = NewForm(out ssp, "<CrawledProperty name=\"ows_Count\" variantType=\"5\" />");
            SelectFirstSite(form);
            CooperateListView columns = Dialogs.Field<CooperateListView>(form, "siteColumnListBox");
            typeof(CooperateListView).GetMethod("lab_MouseLeftButtonDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(columns, new object[] { columns.GetItem("(1) Count"), null });

            Dialogs.Answer(() => Dialogs.Field<Button>(form, "createMapBtn").PerformClick());

            Assert.Contains("<ManagedProperty name=\"owsCount\" pid=\"5\" type=\"Integer\">", File.ReadAllText(ssp));
            Assert.Contains("<Mapping crawledProperty=\"ows_Count\" propset=\"" + SharePointSet + "\" variantType=\"5\" />", File.ReadAllText(ssp));
            form.Dispose();
        }

        [Fact]
        public void CreateMapBeforeAWebApplicationIsChosenAsksForOne()
        {
            string ssp;
            E_Discovery_Tool.MainForm form = NewForm(out ssp);
            string before = File.ReadAllText(ssp);
            Assert.Equal("Please select a web application.", Dialogs.Answer(() => Dialogs.Field<Button>(form, "createMapBtn").PerformClick()));
            Assert.Equal(before, File.ReadAllText(ssp));
            form.Dispose();
        }

        [Fact]
        public void ShowAllColumnsBeforeASiteIsChosenListsNoColumns()
        {
            string ssp;
            E_Discovery_Tool.MainForm form = NewForm(out ssp);
            Dialogs.Field<ComboBox>(form, "webAppComboBox").SelectedIndex = 0;

            Dialogs.Field<CheckBox>(form, "ShowAllColumnsCheckBox").Checked = true;

            Assert.Empty(Dialogs.Field<CooperateListView>(form, "siteColumnListBox").Items);
            form.Dispose();
        }
    }
}
