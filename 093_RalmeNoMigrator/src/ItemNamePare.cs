/*
 * Value type pairing a leaf name with a directory name.
 */
namespace RalmeNo.Migrator
{
    public struct ItemNamePare
    {
        public string leafName;
        public string dirName;
    }
}
