// Stand-in for Microsoft.SharePoint.SPFile: the file of a library item (the item's FileLeafRef field),
// with its check-out state and the web parts on it. CheckIn and Publish write the farm back.
using System;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebPartPages;

namespace Microsoft.SharePoint
{
    public class SPFile
    {
        private readonly SPListItem mItem;

        internal SPFile(SPListItem item)
        {
            mItem = item;
        }

        /// <summary>The file's URL in its web, e.g. Pages/default.aspx.</summary>
        public string Url
        {
            get { return mItem.list.url + "/" + mItem["FileLeafRef"]; }
        }

        public string ServerRelativeUrl
        {
            get { return mItem.list.web.ServerRelativeUrl.TrimEnd('/') + "/" + Url; }
        }

        /// <summary>The file's content (the content attribute of its Item, as UTF-8 text).</summary>
        public byte[] OpenBinary()
        {
            return System.Text.Encoding.UTF8.GetBytes(mItem.fileContent ?? "");
        }

        public void SaveBinary(byte[] file)
        {
            mItem.fileContent = System.Text.Encoding.UTF8.GetString(file);
            SPStandIn.Save();
        }

        public SPFolder ParentFolder
        {
            get { return mItem.list.RootFolder; }
        }

        public void CheckOut()
        {
            if (mItem.checkedOut)
                throw new InvalidOperationException("The file \"" + Url + "\" is checked out for editing.");
            mItem.checkedOut = true;
        }

        public void CheckIn(string checkInComment)
        {
            if (!mItem.checkedOut)
                throw new InvalidOperationException("The file \"" + Url + "\" is not checked out.");
            mItem.checkedOut = false;
            SPStandIn.Save();
        }

        public void Publish(string comment)
        {
            if (mItem.checkedOut)
                throw new InvalidOperationException("The file \"" + Url + "\" is checked out and cannot be published.");
            SPStandIn.Save();
        }

        public SPLimitedWebPartManager GetLimitedWebPartManager(PersonalizationScope scope)
        {
            return new SPLimitedWebPartManager(mItem);
        }
    }
}
