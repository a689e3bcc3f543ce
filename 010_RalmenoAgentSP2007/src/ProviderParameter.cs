/*
 * One provider's settings, numbers and flags included, kept as public strings, so values such as
 * "true" or "5" stay text and need parsing, for example int.Parse on maxInvalidPasswordAttempts,
 * which throws FormatException on non-numeric text.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
	internal class ProviderParameter
	{
        public string name;

        public string type;

        public string connectionStringName;

        /// <summary>
        /// Flags held as text; bool.Parse accepts "true" or "True" but throws on "1" or "yes".
        /// </summary>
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

        /// <summary>
        /// A pattern kept as a string; a malformed pattern raises ArgumentException only when a
        /// Regex is built from it, not when stored here.
        /// </summary>
        public string passwordStrengthRegularExpression;
	}
}
