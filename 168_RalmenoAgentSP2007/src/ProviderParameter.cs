/*
 * Provider settings held as plain strings, including values that are numbers or true/false flags
 * in text form. The field names follow the attributes of an ASP.NET membership provider entry.
 */
namespace Ralmeno.AgentSP2007
{
    internal class ProviderParameter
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
    }
}
