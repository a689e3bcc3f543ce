/*
 * XML-serializable filter made of rule lists that select webs by name, template and property. Each
 * kind has an include list and an exclude list, and every rule is a MetadataRule item.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    [Serializable()]
    public class WebFilter
    {
        /// <summary>
        /// One logger is shared by all instances, and static fields are not serialized.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.Getlogger();

        /// <summary>
        /// These element names define the stored XML format. Renaming them breaks existing settings
        /// files, even when the field names stay the same.
        /// </summary>
        [XmlArray(ElementName = "WebNameFilters"),
        XmlArrayItemAttribute(ElementName = "WebNameFilter", IsNullable = false)]
        public List<MetadataRule> IncludeNameFilters;

        [XmlArray(ElementName = "WebNameExculdeFilters"),
        XmlArrayItemAttribute(ElementName = "WebNameExculdeFilter", IsNullable = false)]
        public List<MetadataRule> ExcludeNameFilters;

        [XmlArray(ElementName = "ExcludeWebTemplateFilters"),
        XmlArrayItemAttribute(ElementName = "WebTemplateFilter", IsNullable = false)]
        public List<MetadataRule> IncludeTemplateFilters;

        [XmlArray(ElementName = "IncludeWebTemplateFilters"),
        XmlArrayItemAttribute(ElementName = "WebTemplateFilter", IsNullable = false)]
        public List<MetadataRule> ExcludeTemplateFilters;

        [XmlArray(ElementName = "IncludePropertyFilters"),
        XmlArrayItemAttribute(ElementName = "PropertyFilter", IsNullable = false)]
        public List<MetadataRule> IncludePropertyFilters;

        [XmlArray(ElementName = "ExcludePropertyFilters"),
        XmlArrayItemAttribute(ElementName = "PropertyFilter", IsNullable = false)]
        public List<MetadataRule> ExcludePropertyFilters;


        /// <summary>
        /// XmlSerializer does not serialize private fields, so the owner lists and the regex
        /// options never come from the XML.
        /// </summary>
        private List<MetadataRule> IncludeOwnerFilters;
        private List<MetadataRule> ExcludeOwnerFilters;

        private RegexOptions mCaseSensitive;

    }
}
