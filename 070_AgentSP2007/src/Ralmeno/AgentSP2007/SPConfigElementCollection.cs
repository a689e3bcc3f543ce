using System.Configuration;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The add elements of a SharePoint configuration section, each keyed by its key attribute.
    /// </summary>
    internal class SPConfigElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new SPConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((SPConfigElement)element).Key;
        }
    }
}
