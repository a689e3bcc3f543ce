/*
 * Pairs a field name with its target field name and a boolean exContent flag.
 */
namespace RalmeNo.Migrator
{
    public class ContentFieldMap
    {
        public bool exContent;
        public string name;
        public string targetField;
    }
}
