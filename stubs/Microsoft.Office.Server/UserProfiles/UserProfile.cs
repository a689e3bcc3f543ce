// Stand-in for Microsoft.Office.Server.UserProfiles.UserProfile (Microsoft.Office.Server.dll): a user's
// profile in the shared services provider.
namespace Microsoft.Office.Server.UserProfiles
{
    public class UserProfile
    {
    }
}
