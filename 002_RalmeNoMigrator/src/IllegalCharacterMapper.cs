using System.Collections.Generic;
using System.Collections;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// 非法字符替换类
    /// 1、如果替换下一个，找不到的话是替换为原始字符
    /// 2、不对Folder和Item分开替换
    /// </summary>
    public class IllegalCharacterMapper
    {
        /// <summary>
        /// Both strings are readonly, so they can only be assigned in a constructor and stay fixed
        /// for the mapper's lifetime.
        /// </summary>
        private readonly string mItemLevelIllegalChar;
        /// <summary>
        /// 要替换的字符
        /// </summary>
        private readonly string mFolderLevelIllegalChar;

        /// <summary>
        /// 是否使用MappingFile的Folder级别替换块进行替换
        /// </summary>
        public bool mUseFolderLevel;

        /// <summary>
        /// 存放的Folder级别替换字符
        /// </summary>
        private SortedList<char, string> mFolderIllegalCharacters;

        /// <summary>
        /// 存放的是Item级别的替换字符
        /// </summary>
        private SortedList<char, string> mItemIllegalCharacters;
    }
}
