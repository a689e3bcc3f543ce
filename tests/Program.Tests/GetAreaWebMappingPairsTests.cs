using System.IO;
using Xunit;

namespace Program.Tests
{
    public class GetAreaWebMappingPairsTests
    {
        [Fact]
        public void GetAreaWebMappingPairsFindsThePortalButCannotReadItsAreasWithoutSqlServer()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string output = StandInFarm.Run(program, "GetAreaWebMappingPairs.exe", "http://sp1 \"" + Path.Combine(program.Temp, "map.xml") + "\"");

                Assert.Contains("Unknown error:Can not get areas under portal site: http://sp1", output);
                Assert.Contains("The current virtual server url is http://sp1/", File.ReadAllText(Path.Combine(program.Bin, "Logs.txt")));
            }
        }

        [Fact]
        public void GetAreaWebMappingPairsOfAnUnknownPortalSaysSo()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string output = StandInFarm.Run(program, "GetAreaWebMappingPairs.exe", "http://other \"" + Path.Combine(program.Temp, "map.xml") + "\"");

                Assert.Contains("Unknown error:Can not find the specific portal site: http://other", output);
            }
        }
    }
}
