/*
 * Describes one schema entry by name, type and read-only flag.
 */
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    public class TemplateSchema
    {
        public string name;
        public string type;
        public bool isReadOnly;
    }
}
