/*
 * Tree node for a site, web, list or folder in the backup: identity, name, path, NodeType, level,
 * version and a CacheEventType event value, child lists by Id, items by Id, and lists of checked
 * lists, items and folder versions. Child lists are created up front; items and the checked lists
 * are created on first add. Comparison helpers order lists and items by name, newest change, or
 * SubId and version. Equality and hashing use Name alone, so two entities with the same name count
 * as equal whatever their Id.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class ListEntity:IComparable<ListEntity>
    {
        /// <summary>
        /// Both timestamps default to the local time when the object is built, not to a SharePoint
        /// value.
        /// </summary>
        public DateTime lastModifyTime = DateTime.Now;
        public Guid Id;
        public string Name;
        public string FullPath;
        public NodeType Type;
        public int Level;
        public int SubId;
        public int Version;
        public bool isAllSelect;
        public bool isArchiveLevel;

        /// <summary>
        /// Starts as Modified, 8192, like ItemEntity.
        /// </summary>
        public int EventType = CacheEventType.Modified;

        public NodeCheckState CheckState;
        /// <summary>
        /// Built at construction, so Lists is non-null unless reassigned; the other collections
        /// stay null until their Add method runs.
        /// </summary>
        public Dictionary<Guid, ListEntity> Lists = new Dictionary<Guid, ListEntity>();
        public Dictionary<Guid, ItemEntity> Items;
        public List<ListEntity> CheckedLists;
        public List<ItemEntity> CheckedItems;
        public List<ItemEntity> CheckedFolderVersions;
        public object ExtraInfo;
        public DateTime createTime = DateTime.Now;

        #region Item Comparision

        public int ListComparision(ListEntity left, ListEntity right)
        {
            // Names compare case-sensitively; only when both sides are folders with different
            // names is "{System Folder}" moved, and here it goes last, the reverse of
            // NodeItemComparer, which puts it first.
            int result = String.Compare(left.Name, right.Name);
            if (result != 0 && left.Type == NodeType.Folder && right.Type == NodeType.Folder)
            {
                // An exact, case-sensitive match is needed, so "{system folder}" is sorted like
                // any other name.
                if ("{System Folder}".Equals(left.Name))
                {
                    result = 1;
                }
                else if ("{System Folder}".Equals(right.Name))
                {
                    result = -1;
                }
            }

            return result;
        }

        public int ItemNameComparision(ItemEntity left, ItemEntity right)
        {
            return String.Compare(left.Name, right.Name);
        }

        public int ItemModifiedComparision(ItemEntity left, ItemEntity right)
        {
            // Arguments are swapped, so a later LastModified sorts before an earlier one: newest
            // first.
            return DateTime.Compare(right.LastModified, left.LastModified);
        }

        /// <summary>
        /// The first argument is named right: for Compare(a, b) with a.SubId 3 and b.SubId 5, the
        /// result is 5 - 3 = 2, so a sorts after b and SubId runs high to low.
        /// </summary>
        public int ItemIdComparision(ItemEntity right, ItemEntity left)
        {
            int result;

            result = left.SubId - right.SubId;
            if (result != 0)
            {
                return result;
            }

            // With equal SubId this gives a.DocVersion - b.DocVersion, so versions run low to
            // high; names then compare b against a, high to low.
            result = -(left.DocVersion - right.DocVersion);
            if (result != 0)
            {
                return result;
            }

            return String.Compare(left.Name, right.Name);
        }
        #endregion

        #region EventType

        public void SetActionType(int eventType)
        {
            EventType = eventType;
        }

        public bool IsDeleted
        {
            get
            {
                // Exact match only, unlike ItemEntity's bit test: 16384 or 16388 read as deleted,
                // but 4 (ListItemDeleted alone) or 16384 | 32768 do not.
                return (EventType == CacheEventType.Deleted
                        || EventType == CacheEventType.AveDeleted);
            }
            set
            {
                EventType = value ? CacheEventType.Deleted : CacheEventType.Modified;
            }
        }

        public bool IsNoChanged
        {
            get
            {
                // Unchanged means an EventType of exactly 0; setting false restores Modified.
                return EventType == 0;
            }
            set
            {
                EventType = value ? 0 : CacheEventType.Modified;
            }
        }
        #endregion

        #region List

        public void AddList(ListEntity list)
        {
            // The indexer replaces any list already stored under the same Id instead of throwing.
            Lists[list.Id] = list;
        }

        public void AddCheckedList(ListEntity list)
        {
            if (CheckedLists == null)
            {
                CheckedLists = new List<ListEntity>();
            }

            CheckedLists.Add(list);
        }

        /// <summary>
        /// Lazy creation, as for CheckedLists and CheckedFolderVersions; unlike Items, duplicates
        /// are kept.
        /// </summary>
        public void AddCheckedItem(ItemEntity item)
        {
            if (CheckedItems == null)
            {
                CheckedItems = new List<ItemEntity>();
            }

            CheckedItems.Add(item);
        }

        public void AddCheckedFolderVersion(ItemEntity item)
        {
            if (CheckedFolderVersions == null)
            {
                CheckedFolderVersions = new List<ItemEntity>();
            }

            CheckedFolderVersions.Add(item);
        }

        public ListEntity GetList(Guid guid)
        {
            // Returns null when no child list has that Id.
            return AveCLUtility.GetFromDictionary(guid, Lists);
        }
        #endregion

        #region item

        public void AddItem(ItemEntity item)
        {
            if (Items == null)
            {
                Items = new Dictionary<Guid, ItemEntity>();
            }
            // An item with an Id already present replaces the earlier one.
            Items[item.Id] = item;
        }
        #endregion

        #region IComparable<ListEntity> 成员

        public int CompareTo(ListEntity other)
        {
            // A null other sorts first, so this instance compares greater.
            if (other == null)
            {
                return 1;
            }

            return String.Compare(Name, other.Name);
        }
        #endregion

        public override string ToString()
        {
            return String.Format("[Name:{0}, EventType:{1}, CheckedItems:{2}, CheckedLists:{3}]",
                Name, EventType, CheckedItems == null ? 0 : CheckedItems.Count, CheckedLists == null ? 0 : CheckedLists.Count);
        }

        public override bool Equals(object obj)
        {
            // obj must be a non-null ListEntity, since it is cast and dereferenced; the name test
            // is ordinal and case-sensitive.
            return String.Equals(Name, ((ListEntity)obj).Name);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing Name alone, so Name must be non-null before the entity
            // goes into a hash-based collection.
            return Name.GetHashCode();
        }
    }
}
