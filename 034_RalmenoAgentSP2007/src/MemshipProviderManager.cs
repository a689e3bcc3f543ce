/*
 * Keeps a shared logger and a nested ProviderParameter record whose fields use the attribute names
 * of a membership provider entry, including the LDAP connection settings.
 */
using System.Web.Configuration;
using Ralmeno.Common;
using System.DirectoryServices;

namespace Ralmeno.AgentSP2007
{
    class MemshipProviderManager
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;

        /// <summary>
        /// Every value is a string, even the counts, flags and lengths, so using one as a number or
        /// a boolean needs parsing, and a value that was never set stays null.
        /// </summary>
        class ProviderParameter
        {
            public string name;
            public string type;
            public string connectionStringName;
            public string enablePasswordRetrieval;
            public string enablePasswordReset;
            public string requiresQuestionAndAnswer;
            public string applicationName;
            public string requiresUniqueEmail;
            public string passwordFormat;
            public string maxInvalidPasswordAttempts;
            public string minRequiredPasswordLength;
            public string minRequiredNonalphanumericCharacters;
            public string passwordAttemptWindow;
            public string passwordStrengthRegularExpression;
            public string connectionProtection; //LdapActiveDirectory
            public string connectionUsername;   //LdapActiveDirectory
            public string connectionPassword;   //LdapActiveDirectory
            public string attributeMapUsername; //LdapActiveDirectory + SqlRoleProvider
            public string attributeMapEmail;    //LdapActiveDirectory
        }

      



      
    }
}
