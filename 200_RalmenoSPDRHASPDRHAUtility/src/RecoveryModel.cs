/*
 * SQL Server database recovery model, with Unknown for values that are not recognized.
 */
namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    public enum RecoveryModel
    {
        Full = 0,
        BulkLogged = 1,
        Simple = 2,
        Unknown = 3
    }
}
