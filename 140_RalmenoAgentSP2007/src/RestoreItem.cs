/*
 * Carries the options for one restore target as read-only values: a one-character type, target and
 * source paths, a level, a replace type, and flags for properties, security, workflow,
 * out-of-place restore and profile lists. Each property is only a getter over a private field, so
 * outside code can read these options but cannot change them.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Ralmeno.MOSS.MOSS2007Emulator.Emulator;
using SPDistributedBackup.Common;
using Ralmeno.MOSS.Utility;
using System.CodeDom;

namespace Ralmeno.AgentSP2007
{
    public class RestoreItem
    {
        //in/out of placety
        private char mType;
        private string mPath;
        private bool mProperty;
        private bool mSecurity;
        private int mLevel;
        private bool mIsOutOfPlace;
        private bool mWorkflow;
        /// <summary>
        /// SPath is kept separately from Path, which gives a second path for each restore target.
        /// </summary>
        private string mSPath;
        private bool mIsMyProfileList;
        private string mReplaceType;
        public string ReplaceType
        {
            get { return mReplaceType; }
        }
        public bool IsMyProfileList
        {
            get { return mIsMyProfileList; }
        }
        public bool Workflow
        {
            get { return mWorkflow; }
        }
        public char Type
        {
            get { return mType; }
        }
        public string Path
        {
            get { return mPath; }
        }
        public bool Property
        {
            get { return mProperty; }
        }
        public bool Security
        {
            get { return mSecurity; }
        }
        public int Level
        {
            get { return mLevel; }
        }
        public bool IsOutOfPlace
        {
            get { return mIsOutOfPlace; }
        }
        public string SPath
        {
            get { return mSPath; }
        }

    }
}
