using System;
using System.IO;
using System.Xml;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The agent's account checks, which log the account on through Windows' LogonUser (the stand-in
    /// checks the directory file's accounts) and run 054's DocAveCheckADUserAndGroup.exe from bin.
    /// </summary>
    [Collection("Service")]
    public class AgentAccountTests
    {
        private ServiceFixture mService;

        public AgentAccountTests(ServiceFixture service)
        {
            mService = service;
            service.Lay("bin", "DocAveCheckADUserAndGroup.exe", "DocAveCheckADUserAndGroup.exe.config", "Ralmeno.dll",
                "System.DirectoryServices.dll", "libadvapi32standin.so");
            string directory = Path.Combine(service.Root, "temp", "directory.xml");
            File.WriteAllText(directory, "<Directory computerDomain=\"corp.example.com\"><Domain name=\"corp.example.com\" netbios=\"CORP\">"
                + "<User account=\"admin\" sid=\"S-1-5-21-1-2-3-500\" password=\"Secret1\" />"
                + "<User account=\"mlee\" sid=\"S-1-5-21-1-2-3-1105\" password=\"m0on\" /></Domain></Directory>");
            Environment.SetEnvironmentVariable("ADSTANDIN_DIRECTORY", directory);
        }

        private string Send(string body)
        {
            return mService.Send("<Request type=\"5\" agentType=\"0\">" + body + "</Request>").OuterXml;
        }

        private static string ConfirmUser(string password)
        {
            return "<AgentConfirmUser><User ConfirmUser=\"CORP\\admin\" ConfirmPassword=\"" + new AveCrypto().Encrypt(password) + "\" /></AgentConfirmUser>";
        }

        [Fact]
        public void ConfirmUserAnswersTheDomainsNamesForTheRightPasswordOnly()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Send(ConfirmUser("Secret1")));
            Assert.Equal("223", doc.DocumentElement.GetAttribute("type"));
            Assert.Equal("<TestAD fullDomainName=\"corp.example.com\" netBios=\"corp\" result=\"true\" />",
                ((XmlElement)doc.SelectSingleNode("/Response/Confirmation")).GetAttribute("message"));
            Assert.Contains("Invalid username and password, please check the information you entered.", Send(ConfirmUser("wrong")));
        }

        [Fact]
        public void CheckUserAnswersWhatDocAveCheckADUserAndGroupFound()
        {
            string answer = Send("<AgentCheckUser><AgentInfo AgentUser=\"CORP\\admin\" AgentPassword=\"" + new AveCrypto().Encrypt("Secret1")
                + "\" CheckUser=\"CORP\\mlee\" /></AgentCheckUser>");
            Assert.Contains("result=&quot;true&quot; displayUserName=&quot;mlee&quot;", answer);
        }

        [Fact]
        public void IsAliveLogsTheAccountOn()
        {
            Assert.Contains("error=\"false\"", Send("<IsAlive username=\"admin\" domain=\"CORP\" password=\"" + new AveCrypto().Encrypt("Secret1") + "\" />"));
        }
    }
}
