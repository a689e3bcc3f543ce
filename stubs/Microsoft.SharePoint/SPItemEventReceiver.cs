// Stand-in for Microsoft.SharePoint.SPItemEventReceiver and SPItemEventProperties: the base of a list
// item event receiver and what the host hands each event. The host (or a test) creates the receiver,
// fills the properties and calls the event method; Cancel and ErrorMessage carry the answer back.
using System;
using System.Collections;

namespace Microsoft.SharePoint
{
    public class SPItemEventReceiver
    {
        /// <summary>False while the receiver has turned event firing off for its own changes.</summary>
        public bool EventFiringEnabled { get; private set; } = true;

        protected void DisableEventFiring() { EventFiringEnabled = false; }
        protected void EnableEventFiring() { EventFiringEnabled = true; }

        public virtual void ItemAdding(SPItemEventProperties properties) { }
        public virtual void ItemAdded(SPItemEventProperties properties) { }
        public virtual void ItemUpdating(SPItemEventProperties properties) { }
        public virtual void ItemUpdated(SPItemEventProperties properties) { }
        public virtual void ItemDeleting(SPItemEventProperties properties) { }
        public virtual void ItemDeleted(SPItemEventProperties properties) { }
        public virtual void ItemFileMoving(SPItemEventProperties properties) { }
        public virtual void ItemFileMoved(SPItemEventProperties properties) { }
    }

    public class SPItemEventProperties
    {
        private SPWeb mWeb;
        private SPListItem mListItem;

        public SPItemEventProperties()
        {
            AfterProperties = new SPItemEventDataCollection();
            BeforeProperties = new SPItemEventDataCollection();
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

        public bool Cancel { get; set; }
        public string ErrorMessage { get; set; }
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

    public class SPItemEventDataCollection : IEnumerable
    {
        private readonly Hashtable mValues = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public object this[string key]
        {
            get { return mValues[key]; }
            set { mValues[key] = value; }
        }

        public IEnumerator GetEnumerator()
        {
            return mValues.GetEnumerator();
        }
    }
}
