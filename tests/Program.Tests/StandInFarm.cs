using System.IO;

namespace Program.Tests
{
    /// <summary>
    /// Starts a SharePoint console tool under mono on a farm file of its own (in the program's temp
    /// folder): one web application with a content database on this machine, where no SQL Server
    /// answers, two timer jobs and Central Administration.
    /// </summary>
    internal static class StandInFarm
    {
        private const string Farm =
            "<Farm name=\"SPFarm_Config\">" +
            "<JobDefinition name=\"solution-deployment-weldetor.wsp-0\" /><JobDefinition name=\"Other job\" />" +
            "<WebApplication name=\"SharePoint - 80\" url=\"http://sp1/\"><IisSettings zone=\"Default\" />" +
            "<ContentDatabase name=\"WSS_Content\" server=\"localhost\">" +
            "<Site url=\"http://sp1/sites/a\"><Web title=\"Top\"><List title=\"Tasks\" /></Web></Site>" +
            "</ContentDatabase></WebApplication>" +
            "<AdministrationWebApplication name=\"Central Administration\" url=\"http://sp1:2000/\" />" +
            "</Farm>";

        public static string Run(MonoProgram program, string exe, string args, params string[] env)
        {
            string farm = Path.Combine(program.Temp, "farm.xml");
            if (!File.Exists(farm))
            {
                File.WriteAllText(farm, Farm);
            }
            program.Lay("Microsoft.SharePoint.dll");
            string[] all = new string[env.Length + 2];
            all[0] = "SPSTANDIN_FARM";
            all[1] = farm;
            env.CopyTo(all, 2);
            return program.Run(exe, args, null, all);
        }

        public static string Read(MonoProgram program)
        {
            return File.ReadAllText(Path.Combine(program.Temp, "farm.xml"));
        }
    }
}
