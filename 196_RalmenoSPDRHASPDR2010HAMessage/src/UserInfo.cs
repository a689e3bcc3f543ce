/*
 * A user name and domain tagged with one of three user types, where Default is 0.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public enum UserType
    {
        Default,
        FarmUser,
        Windows
    }

    public class UserInfo
    {
        public UserType mUserType;
        public string mUserName;
        public string mDomain;
    }
}
