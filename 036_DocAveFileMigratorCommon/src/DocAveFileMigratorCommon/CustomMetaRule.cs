/*
 * A value-type rule that pairs a path, filter, type and content type with XML metadata nodes.
 */
using System.Xml;

namespace DocAveFileMigratorCommon
{
    public struct CustomMetaRule
    {
        public string Path;
        public string Filter;
        public string Type;
        public string ContentType;
        public XmlNodeList MetaCollections;
    }
}
