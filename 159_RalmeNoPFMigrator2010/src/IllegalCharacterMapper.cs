/*
 * Holds folder-level and item-level character data: a readonly string and a char-keyed SortedList
 * of strings for each level, plus the public mUseFolderLevel flag.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;


namespace RalmeNo.PFMigrator2010
{
    public class IllegalCharacterMapper
    {
        /// <summary>
        /// Readonly, so this can be assigned only in its declaration or in a constructor.
        /// </summary>
        private readonly string mItemLevelIllegalChar;
        private readonly string mFolderLevelIllegalChar;
        public bool mUseFolderLevel;

        private SortedList<char, string> mFolderIllegalCharacters;
        private SortedList<char, string> mItemIllegalCharacters;
    }
}
