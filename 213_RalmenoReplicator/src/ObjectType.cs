/*
 * Object kinds as values from ListItem (1) to View (0x1000), each a distinct power of two.
 */
namespace Ralmeno.Replicator
{
    public enum ObjectType
    {
        Alert = 0x40, 
        ContentType = 0x200, 
        Field = 0x400, 
        File = 0x10, 
        Folder = 0x20, 
        Group = 0x100, 
        List = 2, 
        ListItem = 1, 
        SecurityPolicy = 0x800, 
        Site = 8, 
        User = 0x80, 
        View = 0x1000, 
        Web = 4
    }
}
