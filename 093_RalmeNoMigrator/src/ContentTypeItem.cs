/*
 * Pairs a field name with a type string, both plain public strings.
 */
namespace RalmeNo.Migrator
{
    public class ContentTypeItem
    {
        public string field;
        public string type;
    }
}
