/*
 * Holds include and exclude pattern lists and a type string for one filter; Count sums both lists,
 * so 2 includes and 3 excludes give 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    public class FilterMode
    {
        /// <summary>
        /// Static, so one case setting is shared by every FilterMode.
        /// </summary>
        public static String mCaseSensitive;
        public List<String> mPatternInclude = new List<String>();
        public List<String> mPatternExclude = new List<String>();
        public String mType;

        public int Count
        {
            get
            {
                return (mPatternInclude.Count + mPatternExclude.Count);
            }
        }
    }
}
