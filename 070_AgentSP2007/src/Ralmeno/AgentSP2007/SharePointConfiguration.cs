/*
 * Maps a configuration section whose PeoplePickerWildcards element holds a list of entries, each a
 * key and value pair read through SPConfigElement.
 */
using System.Configuration;

namespace Ralmeno.AgentSP2007
{
    internal class SPConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = false)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = false)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
    internal class SharePointConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Entries are written as add elements inside PeoplePickerWildcards, and
        /// SPConfigElementCollection keys each one by its key attribute.
        /// </summary>
        [ConfigurationCollection(typeof(SPConfigElementCollection), AddItemName = "add")]
        [ConfigurationProperty("PeoplePickerWildcards", IsDefaultCollection = false)]
        public SPConfigElementCollection PeoplePickerWildcards
        {
            get { return (SPConfigElementCollection)this["PeoplePickerWildcards"]; }
        }
    }
}
