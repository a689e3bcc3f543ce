/*
 * Enumerates document kinds File, Folder and Site, plus BackwardLink at 0x80.
 */
namespace Ralmeno.Replicator
{
    public enum AllDocsType
    {
        File = 0,

        Folder = 1,

        Site = 2,

        BackwardLink = 0x80
    }
}
