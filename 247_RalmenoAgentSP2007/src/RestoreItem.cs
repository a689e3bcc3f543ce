/*
 * Describes one entry to restore: a type character, a path, a level, property and security flags,
 * and whether the restore is out of place. All of these are exposed read-only.
 */
using System;
using Ralmeno.Common;
using System.IO;

namespace Ralmeno.AgentSP2007
{
    public class RestoreItem
    {
        private char mType;
        private string mPath;
        private bool mProperty;
        private bool mSecurity;
        private int mLevel;
        private bool mIsOutOfPlace;

        public char Type { get { return mType; } }
        public string Path { get { return mPath; } }
        public bool Property { get { return mProperty; } }
        public bool Security { get { return mSecurity; } }
        public int Level { get { return mLevel; } }
        public bool IsOutOfPlace { get { return mIsOutOfPlace; } }
    }
}
