using Xunit;

namespace Program.Tests
{
    public class GetWebTemplateTests
    {
        [Fact]
        public void WithoutASharePointAssemblyItSaysSoAndEnds()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string output = program.Run("GetWebTemplate.exe", "", "x");

                Assert.Contains("There is no \"Microsoft.SharePoint.dll\" file in your local machine.", output);
            }
        }
    }
}
