/*
 * Record for one SharePoint node: type, id, name, time and list type, with one comparer that all
 * nodes share.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.AgentSP2007 {
    public class SP2007Node {

        public int mType;
        public Guid mId;
        public string mName;
        public DateTime mTime;
        public int listType = 0;

        static public System.Collections.IComparer mCompare = new ContentTreeComparer();
    }

}
