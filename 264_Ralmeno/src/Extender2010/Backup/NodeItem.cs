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
        public NodeType Type { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        private string mName;
        private string mPattern;
        private NodeType mType;
        private int mPatternLen;
        private int mStoreType;
    }
}
