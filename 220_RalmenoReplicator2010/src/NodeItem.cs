/*
 * Serializable tree node with a display name, content type, selection flag and depth Level.
 */
using Ralmeno.Replicator;
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class NodeItem
    {
        public string DisplayName;
        public ContentItemType Type;
        public DiscoverFlagType SelectType;
        public int Level;
    }
}
