/*
 * Network protocol of a SQL client alias: named pipes, TCP/IP or VIA.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum AliasProtocol
    {
        NamePipes = 2,
        TCPIP = 1,
        VIA = 0
    }
}
