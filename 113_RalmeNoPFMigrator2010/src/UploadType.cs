/*
 * Three upload choices, Skip, OverWrite and Rename, numbered 0 to 2.
 */
namespace RalmeNo.PFMigrator2010
{
    public enum UploadType
    {
        Skip,
        OverWrite,
        Rename
    };
}
