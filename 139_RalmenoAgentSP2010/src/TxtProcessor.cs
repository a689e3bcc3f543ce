/*
 * Internal class keeping a public string stack, current and last level numbers, and a plan
 * directory.
 */
using System.Collections.Generic;
using System.Collections;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    internal class TxtProcessor
    {
        public Stack<string> mStack;
        private string mEnableArchive;
        private string mCheckNum;
        private int mCurLevel;
        private string mPlanDir;
        private int mLastLevel;
    }
}
