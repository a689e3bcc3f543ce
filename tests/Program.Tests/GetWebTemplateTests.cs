using System;
using System.IO;
using Xunit;

namespace Program.Tests
{
    public class GetWebTemplateTests
    {
        [Fact]
        public void TheTemplateOfATypedSiteUrlIsPrinted()
        {
            using (MonoProgram program = new MonoProgram())
            {
                // The SharePoint 2007 install: its Location holds ISAPI\Microsoft.Sharepoint.dll (the stand-in).
                program.SetKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0", "Location", program.Root + "/");
                Directory.CreateDirectory(Path.Combine(program.Root, "ISAPI"));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Microsoft.SharePoint.dll"), Path.Combine(program.Root, "ISAPI", "Microsoft.Sharepoint.dll"));
                string farm = Path.Combine(program.Root, "farm.xml");
                File.WriteAllText(farm, "<Farm name=\"F\"><WebApplication name=\"W\" url=\"http://sp1/\"><ContentDatabase name=\"C\">"
                    + "<Site url=\"http://sp1/sites/a\"><Web><Web name=\"sub\" template=\"BLOG\" configuration=\"0\" /></Web></Site>"
                    + "</ContentDatabase></WebApplication></Farm>");

                string output = program.Run("GetWebTemplate.exe", "", "http://sp1/sites/a/sub\nq\n", "SPSTANDIN_FARM", farm);

                Assert.Contains("The template of \"http://sp1/sites/a/sub\" is BLOG#0", output);
            }
        }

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
