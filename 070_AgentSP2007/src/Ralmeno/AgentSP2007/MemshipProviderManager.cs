/*
 * Defines only a nested ProviderParameter class. Each of its public string fields holds one
 * membership provider setting, from name and type through password rules to connection
 * credentials.
 */
using Microsoft.SharePoint.Administration;
using System.Web.Security;

namespace Ralmeno.AgentSP2007
{
    class MemshipProviderManager
    {
        #region ProviderParameter
        /// <summary>
        /// Every field is a string, even counts and switches such as maxInvalidPasswordAttempts or
        /// enablePasswordReset. Values therefore stay raw text, and any parsing or validation is
        /// left to whoever reads them.
        /// </summary>
        class ProviderParameter
        {
            #region property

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
            public string connectionProtection;
            public string connectionUsername;
            public string connectionPassword;
            public string attributeMapUsername;
            public string attributeMapEmail;
            #endregion
        }
        #endregion
    }
}
