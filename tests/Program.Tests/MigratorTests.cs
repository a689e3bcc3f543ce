using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Server;
using Microsoft.Office.Server.UserProfiles;
using System.Xml;
using Microsoft.SharePoint;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The work site event receiver (125), raised by the SharePoint stand-in when a web is deleted.
    /// </summary>
    [Collection("Windows Forms")]
    public class WorkSiteEventTests
    {
        static string NewFarm()
        {
            string farm = Dialogs.TempFile("worksite", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/sites/ws\"><Web title=\"Top\"><EventReceiver assembly=\"Ralmeno\" class=\"BrareTra.WorkSiteEvent\" type=\"WebDeleting\" />"
                + "<Web name=\"sub\" title=\"Sub\" /></Web></Site></ContentDatabase></WebApplication></Farm>");
            SPStandIn.Load(farm);
            return farm;
        }

        [Fact]
        public void DeletingASubsiteWritesItsDeletionToTheSiteAuditLog()
        {
            string farm = NewFarm();
            using (SPSite site = new SPSite("http://sp1/sites/ws"))
            {
                site.OpenWeb("sub").Delete();
            }

            SPStandIn.Load(farm);
            using (SPSite site = new SPSite("http://sp1/sites/ws"))
            {
                SPAuditEntry entry = site.Audit.GetEntries().Single();
                Assert.Equal("RalmeNo Site Deletion Event Handler", entry.SourceName);
                XmlDocument data = new XmlDocument();
                data.LoadXml(entry.EventData);
                Assert.Equal("Site", data.DocumentElement.GetAttribute("itemTypeName"));
                Assert.Equal("Site is Deleted.", data.DocumentElement.GetAttribute("eventData"));
                Assert.Equal("http://sp1/sites/ws/sub", data.DocumentElement.GetAttribute("siteRelatedUrl"));
                Assert.Equal("http://sp1/", data.DocumentElement.GetAttribute("webAppUrl"));
                Assert.Empty(site.RootWeb.Webs);
            }
        }
    }

    /// <summary>
    /// The user profile import (039) on a farm and the user profiles of its shared services provider
    /// (the Microsoft.Office.Server stand-in).
    /// </summary>
    [Collection("Windows Forms")]
    public class ImportUserProfilesTests
    {
        [Fact]
        public void ImportCreatesTheProfileAndWritesItsPropertiesWithTheirDefinitions()
        {
            SPStandIn.Load(Dialogs.TempFile("profiles", "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
                + "<Site url=\"http://sp1/\"><Web title=\"My\" /></Site></ContentDatabase></WebApplication></Farm>"));
            string ssp = Dialogs.TempFile("ssp", "<SharedServices><SharedResourceProvider name=\"SSP1\"><WebApplication url=\"http://sp1/\" />"
                + "<ProfileProperty name=\"Department\" displayName=\"Department\" type=\"string\" length=\"25\" /></SharedResourceProvider></SharedServices>");
            ServerStandIn.Load(ssp);
            const string Definition = " DefaultPrivacy=\"true\" DisplayName=\"{0}\" Type=\"string\" Length=\"50\" IsAlias=\"false\" IsUserEditable=\"true\" IsVisibleOnEditor=\"true\" IsVisibleOnViewer=\"false\"";
            string profile = "<UserProfile UserLoginName=\"DOM\\bob\"><AccountName Value=\"DOM\\bob\" />"
                + "<Department Value=\"SALES\"><Definition" + string.Format(Definition, "Dept") + " /></Department>"
                + "<Hobby Value=\"Chess\"><Definition" + string.Format(Definition, "Hobby") + " /></Hobby></UserProfile>";

            ImportUserProfiles.ImportUP import = new ImportUserProfiles.ImportUP();
            using (SPSite site = new SPSite("http://sp1/"))
            {
                UserProfile user = import.GetUserProfile(site.WebApplication, "DOM\\bob");
                import.UpdateUserProperty(profile, new UserProfileManager(ServerContext.GetContext(site)), user, "DOM\\bob", site);
            }

            XElement provider = XDocument.Load(ssp).Root.Element("SharedResourceProvider");
            XElement bob = provider.Elements("UserProfile").Single(u => (string)u.Attribute("account") == "DOM\\bob");
            // An existing property takes the value lower-cased; a new one is created and takes it as written.
            Assert.Equal(new[] { "Department=sales", "Hobby=Chess" }, bob.Elements("Value").Select(v => v.Attribute("property").Value + "=" + v.Value).OrderBy(v => v));
            XElement hobby = provider.Elements("ProfileProperty").Single(p => (string)p.Attribute("name") == "Hobby");
            Assert.Equal("Private", (string)hobby.Attribute("privacy"));
            Assert.Equal("50", (string)hobby.Attribute("length"));
            Assert.Equal("Dept", (string)provider.Elements("ProfileProperty").Single(p => (string)p.Attribute("name") == "Department").Attribute("displayName"));
        }

        [Fact]
        public void ImportOfAnEmptyBackupFails()
        {
            ImportUserProfiles.ImportUP import = new ImportUserProfiles.ImportUP();
            Exception error = Assert.Throws<Exception>(() => import.RestoreMySiteUserProfile("", "http://sp1/", null));
            Assert.Equal("Backup data is null.", error.Message);
        }
    }
}
