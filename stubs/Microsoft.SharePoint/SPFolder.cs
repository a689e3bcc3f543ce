// Stand-in for Microsoft.SharePoint.SPFolder: a folder of a list. The root folder is named by the list's URL
// in its web (the url attribute of a List element, its title when absent); a subfolder is an item of the
// list whose FSObjType field is 1, its FileLeafRef the folder's name and its FileDirRef the path of its
// parent folder inside the list ("" for the root). Folder property bags are kept in memory.
using System;
using System.Collections;
using System.Linq;

namespace Microsoft.SharePoint
{
    public class SPFolder
    {
        private readonly SPList mList;
        private readonly string mPath;
        private readonly SPListItem mItem;

        internal SPFolder(SPList list)
            : this(list, "", null)
        {
        }

        internal SPFolder(SPList list, string path, SPListItem item)
        {
            mList = list;
            mPath = path;
            mItem = item;
        }

        /// <summary>The folder's path inside its list: "" for the root folder, else "A/B".</summary>
        internal string Path
        {
            get { return mPath; }
        }

        public string Url
        {
            get { return mPath.Length == 0 ? mList.url : mList.url + "/" + mPath; }
        }

        public string Name
        {
            get { return Url.Substring(Url.LastIndexOf('/') + 1); }
        }

        public string ServerRelativeUrl
        {
            get { return mList.web.ServerRelativeUrl.TrimEnd('/') + "/" + Url; }
        }

        public Guid ParentListId
        {
            get { return mList.id; }
        }

        public SPWeb ParentWeb
        {
            get { return mList.web; }
        }

        public bool Exists
        {
            get { return mItem == null || mList.items.Contains(mItem); }
        }

        /// <summary>The folder's list item; the root folder has none.</summary>
        public SPListItem Item
        {
            get { return mItem; }
        }

        public Guid UniqueId
        {
            get { return mItem == null ? mList.rootFolderId : mItem.id; }
        }

        /// <summary>The folder above; the root folder's is null.</summary>
        public SPFolder ParentFolder
        {
            get { return mItem == null ? null : mList.GetFolderByPath(mItem.DirRef); }
        }

        public Hashtable Properties
        {
            get { return mItem == null ? mList.rootFolderProperties : mItem.properties; }
        }

        public SPFolderCollection SubFolders
        {
            get { return new SPFolderCollection(() => mList.items.Where(i => i.IsFolder && i.DirRef == mPath).Select(i => i.Folder)); }
        }

        public SPFileCollection Files
        {
            get { return new SPFileCollection(() => mList.items.Where(i => !i.IsFolder && i.DirRef == mPath).Select(i => i.File)); }
        }

        public void Update()
        {
            SPStandIn.Save();
        }
    }

    public class SPFolderCollection : SPBaseCollection<SPFolder>
    {
        internal SPFolderCollection(Func<System.Collections.Generic.IEnumerable<SPFolder>> source) : base(source)
        {
        }

        /// <summary>The folder of that name (or URL ending in it).</summary>
        public SPFolder this[string urlOfFolder]
        {
            get { return ByUrl(urlOfFolder, f => f.Url); }
        }
    }

    public class SPFileCollection : SPBaseCollection<SPFile>
    {
        internal SPFileCollection(Func<System.Collections.Generic.IEnumerable<SPFile>> source) : base(source)
        {
        }

        /// <summary>The file of that name (or URL ending in it).</summary>
        public SPFile this[string urlOfFile]
        {
            get { return ByUrl(urlOfFile, f => f.Url); }
        }
    }
}
