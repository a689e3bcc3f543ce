/*
 * Content object kinds, each a distinct single bit from ListItem (1) to View (4096), so they
 * combine by OR; for example, List | Web is 6.
 */
namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Content type
    /// </summary>
    public enum ObjectType
    {
        ListItem = 1 << 0,
        List = 1 << 1,
        Web = 1 << 2,
        Site = 1 << 3,
        File = 1 << 4,
        Folder = 1 << 5,
        Alert = 1 << 6,
        User = 1 << 7,
        Group = 1 << 8,
        ContentType = 1 << 9,
        Field = 1 << 10,
        SecurityPolicy = 1 << 11,
        View = 1 << 12,
    }
}
