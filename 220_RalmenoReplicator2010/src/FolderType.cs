/*
 * Names which folder is meant: the root folder, the parent folder, or a specified one.
 */
namespace Ralmeno.Replicator2010
{
    public enum FolderType
    {
        RootFolder,
        ParentFolder,
        SpecifiedFolder
    }
}
