/*
 * Internal class keeping a private string-to-string dictionary of domain mappings.
 */
using System.Collections.Generic;
namespace RalmeNo.Migrator
{
    class DomainMapping
    {
        private Dictionary<string, string> mDomainMappings;
    }
}
