using System.Collections.Generic;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// This class performs user Name Mapping logic.
    /// </summary>
    [AveVersion("$Revision: 103701 $")]
    internal class UserMapping
    {
        /// <summary>
        /// store user name mapping relationship.
        /// </summary>
        private Dictionary<string, string> mUsrMappings;
    }  
}
