/*
 * Holds a named field change: a hashtable of changes plus a target type.
 */
using System.Collections;

namespace RalmeNo.Migrator
{
    public class ContentFieldChange
    {
        public string name;
        public Hashtable ChangeCollection;
        public string targetType;
    }
}
