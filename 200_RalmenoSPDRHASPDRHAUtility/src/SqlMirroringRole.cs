/*
 * Role a server plays in SQL Server database mirroring: principal, mirror or witness.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum SqlMirroringRole
    {
        Principal = 0,
        Mirror = 1,
        Witness = 2
    }
}
