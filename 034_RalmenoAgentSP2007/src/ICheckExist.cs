/*
 * Single-method contract that returns an int for a username; FBAChecker, LDAPChecker, LocalChecker
 * and SPUtilityChecker implement it.
 */
namespace Ralmeno.AgentSP2007
{
    public interface ICheckExist
    {
        int IsAlive(string username);
    }
}
