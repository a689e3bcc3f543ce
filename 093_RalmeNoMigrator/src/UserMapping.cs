/*
 * Internal class holding a private string-to-string user mapping dictionary.
 */
using System.Collections.Generic;
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    class UserMapping
    {
        private Dictionary<string, string> mUsrMappings;
    }
}
