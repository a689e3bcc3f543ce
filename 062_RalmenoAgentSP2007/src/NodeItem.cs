using System;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Built from one content.tree line; Type is read-only, while Name can be replaced.
    /// </summary>
    public class NodeItem
    {
        string mName;
        string mPattern;
        NodeType mType;
        int mPatternLen;
        public NodeType Type
        {
            get
            {
                return this.mType;
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }

            set
            {
                this.mName = value;
            }
        }
    }
}
