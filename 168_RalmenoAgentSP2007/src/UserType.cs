/*
 * Text tags for user and group kinds; ERoomGruop holds the value ERoomGroup.
 */
namespace Ralmeno.AgentSP2007
{
    public class UserType
    {
        public const string ERoomUser = "ERoomUser";
        public const string ERoomGruop = "ERoomGroup";
        public const string DomainUser = "DomainUser";
        public const string DomainGroup = "DomainGroup";
        public const string BuiltInGroup = "BuiltInGroup";
    }
}
