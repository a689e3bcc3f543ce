/*
 * Holds a job's advanced migration switches: ten boolean options and one integer limit, each
 * published through a getter-only property that outside code can read but not assign.
 */
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class AdvanceBoxOption
    {
        private bool mIsCreateRootFolder;
        private bool mIsTreatLevel;
        private bool mIsPathAsName;
        private bool mIsForceCheckCompatibility;
        private bool mIsUnicodeMF;
        private bool mIsSetHomePage;
        private bool mIsCleanUpFile;
        private bool mIsOnlyUseExistContentType;
        private bool mIsTestRun;
        private bool mIsRemoveHomePageUrl;
        /// <summary>
        /// The only numeric option, and a plain int, so nothing in this class bounds it; callers
        /// must deal with zero or negative values themselves.
        /// </summary>
        private int mMaxFileNameLength;
        public int MaxFileNameLength
        {
            // NoInlining makes every read of this property a real method call instead of code
            // copied into the caller, and every getter in this class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsCreateRootFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsTreatLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsPathAsName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsForceCheckCompatibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsUnicodeMF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsSetHomePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsCleanUpFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsOnlyUseExistContentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsTestRun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public bool IsRemoveHomePageUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
