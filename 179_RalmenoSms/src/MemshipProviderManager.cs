/*
 * Internal manager with a static logger and a private type for membership provider settings.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Web.Security;
using System.Xml.Serialization;

namespace Ralmeno.Sms
{
    /// <summary>
    /// User provider config manager.
    /// Current, FBA or Membership provider need configure log on user.
    /// </summary>
    internal class MemshipProviderManager
    {
        private static EvtaBex mLog;

        /// <summary>
        /// Holds one provider's settings under the attribute names used to configure an ASP.NET
        /// membership provider, such as connectionStringName and passwordFormat; every value,
        /// numbers and true or false settings included, is kept as a string, and the connection and
        /// attributeMap fields cover directory-based providers.
        /// </summary>
        private class ProviderParameter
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

            public string connectionProtection;

            public string connectionUsername;

            public string connectionPassword;

            public string attributeMapUsername;

            public string attributeMapEmail;
        }
    }
}
