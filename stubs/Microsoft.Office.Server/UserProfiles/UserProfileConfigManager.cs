// Stand-in for Microsoft.Office.Server.UserProfiles.UserProfileConfigManager, the manager of the user
// profile properties. The Sms farm's administration report only keeps a field of it; none of its
// members is named.
namespace Microsoft.Office.Server.UserProfiles
{
    public class UserProfileConfigManager
    {
    }
}
