/*
 * Declares CompareOption, numbered 0 for equal through 5 for notequal, and CustomMetaRule, whose
 * MetaCollections holds XML nodes.
 */
using System;
using Ralmeno.Common;


namespace FileMigratorCommon
{
    public enum CompareOption
    { equal, bigthan, smallthan, bigequal, samllequal, notequal }
    
    public struct CustomMetaRule
    {
        public string Path;
        public string Filter;
        public string Type;
        public string ContentType;
        public System.Xml.XmlNodeList MetaCollections;
    }
}
