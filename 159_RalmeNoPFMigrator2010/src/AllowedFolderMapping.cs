/*
 * Keeps a private dictionary that maps each string key to a list of strings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class AllowedFolderMapping
    {
        private Dictionary<string, List<string>> mFolders;
    }
}
