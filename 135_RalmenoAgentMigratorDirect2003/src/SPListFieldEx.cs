/*
 * Holds one list field that may span several columns, with lists of source and destination column
 * names beside its name, type and flags.
 */
using System.Collections;

namespace Ralmeno.AgentMigratorDirect2003
{
    public class SPListFieldEx
    {
        public string mName;
        public string mType;
        public string mDisplayName;
        public bool isReadOnly = false;
        public bool isFromBase = false;

        public bool isComputedColumn = false; //System defined
        /// <summary>
        /// Both lists start null, so callers must check for null before reading them.
        /// </summary>
        public System.Collections.ArrayList mColNames = null; //if hasMultiCols
        public System.Collections.ArrayList mDestColNames = null; //if hasMultiCols
    }
}
