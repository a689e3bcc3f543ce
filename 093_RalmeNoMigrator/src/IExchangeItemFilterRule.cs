using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Each rule reads its own settings from an XML element. It then answers for each item with a
    /// FilterResult and returns a reason through the out parameter.
    /// </summary>
    public interface IExchangeItemFilterRule
    {
        /// <summary>
        /// Called to init all config.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void Initialize(XmlElement filterContentNode);

        /// <summary>
        /// Called in method "PrepareFilter" to check the migrated item whether conform to the rule.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        FilterResult IsBeFiltered(string itmOutLookType, Dictionary<string, string> properties, out string beFilteredReason);

        /// <summary>
        /// Called to get value of item property that filter rule is caring.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        string GetFilterCaredItemProperty(string exchangeItemType);
    }
}
