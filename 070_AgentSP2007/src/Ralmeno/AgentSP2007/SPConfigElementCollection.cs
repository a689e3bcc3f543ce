using System.Configuration;

namespace Ralmeno.AgentSP2007
{
    internal class SPConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("key", IsRequired = false)]
        public string Key { get; set; }

        [ConfigurationProperty("value", IsRequired = false)]
        public string Value { get; set; }
    }
    internal class SharePointConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Each entry is written as an add element with optional key and value attributes.
        /// </summary>
        [ConfigurationCollection(typeof(SPConfigElementCollection), AddItemName = "add")]
        [ConfigurationProperty("PeoplePickerWildcards", IsDefaultCollection = false)]
        public SPConfigElementCollection PeoplePickerWildcards { get; }
    }
}
