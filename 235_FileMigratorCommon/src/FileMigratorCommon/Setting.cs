/*
 * Exposes settings read-only: a group mapping string, a maximum SharePoint URL, maximum
 * folder-name and file-name lengths, two Hashtables of illegal mappings and a list of
 * CustomMetaRule entries. It also keeps a FileMigratorConfig, a settings path and a static field
 * typed as Setting, which holds one shared reference.
 */
using Ralmeno.Common;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    [AveVersion("$Revision: 124625 $")]
    public class Setting
    {
        private static EvtaBex mLog;

        private static Setting mSetting;

        private FileMigratorConfig mConfig;
        
        private string mSettingPath;

        private string mADGrouptoSPGroup;
        public string ADGrouptoSPGroup
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mADGrouptoSPGroup; }
        }

        private int mMaxSharePointURLLimit;
        /// <summary>
        /// Property names differ from their fields. MaxSharePointURL reads mMaxSharePointURLLimit,
        /// and the two length properties read mDirLenLimit and mFileLenLimit; all three are 0 until
        /// set.
        /// </summary>
        public int MaxSharePointURL
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mMaxSharePointURLLimit; }
        }

        private int mDirLenLimit;
        public int MaxFolderNameLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mDirLenLimit; }
        }

        private int mFileLenLimit;
        public int MaxFileNameLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mFileLenLimit; }
        }
        private Hashtable mIllMapTab;
        /// <summary>
        /// Returns the table itself, so a caller's change alters it for every other reader.
        /// </summary>
        public Hashtable IllegalMapTab
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mIllMapTab; }
        }

        private Hashtable mIllMapTabVignette;
        public Hashtable IllegalMapTabVignette
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mIllMapTabVignette; }
        }

        private List<CustomMetaRule> mCustomMetaList;
        public List<CustomMetaRule> CustomMetaRules
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.mCustomMetaList; }
        }
    }
}
