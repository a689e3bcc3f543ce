/*
 * Keeps separate char-to-string sorted lists for folder-level and item-level illegal characters, a
 * readonly string for each level, and a public mUseFolderLevel flag.
 */
using System.Collections.Generic;
namespace RalmeNo.Migrator
{
    public class IllegalCharacterMapper
    {
        private SortedList<char, string> mFolderIllegalCharacters;
        private readonly string mItemLevelIllegalChar;
        private readonly string mFolderLevelIllegalChar;
        private SortedList<char, string> mItemIllegalCharacters;
        public bool mUseFolderLevel;
    }
}
