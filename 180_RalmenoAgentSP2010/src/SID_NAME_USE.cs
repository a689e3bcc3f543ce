/*
 * Mirrors the Windows SID_NAME_USE values, from SidTypeUser as 1 to SidTypeComputer as 9; the
 * explicit values make listing order irrelevant.
 */
namespace Ralmeno.AgentSP2010
{
    public enum SID_NAME_USE
    {
        SidTypeAlias = 4,
        SidTypeComputer = 9,
        SidTypeDeletedAccount = 6,
        SidTypeDomain = 3,
        SidTypeGroup = 2,
        SidTypeInvalid = 7,
        SidTypeUnknown = 8,
        SidTypeUser = 1,
        SidTypeWellKnownGroup = 5
    }
}
