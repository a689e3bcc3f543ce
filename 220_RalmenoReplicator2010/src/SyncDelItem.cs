using Ralmeno.Replicator;
using System;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// Responsible for synchronous remove an item in the list
    /// </summary>
    public class SyncDelItem
    {
        /// <summary>
        /// Object ID
        /// </summary>
        public Guid UId;
        /// <summary>
        /// one list or library 's guid,other object is null
        /// </summary>
        public Guid TpGuid;
        /// <summary>
        /// Guid is a value type, so an unset UId or TpGuid reads as Guid.Empty, not null.
        /// </summary>
        public ContentItemType ItemType;//Object Type
        public string ParentFullPath;//Parent object integrated object full path
    }
}
