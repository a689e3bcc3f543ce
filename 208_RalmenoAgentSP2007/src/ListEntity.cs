/*
 * Represents a list or folder node in the backup tree, holding child ListEntity objects keyed by
 * Id and ItemEntity objects in a dictionary created on first add. Items and lists selected for
 * backup are collected in CheckedItems and CheckedLists, which are also created on first add.
 * Change state lives in EventType: 8192 by default, 0 for no change and 16384 or 16388 for
 * deleted, and IsDeleted and IsNoChanged read and write that number. Equality, hashing and
 * CompareTo depend on Name alone. The comparison methods order items by name, or by sub id, then
 * version, then name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 118449 $")]
    public class ListEntity : IComparable<ListEntity>
    {
        /// <summary>
        /// Starts at 8192, the same value that the IsDeleted and IsNoChanged setters write when
        /// given false.
        /// </summary>
        public int EventType = 8192;    // calcuate each item's event type and add them together，In the same way to calcuate the list
        public Guid Id;
        public string Name;
        public string FullPath;
        public NodeType Type;
        public int Level;
        public Dictionary<Guid, ItemEntity> Items;  //item list
        /// <summary>
        /// Lists is created eagerly, but Items, CheckedLists and CheckedItems stay null until the
        /// first Add call, so readers of those three must allow null.
        /// </summary>
        public Dictionary<Guid, ListEntity> Lists = new Dictionary<Guid, ListEntity>();
        public List<ListEntity> CheckedLists;
        public List<ItemEntity> CheckedItems;
        public object ExtraInfo;

        #region Sorting
        /// <summary>
        /// Uses no instance state; string.Compare is culture-sensitive and ranks a null Name before
        /// any other name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ListComparision(ListEntity left, ListEntity right)
        {
            return string.Compare(left.Name, right.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ItemNameComparision(ItemEntity left, ItemEntity right)
        {
            return string.Compare(left.Name, right.Name);
        }

        /// <summary>
        /// Orders by SubId ascending; when those tie, by DocVersion with the higher version first,
        /// except that version 0 comes before any positive version; when those tie too, by Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ItemIdComparision(ItemEntity left, ItemEntity right)
        {
            int result = left.SubId - right.SubId;
            if (result != 0)
            {
                return result;
            }

            // Negating the difference puts higher versions first: versions 3 and 5 give -(3-5) =
            // 2, so the item with version 5 sorts earlier.
            result = -(left.DocVersion - right.DocVersion);
            // Overrides the descending order for version 0: versions 0 and 4 first give 4, and
            // this resets the result to -1, so the version-0 item sorts earlier.
            if (left.DocVersion == 0 && right.DocVersion > 0)
            {
                result = -1;
            }
            if (right.DocVersion == 0 && left.DocVersion > 0)
            {
                result = 1;
            }

            if (result != 0)
            {
                return result;
            }

            return string.Compare(left.Name, right.Name);
        }
        #endregion

        #region item changing
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetActionType(int eventType)
        {
            // Stores the value as given, with no check, so IsDeleted and IsNoChanged reflect it
            // directly.
            EventType = eventType;
        }

        public bool IsDeleted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Two values count as deleted, but the setter only ever writes 16384.
                return this.EventType.Equals(16384) || this.EventType.Equals(16388);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning false writes 8192 whatever the previous value was, so it also clears a
                // no-change state of 0.
                this.EventType = value ? 16384 : 8192;
            }
        }

        public bool IsNoChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.EventType.Equals(0);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning false writes 8192, which also clears a deleted value of 16384 or
                // 16388.
                this.EventType = value ? 0 : 8192;
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddList(ListEntity list)
        {
            // The indexer replaces an entry that has the same Id instead of throwing.
            Lists[list.Id] = list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCheckedList(ListEntity list)
        {
            if (this.CheckedLists == null)
            {
                this.CheckedLists = new List<ListEntity>();
            }
            // No duplicate check, so the same list added twice appears twice.
            this.CheckedLists.Add(list);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCheckedItem(ItemEntity item)
        {
            if (this.CheckedItems == null)
            {
                this.CheckedItems = new List<ItemEntity>();
            }
            this.CheckedItems.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListEntity GetList(Guid guid)
        {
            return AveCLUtility.GetFromDictionary<Guid, ListEntity>(guid, Lists);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddItem(ItemEntity item)
        {
            if (this.Items == null)
            {
                this.Items = new Dictionary<Guid, ItemEntity>();
            }

            // An item with an Id already present replaces the earlier item.
            this.Items[item.Id] = item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(ListEntity other)
        {
            // speed up
            if (other == null)
            {
                // Any entity sorts after null; otherwise the order comes from Name alone, the same
                // key used by Equals.
                return 1;
            }

            return string.Compare(this.Name, other.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format("[Name:{0}, EventType:{1}, CheckedItems:{2}, CheckedLists:{3}]",
                Name, EventType,
                CheckedItems == null ? 0 : CheckedItems.Count,
                CheckedLists == null ? 0 : CheckedLists.Count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Casts obj directly, so the argument must be a non-null ListEntity; two entities with
            // different Ids but the same Name are equal.
            return String.Equals(this.Name, ((ListEntity)obj).Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Matches Equals by hashing Name alone; it requires Name to be non-null.
            return Name.GetHashCode();
        }
    }

}
