/*
 * Value type, so assignment copies its four strings: name, physical path, Exchange ID and
 * PostReply.
 */
namespace RalmeNo.Migrator
{
    public struct FileLinkInfo
    {
        public string Name;
        public string PhysicalPath;
        public string ExchangeID;
        public string PostReply;
    }
}
