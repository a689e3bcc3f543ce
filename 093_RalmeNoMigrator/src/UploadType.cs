/*
 * Chooses skip (0), overwrite (1) or rename (2) when uploading.
 */
namespace RalmeNo.Migrator
{
    public enum UploadType
    {
        Skip=0,
        OverWrite=1,
        Rename=2
    }
}
