/*
 * Groups a name, a list, source and target content types, and an untyped ArrayList of fields.
 */
using System.Collections;

namespace RalmeNo.Migrator
{
    public class ContentTypeFromExchange
    {
        public string name;
        public string list;
        public string ContentType;
        public string TargetContentType;
        public ArrayList fields;
    }
}
