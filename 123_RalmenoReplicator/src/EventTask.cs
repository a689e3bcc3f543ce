/*
 * EventTask is a serializable record of one event: affected items, full path, item type, receive
 * time, operation, hidden-list flag, priority and job type.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Marks the type for runtime serialization; every instance field, public or private, is
    /// included.
    /// </summary>
    [Serializable]
    public class EventTask
    {
        public string CheckOutDate
        {
            get;
        }

        public List<JobDetailList> EventTaskItems;

        public string FullPath;

        public ContentItemType SelectItemType;

        public DateTime ReceiveTime;

        public string OperationType;

        public bool IsHiddenList;

        public int Priority;

        public EventJobType EventJobType;

        private string mCheckOutDate;
    }
}
