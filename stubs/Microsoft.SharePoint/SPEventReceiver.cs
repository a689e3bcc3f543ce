// Stand-in for Microsoft.SharePoint's event receiver classes: SPItemEventReceiver, SPListEventReceiver and
// SPWebEventReceiver (the host calls their overridden methods when an item, list or web changes; a test
// plays the host), their SPItemEventProperties/SPListEventProperties/SPWebEventProperties, and the
// SPEventReceiverType values that name each event.
using System;

namespace Microsoft.SharePoint
{
    public enum SPEventReceiverType
    {
        InvalidReceiver = -1,
        ItemAdding = 1,
        ItemUpdating = 2,
        ItemDeleting = 3,
        ItemCheckingIn = 4,
        ItemCheckingOut = 5,
        ItemUncheckingOut = 6,
        ItemAttachmentAdding = 7,
        ItemAttachmentDeleting = 8,
        ItemFileMoving = 9,
        FieldAdding = 101,
        FieldUpdating = 102,
        FieldDeleting = 103,
        ListAdding = 104,
        ListDeleting = 105,
        SiteDeleting = 201,
        WebDeleting = 202,
        WebMoving = 203,
        WebAdding = 204,
        ItemAdded = 10001,
        ItemUpdated = 10002,
        ItemDeleted = 10003,
        ItemCheckedIn = 10004,
        ItemCheckedOut = 10005,
        ItemUncheckedOut = 10006,
        ItemAttachmentAdded = 10007,
        ItemAttachmentDeleted = 10008,
        ItemFileMoved = 10009,
        ItemFileConverted = 10010,
        FieldAdded = 10101,
        FieldUpdated = 10102,
        FieldDeleted = 10103,
        ListAdded = 10104,
        ListDeleted = 10105,
        SiteDeleted = 10201,
        WebDeleted = 10202,
        WebMoved = 10203,
        WebProvisioned = 10204
    }

    public enum SPEventReceiverStatus
    {
        Continue = 0,
        CancelNoError = 1,
        CancelWithError = 2
    }

    public class SPEventPropertiesBase
    {
        public SPEventReceiverType EventType { get; set; }

        public SPEventReceiverStatus Status { get; set; }

        public string ErrorMessage { get; set; }

        public bool Cancel { get; set; }
    }

    /// <summary>What the host tells an item receiver: the item (null once it is gone), its list and web, and who acted.</summary>
    public class SPItemEventProperties : SPEventPropertiesBase
    {
        public SPListItem ListItem { get; set; }

        public Guid ListId { get; set; }

        public int ListItemId { get; set; }

        public Guid SiteId { get; set; }

        public string WebUrl { get; set; }

        public string AfterUrl { get; set; }

        public string UserDisplayName { get; set; }

        public string UserLoginName { get; set; }

        /// <summary>Opens the web the event happened in, by its URL.</summary>
        public SPWeb OpenWeb()
        {
            return new SPSite(WebUrl).OpenWeb();
        }
    }

    /// <summary>What the host tells a list receiver: the list, its web and the field that changed.</summary>
    public class SPListEventProperties : SPEventPropertiesBase
    {
        public SPWeb Web { get; set; }

        public SPList List { get; set; }

        public Guid ListId { get; set; }

        public SPField Field { get; set; }

        public string FieldName { get; set; }

        public string UserDisplayName { get; set; }

        public string UserLoginName { get; set; }
    }

    /// <summary>What the host tells a web receiver: the web (null once it is gone) and its URLs.</summary>
    public class SPWebEventProperties : SPEventPropertiesBase
    {
        public SPWeb Web { get; set; }

        public Guid WebId { get; set; }

        public Guid SiteId { get; set; }

        public string FullUrl { get; set; }

        public string ServerRelativeUrl { get; set; }

        public string NewServerRelativeUrl { get; set; }

        public string UserDisplayName { get; set; }

        public string UserLoginName { get; set; }
    }

    public class SPEventReceiverBase
    {
        protected bool EventFiringEnabled { get; set; } = true;

        protected void DisableEventFiring()
        {
            EventFiringEnabled = false;
        }

        protected void EnableEventFiring()
        {
            EventFiringEnabled = true;
        }
    }

    public class SPItemEventReceiver : SPEventReceiverBase
    {
        public virtual void ItemAdding(SPItemEventProperties properties) { }
        public virtual void ItemAdded(SPItemEventProperties properties) { }
        public virtual void ItemUpdating(SPItemEventProperties properties) { }
        public virtual void ItemUpdated(SPItemEventProperties properties) { }
        public virtual void ItemDeleting(SPItemEventProperties properties) { }
        public virtual void ItemDeleted(SPItemEventProperties properties) { }
        public virtual void ItemCheckingIn(SPItemEventProperties properties) { }
        public virtual void ItemCheckedIn(SPItemEventProperties properties) { }
        public virtual void ItemCheckingOut(SPItemEventProperties properties) { }
        public virtual void ItemCheckedOut(SPItemEventProperties properties) { }
        public virtual void ItemUncheckingOut(SPItemEventProperties properties) { }
        public virtual void ItemUncheckedOut(SPItemEventProperties properties) { }
        public virtual void ItemAttachmentAdding(SPItemEventProperties properties) { }
        public virtual void ItemAttachmentAdded(SPItemEventProperties properties) { }
        public virtual void ItemAttachmentDeleting(SPItemEventProperties properties) { }
        public virtual void ItemAttachmentDeleted(SPItemEventProperties properties) { }
        public virtual void ItemFileMoving(SPItemEventProperties properties) { }
        public virtual void ItemFileMoved(SPItemEventProperties properties) { }
        public virtual void ItemFileConverted(SPItemEventProperties properties) { }
        public virtual void ContextEvent(SPItemEventProperties properties) { }
    }

    public class SPListEventReceiver : SPEventReceiverBase
    {
        public virtual void FieldAdding(SPListEventProperties properties) { }
        public virtual void FieldAdded(SPListEventProperties properties) { }
        public virtual void FieldUpdating(SPListEventProperties properties) { }
        public virtual void FieldUpdated(SPListEventProperties properties) { }
        public virtual void FieldDeleting(SPListEventProperties properties) { }
        public virtual void FieldDeleted(SPListEventProperties properties) { }
    }

    public class SPWebEventReceiver : SPEventReceiverBase
    {
        public virtual void SiteDeleting(SPWebEventProperties properties) { }
        public virtual void SiteDeleted(SPWebEventProperties properties) { }
        public virtual void WebDeleting(SPWebEventProperties properties) { }
        public virtual void WebDeleted(SPWebEventProperties properties) { }
        public virtual void WebMoving(SPWebEventProperties properties) { }
        public virtual void WebMoved(SPWebEventProperties properties) { }
    }
}
