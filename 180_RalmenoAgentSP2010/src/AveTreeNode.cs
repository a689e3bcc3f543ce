/*
 * Describes one node of a SharePoint tree: its level, type, URL, Guid, full path, and for items a
 * row id and version. The three constructors fill more fields in turn. Fields a constructor does
 * not set keep their initializers: string.Empty, Guid.Empty, or 0 for the ints. Equality looks
 * only at the Guid and the level, so the Guid has to be set for nodes to be told apart.
 */
using System;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2010
{
    #region AveTreeNode
    class AveTreeNode : IEquatable<AveTreeNode>
    {
        #region member
        public int mLevel;
        public int mRowId; 
        public int mVersion;
        public string mType = string.Empty;
        public string mURL = string.Empty;
        public Guid mGuid = Guid.Empty;
        public string mFullPath = string.Empty;
        #endregion
        #region constructor
        /// <summary>
        /// Leaves mGuid as Guid.Empty and the row id and version as 0. Two nodes built this way at
        /// the same level are therefore equal under Equals, whatever their URLs or paths.
        /// </summary>
        public AveTreeNode(int level, string type, string url, string path)
        {
            this.mLevel = level;
            this.mType = type;
            this.mURL = url;
            this.mFullPath = path;
        }

        public AveTreeNode(int level, string type, string url, Guid id, string path)
        {
            this.mLevel = level;
            this.mType = type;
            this.mURL = url;
            this.mGuid = id;
            this.mFullPath = path;
        }

        /// <summary>
        /// The only constructor that sets mRowId and mVersion.
        /// </summary>
        public AveTreeNode(int level, string type, string url, Guid id, int rowid, int version, string path)
        {
            this.mLevel = level;
            this.mType = type;
            this.mURL = url;
            this.mGuid = id;
            this.mFullPath = path;
            this.mRowId = rowid;
            this.mVersion = version;	
        }
        #endregion

        #region operator
        /// <summary>
        /// Type, URL, path, row id and version are ignored. For example, two nodes with the same
        /// Guid at level 2 are equal even if their URLs differ, while the same Guid at levels 2 and
        /// 3 is not. A null argument throws.
        /// </summary>
        public bool Equals(AveTreeNode node)
        {
            if(this.mGuid.Equals(node.mGuid)&&this.mLevel==node.mLevel)
             return true;           
         return false;
        }
        #endregion
    }
    #endregion
}
