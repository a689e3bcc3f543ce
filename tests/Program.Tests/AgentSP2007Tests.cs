using System.Linq;
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007;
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
    }
}
