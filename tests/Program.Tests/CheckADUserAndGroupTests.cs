using System.IO;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// DocAveCheckADUserAndGroup.exe as the agent starts it, against the directory stand-in's file:
    /// domain CORP with the bind account admin, the user jdoe and the security group Staff holding him.
    /// </summary>
    public class CheckADUserAndGroupTests
    {
        private const string DirectoryFile = "<Directory computerDomain=\"corp.example.com\">"
            + "<Domain name=\"corp.example.com\" netbios=\"CORP\" dc=\"dc1.corp.example.com\">"
            + "<User account=\"admin\" sid=\"S-1-5-21-1-2-3-500\" password=\"secret\" />"
            + "<User account=\"jdoe\" sid=\"S-1-5-21-1-2-3-1105\" password=\"pw\" cn=\"John Doe\" mail=\"jdoe@corp.example.com\" />"
            + "<Group account=\"Staff\" sid=\"S-1-5-21-1-2-3-1200\" groupType=\"-2147483646\"><Member account=\"jdoe\" /></Group>"
            + "</Domain></Directory>";

        /// <summary>Runs the check (type, the agent's account and encrypted password, the name, login,
        /// password) and returns the result file's text, or null when none was written.</summary>
        private static string Check(string type, string name, string login = "", string password = "", string directory = DirectoryFile)
        {
            using (ProgramRun run = new ProgramRun("DocAveCheckADUserAndGroup"))
            {
                Directory.CreateDirectory(Path.Combine(run.Root, "temp"));
                File.WriteAllText(Path.Combine(run.Root, "directory.xml"), directory);
                run.Env["ADSTANDIN_DIRECTORY"] = Path.Combine(run.Root, "directory.xml");
                run.Env["MONO_IOMAP"] = "all";
                run.Start("DocAveCheckADUserAndGroup.exe", type + " \"CORP\\admin\" \"" + new AveCrypto().Encrypt("secret") + "\" \"" + name
                    + "\" \"" + login + "\" \"" + password + "\" \"" + password + "\"");
                string result = Path.Combine(run.Root, "temp", "CheckADUserAndGroup.ret");
                return File.Exists(result) ? File.ReadAllText(result) : null;
            }
        }

        [Fact]
        public void AUserFoundByCommonNameAnswersWithItsDomainAndAccount()
        {
            Assert.Equal("Succeed:###netBioscorp###netBiosjdoe", Check("AgentCheckUser", "CORP\\John Doe"));
        }

        [Fact]
        public void AUserWithAWrongPasswordIsNotFound()
        {
            Assert.Equal("Cannot Find the specified user", Check("AgentCheckUser", "CORP\\jdoe", "", "bad"));
        }

        [Fact]
        public void AGroupFoundAnswersWithItsAccount()
        {
            Assert.Equal("Succeed:###netBioscorp###netBiosStaff", Check("AgentCheckGroup", "corp.example.com\\Staff"));
        }

        [Fact]
        public void UsersOfTheComputersForestAreListedWithTheirDetails()
        {
            Assert.Equal("Succeed:###displayName:John Doe###title:###email:jdoe@corp.example.com###accountName:corp.example.com\\jdoe",
                Check("AgentCheckUsers", "\\jdoe"));
        }

        [Fact]
        public void GroupsNotInTheDomainAreNotFound()
        {
            Assert.Equal("Cannot Find the specified group", Check("AgentCheckGroups", "CORP\\jdoe"));
        }

        [Fact]
        public void ALoginAnswersWithTheFirstGroupHoldingItWhenItsPasswordIsRight()
        {
            Assert.Equal("Succeed:1", Check("AgentConfirmLogin", "CORP\\Nobody;CORP\\Staff", "jdoe", "pw"));
        }

        /// <summary>CORP as above with its groups nested (Staff holds Ops, Ops holds jdoe), and a second domain
        /// OTHER with its own jdoe in its Staff.</summary>
        private const string NestedDirectoryFile = "<Directory computerDomain=\"corp.example.com\">"
            + "<Domain name=\"corp.example.com\" netbios=\"CORP\" dc=\"dc1.corp.example.com\">"
            + "<User account=\"admin\" sid=\"S-1-5-21-1-2-3-500\" password=\"secret\" />"
            + "<User account=\"jdoe\" sid=\"S-1-5-21-1-2-3-1105\" password=\"pw\" cn=\"John Doe\" />"
            + "<Group account=\"Staff\" sid=\"S-1-5-21-1-2-3-1200\" groupType=\"-2147483646\"><Member account=\"Ops\" /></Group>"
            + "<Group account=\"Ops\" sid=\"S-1-5-21-1-2-3-1201\" groupType=\"-2147483646\"><Member account=\"jdoe\" /></Group>"
            + "</Domain><Domain name=\"other.example.com\" netbios=\"OTHER\" dc=\"dc1.other.example.com\" address=\"127.0.0.2\">"
            + "<User account=\"jdoe\" sid=\"S-1-5-21-4-5-6-1105\" password=\"other\" />"
            + "<Group account=\"Staff\" sid=\"S-1-5-21-4-5-6-1200\" groupType=\"-2147483646\"><Member account=\"jdoe\" /></Group>"
            + "</Domain></Directory>";

        [Fact]
        public void ALoginInANestedGroupIsFoundByItsCommonName()
        {
            Assert.Equal("Succeed:0", Check("AgentConfirmLogin", "CORP\\Staff", "jdoe", "pw", NestedDirectoryFile));
        }

        [Fact]
        public void ALoginOfATrustedDomainIsNotTakenWithThePasswordOfTheComputerDomainsNamesake()
        {
            Assert.Equal("Cannot Find", Check("AgentConfirmLogin", "OTHER\\Staff", "jdoe", "pw", NestedDirectoryFile));
            Assert.Equal("Succeed:0", Check("AgentConfirmLogin", "OTHER\\Staff", "jdoe", "other", NestedDirectoryFile));
        }

        [Fact]
        public void ANameWithoutADomainWritesNoResult()
        {
            Assert.Null(Check("AgentCheckUser", "jdoe"));
        }
    }
}
