/*
 * Holds old and new database script text in pairs, indexed by string key in one static dictionary
 * shared by the whole process.
 */
using System.Collections.Generic;
using System.Collections;

namespace Ralmeno.Replicator
{
    internal class MoveDBScriptManager
    {
        /// <summary>
        /// Static and public, so any code in the assembly can read or replace it.
        /// </summary>
        public static Dictionary<string, DBScriptPair> UpgradeDBScriptList;        
    }

    internal class DBScriptPair
    {
        private Hashtable mColumnFileter;
        private static readonly string noFlag;
        private static readonly string hasFlag;
        public bool mUsePrimaryFlag;
        public string mOldDBScript;
        public string mNewDBScript;
    }
}
