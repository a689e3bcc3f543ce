/*
 * Item record for the backup: identity, name, path, type, version, level, timestamps, scope and
 * size, with sub-items gathered lazily. The event type is an int of CacheEventType bits; the
 * IsDeleted, IsAdded and IsRenamed getters test bits with AND, while their setters replace the
 * whole value.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class ItemEntity
        :IComparable<ItemEntity>
    {
        /// <summary>
        /// Starts as Modified, 8192, so a new item counts as changed until set otherwise.
        /// </summary>
        public int EventType = CacheEventType.Modified;

        public Guid Id;
        public string Name;
        public string FullPath;
        public int SubId;
        public int Type;
        public int DocVersion;
        public byte Level;
        public DateTime LastModified;
        public DateTime CreateTime;
        public Guid ScopeId;
        public List<ItemEntity> SubItems;
        public int size = 0;
        /// <summary>
        /// The list is created on the first add, so SubItems stays null for an item that never gets
        /// a sub-item.
        /// </summary>
        public void AddSubItem(ItemEntity subItem)
        {
            if (SubItems == null)
            {
                SubItems = new List<ItemEntity>();
            }

            SubItems.Add(subItem);
        }

        #region EventType

        public void SetActionType(int eventType)
        {
            EventType = eventType;
        }

        public bool IsDeleted
        {
            get
            {
                // True for the general or the list-item delete bit: with EventType 4
                // (ListItemDeleted), 4 & 16388 = 4, so this is true.
                return (EventType & CacheEventType.AveDeleted) != 0;
            }
            set
            {
                // Overwrites every bit: setting false on a Restored_9 item leaves plain Modified,
                // 8192.
                EventType = value ? CacheEventType.Deleted : CacheEventType.Modified;
            }
        }

        public bool IsAdded
        {
            get
            {
                // Also true for Restored_9 (131081), since it carries the ListItemAdded bit 1.
                return (EventType & CacheEventType.AveAdded) != 0;
            }
            set
            {
                // Setting false yields Modified even if the item was marked deleted, clearing that
                // mark.
                EventType = value ? CacheEventType.Added : CacheEventType.Modified;
            }
        }

        public bool IsRenamed
        {
            get
            {
                // Tests the single Renamed bit, 32768.
                return (EventType & CacheEventType.AveRenamed) != 0;
            }
            set
            {
                EventType = value ? CacheEventType.Renamed : CacheEventType.Modified;
            }
        }
        #endregion

        #region IComparable<ItemEntity> 成员

        /// <summary>
        /// Orders by Name only, case-sensitive and culture-aware; Id and version play no part.
        /// </summary>
        public int CompareTo(ItemEntity other)
        {
            return String.Compare(Name, other.Name);
        }
        #endregion

        public override string ToString()
        {
            return String.Format("[Name:{0}, EventType:{1}", Name, EventType);
        }
    }
}
