// Stand-in for Microsoft.SharePoint.SPAuditEventType and SPAuditItemType (the audit log's kinds of
// events and of audited objects).
// Stand-in for Microsoft.SharePoint.SPAudit: a site collection's audit log, kept as AuditEntry elements
// (event=, source=, data=, occurred=) of its Site element; WriteAuditEvent adds one and saves the farm.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public enum SPAuditEventType
    {
        CheckOut = 1, CheckIn, View, Delete, Update, ProfileChange, ChildDelete, SchemaChange,
        SecGroupCreate, SecGroupDelete, SecGroupMemberAdd, SecGroupMemberDel, SecRoleDefCreate,
        SecRoleDefDelete, SecRoleDefModify, SecRoleDefBreakInherit, SecRoleBindUpdate,
        SecRoleBindInherit, SecRoleBindBreakInherit, EventsDeleted, AuditMaskChange, Search, Copy,
        Move, Undelete, Workflow, Custom = 100
    }

    public enum SPAuditItemType
    {
        Document = 1, ListItem, List, Folder, Web, Site,
        Custom = 100
    }

    public class SPAudit
    {
        private readonly List<SPAuditEntry> mEntries;

        internal SPAudit(List<SPAuditEntry> entries)
        {
            mEntries = entries;
        }

        public void WriteAuditEvent(SPAuditEventType eventType, string sourceName, string eventData)
        {
            mEntries.Add(new SPAuditEntry { Event = eventType, SourceName = sourceName, EventData = eventData, Occurred = DateTime.UtcNow });
            SPStandIn.Save();
        }

        public SPAuditEntryCollection GetEntries()
        {
            return new SPAuditEntryCollection(() => mEntries);
        }
    }

    public class SPAuditEntry
    {
        public SPAuditEventType Event { get; internal set; }

        public string SourceName { get; internal set; }

        public string EventData { get; internal set; }

        public DateTime Occurred { get; internal set; }
    }

    public class SPAuditEntryCollection : SPBaseCollection<SPAuditEntry>
    {
        internal SPAuditEntryCollection(Func<IEnumerable<SPAuditEntry>> source) : base(source)
        {
        }
    }
}
