/*
 * Mutable record for one document, folder or site entry. It carries ids, name, URL, size, change
 * flags and discovery state, and it can hold children both in a list and in a name-keyed folder
 * dictionary, so entries form a tree.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;
    using System.Collections.Generic;

    public class DocEntity
    {
        public System.Guid Id;
        public System.Guid ListId;
        public System.Guid WebId;
        public string Name;
        public string DirName;
        public string CurrentVersion;
        public int Size;
        public System.Guid ParentId;
        public System.Guid Tp_GUID;
        public AllDocsType DocType;
        public int HasStream;
        public string FullURL;
        public int DocLibRowId;
        public ItemPropertyType PropertyType;
        public bool PropertyChange;
        public bool SecurityChange;
        public DiscoverFlagType CheckState;
        /// <summary>
        /// Starts at -1, below every tree level defined in DiscoverHelper (1 to 5).
        /// </summary>
        public int TreeLevel = -1;
        public List<DocEntity> SubItems = new List<DocEntity>();
        /// <summary>
        /// Both child collections are created empty per instance, so a new entity never has null
        /// children.
        /// </summary>
        public Dictionary<string, DocEntity> SubFolders = new Dictionary<string, DocEntity>();
        public bool DirFilterFalg = false;
        public long TimeCreated = 0;
    }
}
