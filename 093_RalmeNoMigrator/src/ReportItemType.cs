/*
 * Classifies a report entry as item, folder or link, numbered 0 to 2.
 */
namespace RalmeNo.Migrator
{
    public enum ReportItemType
    {
        Item = 0,
        Folder = 1,
        Link = 2,
    }
}
