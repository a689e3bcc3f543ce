using System;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    /// <summary>
    /// Node type define
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Farm, WebApp and Site take 0, 1 and 2, and DB is pinned to 8. Reordering or inserting
        /// members changes their integer values.
        /// </summary>
        Farm,
        WebApp,
        Site,
        DB = 8
    }

    class NodeItem
    {
        public NodeType Type { [MethodImpl(MethodImplOptions.NoInlining)] get { return mType; } }
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return mName; } [MethodImpl(MethodImplOptions.NoInlining)] set { mName = value; } }

        public NodeItem(int storeType)
        {
            mStoreType = storeType;
        }

        /// <summary>
        /// Reads one line of the job's content.tree: the node type's number, a tab, then the node's
        /// name (its URL, or the database name for a DB node); the name is also its pattern.
        /// </summary>
        public void PerseLine(string line)
        {
            int tab = line.IndexOf('\t');
            if (tab <= 0)
                throw new AveException("Unknown format:{0}, it must have a '\\t'", line);
            mType = (NodeType)int.Parse(line.Substring(0, tab));
            mName = line.Substring(tab + 1);
            mPattern = mName;
            mPatternLen = mPattern.Length;
        }

        private string mName;
        private string mPattern;
        private NodeType mType;
        private int mPatternLen;
        private int mStoreType;
    }
}
