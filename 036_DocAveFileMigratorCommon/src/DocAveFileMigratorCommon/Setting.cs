using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    /// <summary>
    /// The hashtables and the rule list have no initializer, so they are null until loaded. The
    /// limit fields read 0 until then.
    /// </summary>
    [AveVersion("$Revision: 113886 $")]
    public class Setting
    {
        #region Parameters
        private static EvtaBex mLog;
        private FileMigratorConfig mConfig;
        /// <summary>
        /// This static field holds one instance shared across the process.
        /// </summary>
        private static Setting mSetting;
        private string mSettingPath;
        private string mADGrouptoSPGroup;
        private int mDirLenLimit;
        private int mFileLenLimit;
        private int mMaxSharePointURLLimit;
        private Hashtable mIllMapTab;
        private Hashtable mIllMapTabVignette;
        private List<CustomMetaRule> mCustomMetaList;
        #endregion

        #region Access

        //<summary>
        //get the limit length of SharePoint server rel url
        //</summary>
        public int MaxSharePointURL
        {
            get { return mMaxSharePointURLLimit; }
        }
        //<summary>
        //get the limit length of folder name
        //</summary>
        public int MaxFolderNameLength
        {
            get { return mDirLenLimit; }
        }
        //<summary>
        //get the limit length of file name
        //</summary>
        public int MaxFileNameLength
        {
            get { return mFileLenLimit; }
        }
        //<summary>
        //get the table of ill map whick key is from ave xml file
        //</summary>
        public Hashtable IllegalMapTab
        {
            // Returns the live table, so a caller's change is seen by every other user of this
            // Setting.
            get { return mIllMapTab; }
        }
        //<summary>
        //get the table of ill map whick key is to ave xml file
        //</summary>
        public Hashtable IllegalMapTabVignette
        {
            get { return mIllMapTabVignette; }
        }
        //<summary>
        //get the CustomMetaList table.
        //</summary>
        public List<CustomMetaRule> CustomMetaRules
        {
            // The list is returned by reference, so changes to it reach every holder.
            get { return mCustomMetaList; }
        }
        public string ADGrouptoSPGroup
        {
            get { return mADGrouptoSPGroup; }
        }

        #endregion
    }
}
