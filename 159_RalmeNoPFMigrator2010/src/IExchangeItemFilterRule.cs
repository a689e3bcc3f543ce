/*
 * Defines the contract for an item filter rule and its three possible outcomes. A rule is set up
 * from an XML element and reports the item property it needs for a given Exchange item type. It
 * then judges an item from its type and a name-to-value property dictionary, and returns a
 * FilterResult along with a reason through an out string.
 */
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 116266 $")]
    public enum FilterResult
    {
        BeFiltered,
        DependOnNextFilter,
        NotBeFiltered
    };
    public interface IExchangeItemFilterRule
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Initialize(XmlElement filterContentNode);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetFilterCaredItemProperty(string exchangeItemType);

        [MethodImpl(MethodImplOptions.NoInlining)]
        FilterResult IsBeFiltered(string itmOutLookType,
            Dictionary<string, string> properties, out string beFilteredReason);
    }
}
