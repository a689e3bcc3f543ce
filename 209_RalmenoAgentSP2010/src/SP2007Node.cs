/*
 * Two plain data records: a criterion, made of a category, a pattern, a negation flag and an
 * operator code, and a node with type, id, name, time and list type.
 */
#define MOSS_COMP

namespace Ralmeno.AgentSP2010 {
    using System;
    #region SP2007Discover
    public class Criterion
    {
        public string category;
        public bool negation;
        public string pattern;
        public int opera;
    }

    public class SP2007Node
    {
        public int mType;
        public Guid mId;
        public string mName;
        public DateTime mTime;
        public int listType;
        /// <summary>
        /// A comparer shared by all nodes, since the field is static.
        /// </summary>
        public static System.Collections.IComparer mCompare;

    }
    #endregion
}
