/*
 * Languages keyed by their Windows locale IDs; for example, English is 1033.
 */
namespace Ralmeno.AgentFileMigrator
{
    public enum LanguageType
    {
        German = 1031,
        English = 1033,
        Japanese = 1041,
        ChineseSimplified = 2052,
    }
}
