/*
 * Serializable description of one item attachment: its leaf name, Guid, last modified time, size
 * and flags, and whether to back it up.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class ItemAttachmentInfo
    {
        public string LeafName;
        public Guid Id;
        public DateTime TimeLastModified;
        public bool ShouldBackup;
        public int Size;
        public int DocFlags;
    }
}
