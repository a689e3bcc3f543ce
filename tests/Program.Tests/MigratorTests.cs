using System.IO;
using System.Linq;
using System.Xml.Linq;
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
    /// ImportUserProfiles.exe (039) on a farm and the user profiles of its shared services provider
    /// (the Microsoft.Office.Server stand-in).
    /// </summary>
    public class ImportUserProfilesTests
    {
        const string Farm = "<Farm name=\"Farm1\"><WebApplication name=\"SP\" url=\"http://sp1/\"><ContentDatabase name=\"WSS_Content\" server=\"127.0.0.1\">"
            + "<Site url=\"http://sp1/\"><Web title=\"My\" /></Site></ContentDatabase></WebApplication></Farm>";
        const string Ssp = "<SharedServices><SharedResourceProvider name=\"SSP1\"><WebApplication url=\"http://sp1/\" />"
            + "<ProfileProperty name=\"Department\" displayName=\"Department\" type=\"string\" length=\"25\" /></SharedResourceProvider></SharedServices>";
        const string Definition = " DefaultPrivacy=\"true\" DisplayName=\"{0}\" Type=\"string\" Length=\"50\" IsAlias=\"false\" IsUserEditable=\"true\" IsVisibleOnEditor=\"true\" IsVisibleOnViewer=\"false\"";

        static string Run(MonoProgram program, string backup)
        {
            File.WriteAllText(Path.Combine(program.Temp, "farm.xml"), Farm);
            File.WriteAllText(Path.Combine(program.Temp, "ssp.xml"), Ssp);
            program.Lay("Microsoft.SharePoint.dll", "Microsoft.Office.Server.dll");
            return program.Run("ImportUserProfiles.exe", "\"" + backup + "\" http://sp1/ \"OLD\\bob\" http://src/ True old new False", null,
                "SPSTANDIN_FARM", Path.Combine(program.Temp, "farm.xml"), "SPSTANDIN_SSP", Path.Combine(program.Temp, "ssp.xml"));
        }

        [Fact]
        public void ImportCreatesTheMappedProfileAndWritesItsPropertiesWithTheirDefinitions()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string backup = Path.Combine(program.Temp, "profiles.xml");
                File.WriteAllText(backup, "<Profiles><WebApplication Url=\"http://src/\"><UserProfile UserLoginName=\"OLD\\bob\"><AccountName Value=\"OLD\\bob\" />"
                    + "<Department Value=\"OLD\\Sales\"><Definition" + string.Format(Definition, "Dept") + " /></Department>"
                    + "<Hobby Value=\"Chess\"><Definition" + string.Format(Definition, "Hobby") + " /></Hobby></UserProfile>"
                    + "<UserProfile UserLoginName=\"OLD\\eve\"><Hobby Value=\"Go\" /></UserProfile></WebApplication></Profiles>");

                Assert.Equal("Completed", Run(program, backup).Trim());
                Assert.Equal(0, program.ExitCode);

                XElement provider = XDocument.Load(Path.Combine(program.Temp, "ssp.xml")).Root.Element("SharedResourceProvider");
                // Only the accounts asked for, under the new domain; an existing property takes the value lower-cased and
                // mapped, a new one is created and takes it as written.
                XElement bob = provider.Elements("UserProfile").Single();
                Assert.Equal("new\\bob", (string)bob.Attribute("account"));
                Assert.Equal(new[] { "Department=new\\sales", "Hobby=Chess" }, bob.Elements("Value").Select(v => v.Attribute("property").Value + "=" + v.Value).OrderBy(v => v));
                XElement hobby = provider.Elements("ProfileProperty").Single(p => (string)p.Attribute("name") == "Hobby");
                Assert.Equal("Private", (string)hobby.Attribute("privacy"));
                Assert.Equal("50", (string)hobby.Attribute("length"));
                Assert.Equal("Dept", (string)provider.Elements("ProfileProperty").Single(p => (string)p.Attribute("name") == "Department").Attribute("displayName"));
            }
        }

        [Fact]
        public void ImportOfABackupThatIsNoXmlFails()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string backup = Path.Combine(program.Temp, "profiles.xml");
                File.WriteAllText(backup, "no profiles");

                Assert.StartsWith("Backup failed.\n", Run(program, backup));
                Assert.Equal(1, program.ExitCode);
                Assert.Null(XDocument.Load(Path.Combine(program.Temp, "ssp.xml")).Root.Element("SharedResourceProvider").Element("UserProfile"));
            }
        }

        [Fact]
        public void ImportOfAMissingBackupFails()
        {
            using (MonoProgram program = new MonoProgram())
            {
                Assert.Equal("Failed", Run(program, Path.Combine(program.Temp, "profiles.xml")).Trim());
                Assert.Equal(1, program.ExitCode);
            }
        }
    }
}
