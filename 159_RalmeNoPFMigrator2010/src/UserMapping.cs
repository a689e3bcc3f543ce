/*
 * Keeps a private dictionary that stays null until assigned. Its keys are unique, so each source
 * maps to exactly one destination.
 */
using System.Collections.Generic;
using Ralmeno.Common;


namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 103701 $")]
    class UserMapping
    {
        /// <summary>
        /// Key -> Source
        /// Value -> Destination 
        /// </summary>
        private Dictionary<string, string> mUsrMappings;
    }
}
