/*
 * Keeps a static logger and a nested ProviderParameter record. Its fields mirror the attributes of
 * an ASP.NET membership provider entry: name, type, connection string name, password retrieval and
 * reset, question-and-answer, application name, unique email, password format and limits.
 */
using System.Web;
using System.Web.Security;
using System.Web.Hosting;
using System.Web.Configuration;
using System.Web.Caching;
using System.Security.Cryptography;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.AveUtility;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    /// <summary>
    /// Manager class to update DocAveServices web.config contains ASP.net user and SharePoint member config's configuration.
    /// </summary>
    class MemshipProviderManager
    {
        #region Fields

        private static EvtaBex mLog;

        /// <summary>
        /// Every field is a string, including flags like enablePasswordReset and counts like
        /// maxInvalidPasswordAttempts, so values stay as text, and an unset field is null rather
        /// than false or zero.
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

            /// <summary>
            /// These match the extra attributes the ASP.NET Active Directory membership provider
            /// accepts: connection protection, credentials, and the username and email attribute
            /// maps.
            /// </summary>
            public string connectionProtection;
            public string connectionUsername;
            public string connectionPassword;
            public string attributeMapUsername;
            public string attributeMapEmail;
        }

        #endregion
    }
}
