/*
 * Holds a Hashtable of column names, a dictionary from a key to an array of names, two path
 * strings and a folder content type name, which callers supply through four write-only properties.
 * A public nested class fixes content type and field names as constants, and a private flags enum
 * lets field options combine bitwise. A static mInstance holds one instance for the AppDomain.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using System.Xml.XPath;

namespace Ralmeno.AgentSP2007
{
    public class LLFieldRestorer
    {
        private static EvtaBex mLog;

        #region Public Const



        /// <summary>
        /// Public nested class, so outside code names these as
        /// LLFieldRestorer.LLFieldConstances.TaskContentType; const strings are compiled into
        /// callers, so changing one needs those callers rebuilt.
        /// </summary>
        public class LLFieldConstances
        {

            public const string MossContentTypeField = "ContentTypeId";

            /// <summary>
            /// Contains a space and mixed case; an == or Equals test without a comparer matches
            /// only this exact text.
            /// </summary>
            public const string FolderContentType = "LiveLink Folder";

            public const string FolderBaseContentType = "Folder";

            public const string MilestoneContentType = "Milestone";

            public const string TaskContentType = "Task";

        }

        #endregion Public Const


        /// <summary>
        /// A Hashtable gives null for an absent key instead of throwing, so a missing column name
        /// shows up later as a null.
        /// </summary>
        private Hashtable mColumnNameMapping;


        private string mRalmenoHome;

        private string mMappingStorePath;

        /// <summary>
        /// Each value is an array, so entries can hold different numbers of names; the indexer
        /// throws KeyNotFoundException for an absent key.
        /// </summary>
        private Dictionary<string, string[]> mColumnLanguageMapping;

        private string mFolderContentTypeName;

        /// <summary>
        /// Write-only: with no getter, reading InstallPath is a compile error, so callers can set
        /// it but not read it back; the same holds for the three properties below.
        /// </summary>
        public string InstallPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string MappingStorePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Dictionary<string, string[]> ColumnLanguageMapping
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string FolderContentType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Members are powers of two so they combine: ReadOnly | Hidden is 3, and (option &amp;
        /// FieldOption.Hidden) != 0 tests one bit. Default is 0, so
        /// option.HasFlag(FieldOption.Default) is true for every value.
        /// </summary>
        [Flags]
        private enum FieldOption
        {
            Default = 0,

            ReadOnly = 1,

            Hidden = 2,

            /// <summary>
            /// ReadOnly | Hidden | OnlyDefault gives 7, the largest combination.
            /// </summary>
            OnlyDefault = 4
        }

        /// <summary>
        /// Static, so one instance is shared by all callers in the AppDomain.
        /// </summary>
        private static LLFieldRestorer mInstance;
    }
}
