/*
 * Value type grouping a name, a physical path, an Exchange ID and a PostReply string; assigning it
 * copies all four fields.
 */
namespace RalmeNo.PFMigrator2010
{
    public struct FileLinkInfo
    {
        public string Name;
        public string PhysicalPath;
        public string ExchangeID;
        public string PostReply;
    }
}
