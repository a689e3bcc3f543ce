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

        public SPFolder ParentFolder
        {
            get { return mItem.list.GetFolderByPath(mItem.DirRef); }
        }

        public string Name
        {
            get { return (string)mItem["FileLeafRef"]; }
        }

        public SPListItem Item
        {
            get { return mItem; }
        }

        public Guid UniqueId
        {
            get { return mItem.id; }
        }

        /// <summary>When the file was last checked out (UTC).</summary>
        public DateTime CheckedOutDate
        {
            get { return mItem.checkedOutDate; }
        }

        public bool Exists
        {
            get { return mItem.list.items.Contains(mItem); }
        }

        /// <summary>The file's bytes (the item's content, empty when none was given).</summary>
        public byte[] OpenBinary()
        {
            return mItem.content ?? new byte[0];
        }

        public void SaveBinary(byte[] file)
        {
            mItem.content = file;
            SPStandIn.Save();
        }

        public System.IO.Stream OpenBinaryStream(SPOpenBinaryOptions openOptions)
        {
            return new System.IO.MemoryStream(OpenBinary());
        }

        /// <summary>The file type's icon in the layouts images, e.g. icdoc.gif; icgen.gif for a name without extension.</summary>
        public string IconUrl
        {
            get
            {
                string extension = System.IO.Path.GetExtension(Name ?? "").TrimStart('.').ToLowerInvariant();
                return extension.Length == 0 ? "icgen.gif" : "ic" + extension + ".gif";
            }
        }

        public long Length
        {
            get { return OpenBinary().LongLength; }
        }

        /// <summary>The version as SharePoint numbers it: 512 for each major version.</summary>
        public int UIVersion
        {
            get { return 512; }
        }

        public string UIVersionLabel
        {
            get { return "1.0"; }
        }

        public SPFileLevel Level
        {
            get { return mItem.checkedOut ? SPFileLevel.Checkout : SPFileLevel.Published; }
        }

        public SPCheckOutStatus CheckOutStatus
        {
            get { return mItem.checkedOut ? SPCheckOutStatus.ShortTerm : SPCheckOutStatus.None; }
        }

        /// <summary>The user the file is checked out to: the web's current user while it is checked out.</summary>
        public SPUser CheckedOutBy
        {
            get { return mItem.checkedOut ? mItem.list.web.CurrentUser : null; }
        }

        public System.Collections.Hashtable Properties
        {
            get { return mItem.properties; }
        }

        /// <summary>Moves the file to a URL in the same list (its folder path and name).</summary>
        public void MoveTo(string newUrl, bool bOverWrite)
        {
            SPFile dest = mItem.list.web.GetFile(newUrl);
            if (dest.Exists)
            {
                if (!bOverWrite)
                    throw new SPException("A file with the name " + newUrl + " already exists.");
                dest.mItem.list.items.Remove(dest.mItem);
            }
            if (dest.mItem.list != mItem.list)
                throw new SPException("The file " + newUrl + " is not in the list of " + Url + ".");
            mItem["FileLeafRef"] = dest.mItem["FileLeafRef"];
            mItem["FileDirRef"] = dest.mItem["FileDirRef"];
            SPStandIn.Save();
        }

        public void Delete()
        {
            mItem.list.items.Remove(mItem);
            SPStandIn.Save();
        }

        public enum SPCheckOutStatus
        {
            None,
            LongTerm,
            LongTermOffline,
            ShortTerm,
        }

        public void CheckOut()
        {
            if (mItem.checkedOut)
                throw new InvalidOperationException("The file \"" + Url + "\" is checked out for editing.");
            mItem.checkedOut = true;
            mItem.checkedOutDate = DateTime.UtcNow;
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

    public enum SPFileLevel : byte
    {
        Published = 1,
        Draft = 2,
        Checkout = 255,
    }
}

namespace Microsoft.SharePoint
{
    public enum SPOpenBinaryOptions
    {
        None = 0,
        SkipVirusScan = 1
    }
}
