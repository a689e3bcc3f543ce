/*
 * Gives the alias protocols the explicit values 0 to 2; SQLAlias.mProtocol stores one of them.
 */
namespace Ralmeno.SPDR2007HAUtility
{
    public enum AliasProtocol
    {
        VIA = 0,
        TCPIP = 1,
        NamePipes = 2
    }
}
