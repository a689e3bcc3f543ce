/*
 * Plain data holders: a long size and count pair, field-to-type string pairs, field mappings with
 * an exContent flag, per-field change tables, and a content type record with its list, source and
 * target types and an untyped field list.
 */
using System.Collections;

namespace RalmeNo.PFMigrator2010
{
    public class DataInfo
    {
        public long mSize;
        public long mCount;
    }
    public class ContentTypeItem
    {
        public string field;
        public string type;
    }
    public class ContentFieldMap
    {
        public bool exContent;
        public string name;
        public string targetField;
    }
    public class ContentFieldChange
    {
        public string name;
        public Hashtable ChangeCollection;
        public string targetType;
    }
    public class ContentTypeFromExchange
    {
        public string name;
        public string list;
        public string ContentType;
        public string TargetContentType;
        public ArrayList fields;
    }
}
