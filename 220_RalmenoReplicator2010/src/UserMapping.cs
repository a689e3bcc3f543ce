/*
 * XML-serializable settings for mapping users from source to destination: an on/off flag, a
 * default user for each side, and lists of user and domain replacement pairs.
 */
using Ralmeno.Replicator;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Ralmeno.Replicator2010
{
    [Serializable()]
    public class UserMappingReplaceSetting
    {
        [XmlAttribute()]
        public string SourceUser;

        [XmlAttribute()]
        public string DestinationUser;

    }

    [Serializable()]
    public class UserMappings
    {
        [XmlAttribute()]
        public bool Enable;

        [XmlAttribute()]
        public string SourceDefaultUser;

        [XmlAttribute()]
        public string DestinationDefaultUser;

        /// <summary>
        /// Each item is written as a repeated UserMapping element directly under the parent
        /// element, with no wrapper element around the list.
        /// </summary>
        [XmlElement(ElementName = "UserMapping")]
        public List<UserMappingReplaceSetting> UserMappingReplaceSettings;

        [XmlElement(ElementName = "DomainMapping")]
        public List<DomainMappingReplaceSetting> DomainMappingReplaceSettings;
    }
}
