/*
 * Describes one item to restore: a type character, path and full path, level, and flags for
 * property, security, workflow and out-of-place restore. It also holds a Guid, the source author
 * and editor, a work index, a move message and the real content. Every property except
 * ListToFolder is read-only and returns its field directly. Fields start at their defaults: null
 * strings, false, 0, '\0' and Guid.Empty. NoInlining on each accessor keeps it a real call, so it
 * appears as its own frame in stack traces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SharePoint;
using Ralmeno.DocAveWorkflow;
using Microsoft.SharePoint.Workflow;

namespace Ralmeno.AgentSP2007
{
    public class RestoreItem
    {
        /// <summary>
        /// A single character, so Type returns '\0' when no value has been stored.
        /// </summary>
        private char mType;
        private string mPath;
        private bool mProperty;
        private bool mSecurity;
        /// <summary>
        /// Plain int with no range check. Level returns 0 when unset.
        /// </summary>
        private int mLevel;
        private bool mIsOutOfPlace;
        private bool mWorkflow;
        /// <summary>
        /// Exposed as TpGUID and reads as Guid.Empty until assigned.
        /// </summary>
        private Guid mTpGUID;
        private string mFullPath;
        private string mSourceEditor;
        private string mSourceAuthor;
        /// <summary>
        /// Exposed as CurrentWrkIndex and defaults to 0, so an unset index cannot be told apart
        /// from index 0.
        /// </summary>
        private int mCurrentWrkIndex;
        private string mMessageForMove;
        /// <summary>
        /// The only field with a public setter, so it is the only state callers can change from
        /// outside.
        /// </summary>
        private bool mListToFolder;
        private string mRealContent;

        public string MessageForMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mMessageForMove;
            }
        }

        public int CurrentWrkIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mCurrentWrkIndex;
            }
        }

        public string SourceEditor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mSourceEditor;
            }
        }

        public string SourceAuthor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mSourceAuthor;
            }
        }

        /// <summary>
        /// Has both get and set, both marked NoInlining like the read-only accessors.
        /// </summary>
        public bool ListToFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mListToFolder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mListToFolder = value;
            }
        }

        public string FullPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mFullPath;
            }
        }

        public Guid TpGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mTpGUID;
            }
        }

        public bool Workflow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mWorkflow;
            }
        }

        public char Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mType;
            }
        }
        /// <summary>
        /// Path and FullPath are separate fields, and neither is derived from the other here.
        /// </summary>
        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mPath;
            }
        }
        public bool Property
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mProperty;
            }
        }
        public bool Security
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mSecurity;
            }
        }
        public int Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mLevel;
            }
        }
        public bool IsOutOfPlace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mIsOutOfPlace;
            }
        }

        /// <summary>
        /// Read-only string that stays null until it is assigned.
        /// </summary>
        public string RealContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mRealContent; }
        }
    }
}
