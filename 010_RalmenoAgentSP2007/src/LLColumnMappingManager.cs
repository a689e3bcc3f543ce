/*
 * Keeps a list of field mappings, each tying a source type id from the private LLTypeID enum to a
 * target list type name, a name-to-name dictionary and a column dictionary of FieldNode name/type
 * pairs, and one mapping held as current. The enum pins named types to fixed integers, with
 * NotSupport set apart at -1. A static mInstance holds one instance for the AppDomain.
 */
#region Using Area

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;

using Microsoft.SharePoint;

#endregion

namespace Ralmeno.AgentSP2007
{
	public class LLColumnMappingManager
	{
        public bool IsMapping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }
        }

        /// <summary>
        /// Livelink Default Item Type ID
        /// </summary>
        private enum LLTypeID
        {
            /// <summary>
            /// Casting an integer the enum lacks, such as (LLTypeID)999, still succeeds and gives
            /// an unnamed value, so Enum.IsDefined is needed to spot ids outside this set.
            /// </summary>
            NotSupport = -1,
            /// <summary>
            /// Folder is 0, the enum default, so an LLTypeID field never assigned, such as
            /// mSrcType, reads as Folder, not NotSupport.
            /// </summary>
            Folder = 0,
            Shortcut = 1,
            Category = 131,
            CompoundDocument = 136,
            URL = 140,
            TaskList = 204,
            Channel = 207,
            Discussion = 215,
            Poll = 218,
            Appearance = 480
        }

        public string ListTemplateName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
        }

        /// <summary>
        /// A List allows duplicates, so two mappings can carry the same source type.
        /// </summary>
        private List<SPFieldMapping> mMappings;

        /// <summary>
        /// Null until assigned; SPFieldMapping is a class, so if this points at an entry of
        /// mMappings, changes made through it show up there too.
        /// </summary>
        private SPFieldMapping mCurrentMapping;

        /// <summary>
        /// Private nested class: its private fields are hidden even from LLColumnMappingManager,
        /// leaving the internal MossListTypeName as the one member the outer class can reach.
        /// </summary>
        private class SPFieldMapping
        {
            private LLTypeID mSrcType;

            private string mDistTypeName;

            /// <summary>
            /// The indexer throws KeyNotFoundException for an absent key; TryGetValue returns false
            /// instead.
            /// </summary>
            private Dictionary<string, string> mNameMapping;

            /// <summary>
            /// Values are FieldNode references, so one node object can sit under several keys and
            /// edits to it show under each.
            /// </summary>
            private Dictionary<string, FieldNode> mColumnMapping;

            internal string MossListTypeName
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return default(string);
                }
            }
        }

        /// <summary>
        /// Two public string fields set with no checks, so either can be null.
        /// </summary>
        private class FieldNode
        {
            public string name;

            public string type;
        }

        private static LLColumnMappingManager mInstance;
    }
}
