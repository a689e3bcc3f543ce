/*
 * Declares the mapping levels and a class that keeps separate string-to-string dictionaries for
 * domain, user and group mappings.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// The values are powers of two, so levels can be combined bitwise; for example, User | Group
    /// gives 3, and Empty (0) means no level.
    /// </summary>
    public enum SecutiyMappingLevel{
        Empty = 0,
        User = 1,
        Group = 2,
        Domain = 4
    }
    public class SecurityMappingManager
    {
        private System.Collections.Generic.Dictionary<string, string> mDomainMapping;
        private System.Collections.Generic.Dictionary<string, string> mUserMapping;
        private System.Collections.Generic.Dictionary<string, string> mGroupMapping;
        private static SecurityMappingManager mInstance;

        public SecurityMappingManager()
        {
        }
    }
}
