/*
 * Small static helpers: value lookups in collections and dictionaries, counting nodes of one type
 * in a NodeItem tree, and checked conversion of an int to NodeType, plus shared SQL minimum date
 * and system list exclusion names.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class AveCLUtility
    {
        public static DateTime SQL_MIN_DATETIME;
        public static HashSet<string> SYSTEM_LIST_EXCLUDE_NAMES;

        /// <summary>
        /// Linear search that returns the stored element equal to val, or default(T) when none
        /// matches; with ListEntity, whose Equals compares only Name, passing a stub holding just a
        /// name returns the full stored entity. Elements must not be null, because Equals is called
        /// on each.
        /// </summary>
        public static T GetFromCollection<T>(T val, ICollection<T> coll)
        {
            T result = default(T);

            foreach (T obj in coll)
            {
                if (obj.Equals(val))
                {
                    result = obj;
                    break;
                }
            }

            return result;
        }

        /// <summary>The number of nodes of the given type in the tree under root, root included.</summary>
        public static int GetCount(NodeItem root, NodeType type)
        {
            // Recursion ends on a null root or on nodes whose Children is null; for a site with
            // two webs each holding one web, GetCount(site, Web) gives 1 + 1 + 0 + 0 = 2 per
            // branch, 4 in all.
            if (root == null)
                return 0;
            int count = root.Type == type ? 1 : 0;
            if (root.Children != null)
            {
                foreach (NodeItem child in root.Children.Values)
                    count += GetCount(child, type);
            }
            return count;
        }

        /// <summary>The node type of a content file's "type" number (Farm 0 to MyProfileList 7).</summary>
        public static NodeType Int2NodeType(int type)
        {
            // Casting an out-of-range int to an enum does not fail by itself, so the IsDefined
            // check is what rejects it: 7 gives MyProfileList, 8 throws AveException.
            if (!Enum.IsDefined(typeof(NodeType), type))
                throw new AveException("Unknown node type:{0}", type);
            return (NodeType)type;
        }

        /// <summary>
        /// A missing key gives default(V), null for reference types, instead of an exception.
        /// </summary>
        public static V GetFromDictionary<T, V>(T key, IDictionary<T, V> dic)
        {
            V result;
            dic.TryGetValue(key, out result);

            return result;
        }
    }
}
