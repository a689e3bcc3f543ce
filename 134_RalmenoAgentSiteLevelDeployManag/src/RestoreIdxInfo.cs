/*
 * One restore index entry: a state flag, item type, source and destination names, level, another
 * index and a destination Guid.
 */
using System;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class RestoreIdxInfo
    {
        public int Flag;  //0:Normal; 1:Deleted; 2:Downloaded
        public string ItemType;
        public string SrcName;
        public string DstName;
        public int Level;
        public int OtherIndex;
        public Guid DstGuid;
    }
}
