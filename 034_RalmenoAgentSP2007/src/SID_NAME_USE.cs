/*
 * Mirrors the Windows SID_NAME_USE account kinds with the values 1 to 9, so the numbers must stay
 * as they are.
 */
namespace Ralmeno.AgentSP2007
{
    public enum SID_NAME_USE
    {
        SidTypeUser = 1,
        SidTypeGroup = 2,
        SidTypeDomain = 3,
        SidTypeAlias = 4,
        SidTypeWellKnownGroup = 5,
        SidTypeDeletedAccount = 6,
        SidTypeInvalid = 7,
        SidTypeUnknown = 8,
        SidTypeComputer = 9,
    }
}
