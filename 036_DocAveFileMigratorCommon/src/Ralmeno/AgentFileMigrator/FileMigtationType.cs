/*
 * File kinds to migrate; office, with value 1, is the only member.
 */
namespace Ralmeno.AgentFileMigrator
{
    public enum FileMigtationType
    {
        office = 1,
    }
}
