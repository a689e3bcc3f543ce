/*
 * Keeps a private dictionary mapping each string key to a list of strings.
 */
using System.Collections.Generic;

namespace RalmeNo.Migrator
{
    public class ExistFoldersInSpecifiedList
    {
        private Dictionary<string, List<string>> mExistListFolders;
    }
}
