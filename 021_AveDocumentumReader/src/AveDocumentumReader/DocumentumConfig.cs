/*
 * Holds the settings for one job: job and plan ids, job and plan folders, restore level, stage
 * option, staging path, local host address, a global security string, a cabinet flag kept as text,
 * a test-run flag and the job's report object. Every value is exposed through a getter only,
 * except RestoredTypes, which can also be replaced, and mLocationPath, which is a public field.
 * Each accessor is marked NoInlining, so the JIT never inlines it and every read is a real method
 * call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ralmeno.Common;
using System.Collections;

namespace AveDocumentumReader
{
    class DocumentumConfig
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this class.
        /// </summary>
        static EvtaBex mLog = new EvtaBex();
        private string mJobId;
        private string mPlanId;
        private RestoreLevel mRestoreLevel;
        /// <summary>
        /// Reads as DateTime.MinValue until a value is stored, because that is the default for the
        /// struct.
        /// </summary>
        private DateTime mLastJobTime;
        private string mJobFolder;
        private string mPlanFolder;
        private string mLocalHostIP;
        private string mGlobalSecurity;
        /// <summary>
        /// An untyped ArrayList, so callers get object elements back and must cast them.
        /// </summary>
        public ArrayList mLocationPath;
        private StageOption mStageLevel;
        private JobReport mJobReport;
        private string mStageLocationPath;
        private List<string> mRestoreTypes;
        /// <summary>
        /// Kept as a string rather than a bool, so callers compare its text.
        /// </summary>
        private string mIsMyCabinet;
        private bool mIsTestRun;

        /// <summary>
        /// Returns false until the field is set, because that is the default for bool.
        /// </summary>
        public bool IsTestRun
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mIsTestRun; }
        }    
        
        /// <summary>
        /// The getter hands out the same list object, so changes a caller makes to it are seen
        /// through this config; the setter swaps in a new list.
        /// </summary>
        public List<string> RestoredTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mRestoreTypes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.mRestoreTypes = value; }
        }
        
        

        public string JobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mJobId; }
        }

        public string PlanId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mPlanId; }
        }

        public DateTime LastJobTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mLastJobTime; }
        }

        public RestoreLevel RestoreLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mRestoreLevel; }
        }

       
        public string JobFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mJobFolder; }
        }

        public string PlanFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mPlanFolder; }
        }

        public string LocalHostIP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mLocalHostIP; }
        }

        public string GlobalSecurity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mGlobalSecurity; }
        }

        public StageOption StageLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mStageLevel; }
        }

        public JobReport JobReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mJobReport; }
        }

        public string StageLocationPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mStageLocationPath; }
        }

        public string IsMyCabinet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mIsMyCabinet; }
        }
    }      
}
