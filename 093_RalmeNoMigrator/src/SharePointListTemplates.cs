/*
 * Defines two plain data classes. TemplateSchema describes one field by name, type and read-only
 * flag. SharePointListTemplates describes a list template by name, URL and default flag, with
 * untyped view and schema lists.
 */
using System.Collections;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Summary description for SharePointListTemplates
    /// </summary>
    public class TemplateSchema
    {
        public string name;
        public string type;
        public bool isReadOnly;
    }
    

    public class SharePointListTemplates
    {
        public string mListName;
        public string url;
        public bool isDefault;
        public ArrayList mView;
        public ArrayList mSchema;
    }

    
}
