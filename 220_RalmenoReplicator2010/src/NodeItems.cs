/*
 * Serializable list of NodeItem entries with a flag marking folders.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class NodeItems
    {
        public bool IsFolder;

        public List<NodeItem> Items;
    }
}
