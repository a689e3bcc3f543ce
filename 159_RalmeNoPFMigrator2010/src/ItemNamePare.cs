/*
 * Value type pairing a directory name with a leaf name, both strings.
 */
namespace RalmeNo.PFMigrator2010
{
    public struct ItemNamePare
    {
        public string dirName;
        public string leafName;
    }
}
