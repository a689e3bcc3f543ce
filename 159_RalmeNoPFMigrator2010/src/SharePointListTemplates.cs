/*
 * Describes a list template by name, URL and default flag, with untyped ArrayLists holding view
 * and schema entries.
 */
using System.Collections;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    public class SharePointListTemplates
    {
        public string mListName;
        public string url;
        public bool isDefault;
        public ArrayList mView;
        public ArrayList mSchema;
    }
}
