// Stand-in for Microsoft.SharePoint.SPAuditEventType and SPAuditItemType (the audit log's kinds of
// events and of audited objects).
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
        Document = 1, ListItem, List, Folder, Web, Site
    }
}
