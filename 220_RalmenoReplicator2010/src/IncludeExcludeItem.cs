/*
 * Serializable entry carrying a single Name, stored in IncludeItems lists.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class IncludeExcludeItem
    {
        public string Name;
    }
}
