/*
 * Four account kinds numbered 0 to 3, with LocalSystem as the default.
 */
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public enum IdentityType
    {
        LocalSystem,
        LocalService,
        NetworkService,
        SpecificUser
    }
}
