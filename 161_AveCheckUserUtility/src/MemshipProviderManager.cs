/*
 * Internal helper around ASP.NET membership providers. Its nested ProviderParameter holds the
 * attributes of one provider entry as raw strings, from name and type through password policy to
 * connection and attribute-mapping settings.
 */
using System.Web.Security;
using System.Web.Configuration;
using Ralmeno.Common;

namespace AveCheckUserUtility
{
    internal class MemshipProviderManager
    {
        #region Properties
        private static EvtaBex mLog;
        #endregion

        /// <summary>
        /// Every field is a string, even counts and switches such as maxInvalidPasswordAttempts or
        /// enablePasswordReset, so parsing into numbers or booleans must happen wherever the values
        /// are consumed.
        /// </summary>
        private class ProviderParameter
        {
            #region Properties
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
    }
}
