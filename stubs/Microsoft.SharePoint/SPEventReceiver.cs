// Stand-in for Microsoft.SharePoint's event receiver classes: SPItemEventReceiver, SPListEventReceiver and
// SPWebEventReceiver (the host calls their overridden methods when an item, list or web changes; a test
// plays the host), their SPItemEventProperties/SPListEventProperties/SPWebEventProperties, and the
// SPEventReceiverType values that name each event.
using System;
using System.Linq;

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

    public class SPItemEventProperties : SPEventPropertiesBase
    {
        private SPWeb mWeb;
        private SPListItem mListItem;

        public SPItemEventProperties()
        {
            AfterProperties = new SPItemEventDataCollection();
            BeforeProperties = new SPItemEventDataCollection();
        }

        public SPItemEventProperties(SPListItem item)
            : this()
        {
            mListItem = item;
        }

        /// <summary>The web the event happens in; the item's list gives its id and title.</summary>
        public SPWeb Web
        {
            get { return mWeb; }
            set { mWeb = value; }
        }

        public SPListItem ListItem
        {
            get { return mListItem; }
            set { mListItem = value; }
        }

        public SPList List
        {
            get { return mListItem == null ? null : mListItem.list; }
        }

        public string UserDisplayName { get; set; }
        public string UserLoginName { get; set; }
        public string BeforeUrl { get; set; }
        public string AfterUrl { get; set; }
        public Guid ListId { get; set; }
        public string ListTitle { get; set; }
        public int ListItemId { get; set; }
        public int CurrentUserId { get; set; }
        public bool Versionless { get; set; }
        public SPItemEventDataCollection AfterProperties { get; private set; }
        public SPItemEventDataCollection BeforeProperties { get; private set; }

        public Guid SiteId
        {
            get { return mWeb == null ? Guid.Empty : mWeb.Site.ID; }
        }

        public string WebUrl
        {
            get { return mWeb == null ? null : mWeb.Url; }
        }

        public string RelativeWebUrl
        {
            get { return mWeb == null ? null : mWeb.ServerRelativeUrl; }
        }

        /// <summary>The event's web, opened again as the host does for each call.</summary>
        public SPWeb OpenWeb()
        {
            return mWeb;
        }
    }

    public class SPItemEventDataCollection : System.Collections.IEnumerable
    {
        private readonly System.Collections.Hashtable mValues = new System.Collections.Hashtable(StringComparer.OrdinalIgnoreCase);

        public object this[string key]
        {
            get { return mValues[key]; }
            set { mValues[key] = value; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return mValues.GetEnumerator();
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

    public class SPWebEventProperties : SPEventPropertiesBase
    {
        public SPWebEventProperties()
        {
        }

        internal SPWebEventProperties(SPWeb web)
        {
            Web = web;
            SiteId = web.Site.ID;
            FullUrl = web.Url;
            UserLoginName = Environment.UserDomainName + "\\" + Environment.UserName;
            UserDisplayName = Environment.UserName;
        }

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
        /// <summary>False while the receiver has turned event firing off for its own changes.</summary>
        public bool EventFiringEnabled { get; protected set; } = true;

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

        /// <summary>
        /// As the host does, SPWeb.Delete raises WebDeleting and SPSite.Delete raises SiteDeleting, before the
        /// deletion, on each receiver of that type (EventReceiver elements with class=, assembly= and type=; no
        /// type: every web event) registered on the web or a web above it. False when a receiver cancels.
        /// </summary>
        internal static bool Raise(SPWeb web, string type)
        {
            SPWebEventProperties properties = new SPWebEventProperties(web);
            for (SPWeb w = web; w != null; w = w.parent)
                foreach (SPEventReceiverDefinition definition in w.receivers.Where(r => string.IsNullOrEmpty(r.type) || r.type == type).ToList())
                {
                    Type receiverType = Type.GetType(definition.className + ", " + definition.assembly);
                    if (receiverType == null || !typeof(SPWebEventReceiver).IsAssignableFrom(receiverType))
                        continue;
                    SPWebEventReceiver receiver = (SPWebEventReceiver)Activator.CreateInstance(receiverType, true);
                    if (type == "SiteDeleting")
                        receiver.SiteDeleting(properties);
                    else
                        receiver.WebDeleting(properties);
                    if (properties.Cancel)
                        return false;
                }
            return true;
        }
    }
}
