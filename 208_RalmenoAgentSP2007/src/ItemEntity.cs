/*
 * ItemEntity describes one changed item: an integer EventType built from CacheEventType bit
 * values, child items, and ordering by name. LogEntity is a plain property bag of name, path, type
 * and event strings plus a level.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public class ItemEntity : IComparable<ItemEntity>
    {
        public Guid Id;
        public String Name;
        public string FullPath;
        public int SubId;
        public int Type;
        public int DocVersion;
        /// <summary>
        /// Defaults to 8192, the Modified bit.
        /// </summary>
        public int EventType = 8192;
        public byte Level;
        public DateTime LastModified;
        public List<ItemEntity> SubItems;

        /// <summary>
        /// The child list is created on the first add, so SubItems stays null for an entity without
        /// children.
        /// </summary>
        public void AddSubItem(ItemEntity subItem)
        {
            if (this.SubItems == null)
                this.SubItems = new List<ItemEntity>();
            this.SubItems.Add(subItem);
        }

        public void SetActionType(int eventType)
        {
            this.EventType = eventType;
        }

        public Boolean IsDeleted
        {
            // Masks with Deleted OR ListItemDeleted, so either bit counts as deleted.
            get { return (this.EventType & 16388) != 0; }
            // Setting false writes Modified (8192) instead of clearing one bit, so it also drops
            // an added or renamed state; the other two setters work the same way.
            set { this.EventType = value ? 16384 : 8192; }
        }
        public Boolean IsAdded
        {
            get { return (this.EventType & 4097) != 0; }
            set { this.EventType = value ? 4096 : 8192; }
        }
        public Boolean IsRenamed
        {
            get { return (this.EventType & 32768) != 0; }
            set { this.EventType = value ? 32768 : 8192; }
        }

        public int CompareTo(ItemEntity other)
        {
            // Orders names culture-sensitively; string.Compare puts a null Name before any
            // non-null one.
            return string.Compare(Name, other.Name);
        }
        public override string ToString()
        {
            return String.Format("[Name:{0}, EventType:{1}", Name, EventType);
        }

    }

    [Common.AveVersion("$Revision: 118449 $")]
    public class LogEntity
    {
        private string name;
        private string fullPath;
        private string type;
        private string eventType;
        private int level;

        public String Name { get { return name; } set { name = value; } }

        public string FullPath { get { return fullPath; } set { fullPath = value; } }

        public String Type { get { return type; } set { type = value; } }

        public String EventType { get { return eventType; } set { eventType = value; } }

        public int Level { get { return level; } set { level = value; } }
    }
}
