// Stand-in for Microsoft.SharePoint.SPItemEventReceiver and SPItemEventProperties: the base of an item
// event receiver that the SharePoint host creates and calls when an item of a list changes; a test
// plays the host by creating the receiver and calling its method with the item's properties.
namespace Microsoft.SharePoint
{
    public class SPItemEventProperties
    {
        private readonly SPListItem mItem;

        public SPItemEventProperties(SPListItem item)
        {
            mItem = item;
        }

        public SPListItem ListItem
        {
            get { return mItem; }
        }

        public SPList List
        {
            get { return mItem == null ? null : mItem.list; }
        }
    }

    public class SPItemEventReceiver
    {
        public virtual void ItemAdded(SPItemEventProperties properties)
        {
        }

        public virtual void ItemUpdated(SPItemEventProperties properties)
        {
        }

        public virtual void ItemDeleting(SPItemEventProperties properties)
        {
        }
    }
}
