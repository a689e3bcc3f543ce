// Stand-in for Microsoft.Office.Server.UserProfiles.PrivacyPolicy, whether a profile property must be
// filled in. The Sms farm's administration report only keeps a field of it; none of its members is
// named.
namespace Microsoft.Office.Server.UserProfiles
{
    public enum PrivacyPolicy
    {
    }
}
