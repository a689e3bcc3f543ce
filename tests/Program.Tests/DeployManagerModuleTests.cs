using System.Xml;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The agent's SharePoint 2003/2010 and deployment manager modules: a request reaches the class GuiService creates from
    /// bin\Agent&lt;classname&gt;.dll, laid out as the service's build does it (AgentModules.dll).
    /// </summary>
    [Collection("Service")]
    public class DeployManagerModuleTests
    {
        private ServiceFixture mService;

        public DeployManagerModuleTests(ServiceFixture service)
        {
            mService = service;
        }

        [Fact]
        public void DeployManagerRequestReachesItsModule()
        {
            mService.LayModule("DeployManager");
            XmlDocument doc = mService.Send("<Request type=\"7\" agentType=\"137438953472\"><SolutionBrowse /></Request>");
            Assert.Contains("Ralmeno.AgentDeployManager.AgentService holds no handler for this message", doc.OuterXml);
        }

        [Fact]
        public void ContentManagerRequestWithoutItsModuleClassGetsTheServiceError()
        {
            mService.LayModule("ContentManager");
            XmlDocument doc = mService.Send("<Request type=\"7\" agentType=\"17179869184\"><ContentBrowse /></Request>");
            Assert.NotNull(doc.SelectSingleNode("//Error"));
            Assert.DoesNotContain("holds no handler", doc.OuterXml);
        }
    }
}
