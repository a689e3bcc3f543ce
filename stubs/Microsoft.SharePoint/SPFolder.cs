// Stand-in for Microsoft.SharePoint.SPFolder: the root folder of a list, named by the list's URL in its
// web (the url attribute of a List element, its title when absent).
using System;

namespace Microsoft.SharePoint
{
    public class SPFolder
    {
        private readonly SPList mList;

        internal SPFolder(SPList list)
        {
            mList = list;
        }

        public string Url
        {
            get { return mList.url; }
        }

        /// <summary>The root folder's property bag (FolderProperty elements of the List).</summary>
        public System.Collections.Hashtable Properties
        {
            get { return mList.folderProperties; }
        }

        public Guid ParentListId
        {
            get { return mList.id; }
        }

        public SPWeb ParentWeb
        {
            get { return mList.web; }
        }
    }
}
