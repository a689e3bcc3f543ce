/*
 * Two string comparers with the same rule: child names sort case-insensitively, except that the
 * parent's system child name, "." under a site and "{System Folder}" under a web or list, always
 * sorts first. NodeItemComparer reads the parent's NodeType, IndexItemComparer the parent's
 * one-character index type, so content and index children come out in the same order.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    class NodeItemComparer
        : IComparer<string>
    {
        private NodeItem mParentNode;
        private string mSystemName;

        public NodeItemComparer(NodeItem parentNode)
        {
            mParentNode = parentNode;
        }

        #region IComparer<string> 成员

        /// <summary>
        /// Under a Web parent, Compare("Alpha", "{system folder}") first gives the plain result,
        /// then the system name matches y ignoring case, so the result becomes 1 and the system
        /// folder sorts ahead of Alpha.
        /// </summary>
        public int Compare(string x, string y)
        {
            int result = string.Compare(x, y, true);
            string systemName = null;

            // Equal names keep 0, so comparing a system name with itself stays consistent; a null
            // parent gives a plain case-insensitive comparison.
            if (mParentNode != null && result != 0)
            {
                // Farm, WebApp, DocList, Folder and MyProfileList parents set no system name and
                // sort plainly.
                switch (mParentNode.Type)
                {
                    case NodeType.Site:
                        systemName = ".";
                        break;
                    case NodeType.Web:
                    case NodeType.List:
                        systemName = "{System Folder}";
                        break;
                }


                if (systemName != null)
                {
                    if (string.Compare(systemName, x, true) == 0)
                    {
                        result = -1;
                    }
                    else if (string.Compare(systemName, y, true) == 0)
                    {
                        result = 1;
                    }
                }
            }

            return result;
        }

        #endregion
    }

    class IndexItemComparer
        : IComparer<string>
    {
        private IndexItem mParentIndex;

        public IndexItemComparer(IndexItem parentIndex)
        {
            mParentIndex = parentIndex;
        }

        #region IComparer<string> 成员

        /// <summary>
        /// Same steps as NodeItemComparer, keyed on index type codes: 'E' picks ".", 'W' and 'L'
        /// pick "{System Folder}", any other code sorts plainly.
        /// </summary>
        public int Compare(string x, string y)
        {
            int result = string.Compare(x, y, true);
            string systemName = null;

            if (mParentIndex != null && result != 0)
            {
                switch (mParentIndex.Type)
                {
                    case IndexItem.TYPE_SITE:
                        systemName = ".";
                        break;
                    case IndexItem.TYPE_WEB:
                    case IndexItem.TYPE_LIST:
                        systemName = "{System Folder}";
                        break;
                }

                if (systemName != null)
                {
                    if (string.Compare(systemName, x, true) == 0)
                    {
                        result = -1;
                    }
                    else if (string.Compare(systemName, y, true) == 0)
                    {
                        result = 1;
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
