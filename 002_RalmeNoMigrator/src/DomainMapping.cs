using System.Collections.Generic;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// This class performs domain Name Mapping logic.
    /// </summary>
    internal class DomainMapping
    {
        /// <summary>
        /// store domain name mapping relationship.
        /// </summary>
        private Dictionary<string, string> mDomainMappings;       
    }
}
