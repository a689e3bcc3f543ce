namespace Ralmeno.Item.Backup
{
    using System;
    using System.Collections.Generic;
    using Ralmeno.Common;
    using Ralmeno.Wrapper.Backup;
    using Microsoft.SharePoint.Administration;

    /// <summary>
    /// NodeItemComparer
    /// </summary>
    internal class NodeItemComparer : IComparer<string>
    {
        /// <summary>
        /// mParentNode
        /// </summary>
        private NodeItem mParentNode;

        /// <summary>
        /// mSystemName
        /// </summary>
        private string mSystemName;

        /// <summary>
        /// Initializes a new instance of the NodeItemComparer class.
        /// </summary>
        /// <param name="parentNode">parentNode</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeItemComparer(NodeItem parentNode)
        {
            // The parent's Type is read at each comparison, not captured here.
            this.mParentNode = parentNode;
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <returns>Int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Compare(string x, string y)
        {
            // Sibling keys are ordered ignoring case. Under a Site parent "." goes first, and
            // under a Web or List parent "{System Folder}" goes first. Keys equal apart from case
            // return 0, so SortedList treats them as one key.
            int result = string.Compare(x, y, true);

            string systemName = null;
            // A null parent or equal keys skip the system-name rule, so two copies of the system
            // name still compare as 0.
            if (this.mParentNode != null && result != 0)
            {
                switch (this.mParentNode.Type)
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
    }

    /// <summary>
    /// AveItemBackupUtility
    /// </summary>
    public class AveItemBackupUtility
    {
        /// <summary>
        /// SQL_MIN_DATETIME
        /// </summary>
        public static DateTime SQL_MIN_DATETIME;

        /// <summary>
        /// SYSTEM_LIST_EXCLUDE_NAMES
        /// </summary>
        public static HashSet<string> SYSTEM_LIST_EXCLUDE_NAMES;

        /// <summary>
        /// GetValueFromDictionary
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <typeparam name="V">V</typeparam>
        /// <param name="key">Key</param>
        /// <param name="dic">Dictionary</param>
        /// <returns>Dictionary V</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static V GetFromDictionary<T, V>(T key, IDictionary<T, V> dic)
        {
            // Returns default(V), which is null for reference types, when the key is absent.
            // Through NodeItem.GetChild the lookup ignores case.
            V tmpValue = default(V);
            dic.TryGetValue(key, out tmpValue);
            return tmpValue;
        }

        /// <summary>
        /// The node type of an index's numeric object type: 0 a site collection, 251 a web, 252 a list.
        /// </summary>
        /// <param name="type">The type attribute of an index node</param>
        /// <returns>NodeType</returns>
        public static NodeType Int2NodeType(int type)
        {
            switch (type)
            {
                case 0:
                    return NodeType.Site;
                case 251:
                    return NodeType.Web;
                case 252:
                    return NodeType.List;
                default:
                    throw new AveException("Unknown node type:{0}", type);
            }
        }
    }
}
