/*
 * Holds four string-keyed dictionaries: mapping objects, new permissions, permission ids to names,
 * and new groups as GroupNode values. A private PermissionMapping class keeps an int-to-string
 * table that its WorkspaceMapping subclass inherits and extends with a privilege table, and a
 * static mInstance serves the AppDomain. PermissionLevel lists four levels, WorkSpace being 0 and
 * so the default.
 */
#region Using Area

using System.Collections.Generic;
using Ralmeno.Common;

#endregion

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Manager the mapping between source and target
    /// </summary>
    public class PermissionManager
    {
        /// <summary>
        /// Public, static and not readonly, so any code can change it for every user at once; it is
        /// null until assigned.
        /// </summary>
        public static string SplitString;

        private Dictionary<string, PermissionMapping> mMappings;

        private Dictionary<string, string> mNewPermission;

        private Dictionary<string, string> mPermissionIdNameMapping;

        /// <summary>
        /// GroupNode is a struct, so mNewGroup[key].owner = x does not compile; read the entry,
        /// change the copy and store it back under the key.
        /// </summary>
        private Dictionary<string, GroupNode> mNewGroup;

        private class PermissionMapping
        {
            /// <summary>
            /// Private static, so WorkspaceMapping cannot see it and declares its own mCode, a
            /// separate list.
            /// </summary>
            private static List<string> mCode;

            /// <summary>
            /// Protected, so WorkspaceMapping reads and fills the same table for its own instances.
            /// </summary>
            protected Dictionary<int, string> mMappingTable;
        }

        private class WorkspaceMapping : PermissionMapping
        {
            private static List<string> mCode;

            private Dictionary<string, string> mNewPrivilege;
        }

        private static PermissionManager mInstance;
    }

    public enum PermissionLevel
    {
        WorkSpace,

        List,

        Folder,

        File
    } ;
}
