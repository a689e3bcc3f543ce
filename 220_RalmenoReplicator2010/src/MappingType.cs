/*
 * Mapping scope numbered 0 for application through 4 for folder; -1 means unknown.
 */
namespace Ralmeno.Replicator2010
{
    public enum MappingType
    {
        UnknowMapping=-1,
        AppMapping=0,
        SiteMapping=1,
        WebMapping=2,
        ListMapping=3,
        FolderMapping=4
    }
}
