using System.IO;
using Xunit;

namespace Program.Tests
{
    public class GetFarmIdTests
    {
        private const string ConfigDB = @"SoftWare\Microsoft\Shared tools\Web Server Extensions\12.0\Secure\ConfigDB";

        [Fact]
        public void TheConfigDatabaseOfTheDsnCannotBeReachedAndTheFailureIsLogged()
        {
            using (MonoProgram program = new MonoProgram())
            {
                program.SetKey(ConfigDB, "dsn", "Data Source=127.0.0.1,1;Initial Catalog=SharePoint_Config;User ID=sa;Password=x;Connect Timeout=2");
                program.Lay("Microsoft.SharePoint.dll");

                program.Run("GetFarmId.exe", "");

                string log = File.ReadAllText(Path.Combine(program.Bin, "Logs", "GetFarmId.log"));
                Assert.Contains("Non SharePoint or Get FarmName Error: System.Data.SqlClient.SqlException", log);
                Assert.False(File.Exists(Path.Combine(program.Temp, "farmid.txt")));
            }
        }

        [Fact]
        public void WithoutTheDsnKeyTheMissingKeyIsLogged()
        {
            using (MonoProgram program = new MonoProgram())
            {
                program.Lay("Microsoft.SharePoint.dll");

                program.Run("GetFarmId.exe", "");

                string log = File.ReadAllText(Path.Combine(program.Bin, "Logs", "GetFarmId.log"));
                Assert.Contains("Non SharePoint or Get FarmName Error: System.NullReferenceException", log);
            }
        }
    }
}
