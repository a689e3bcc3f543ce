/*
 * Two record kinds; ContentDB is 0, so default(RecordType) is ContentDB.
 */
namespace Ralmeno.VCSPFarm
{
    public enum RecordType
    {
        ContentDB,
        SearchDB
    }
}
