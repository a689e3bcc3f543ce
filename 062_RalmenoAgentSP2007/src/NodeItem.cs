using System;
using Ralmeno.Common;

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

        /// <summary>
        /// Reads one line of the job's content.tree: the tabs before the name give its type (none for
        /// the farm, one for a web application, two for a site: the lines the builder counts); the
        /// name is also its pattern.
        /// </summary>
        public void PerseLine(string line)
        {
            int level = 0;
            while (level < line.Length && line[level] == '\t')
                level++;
            if (level == line.Length || level > (int)NodeType.Site)
                throw new AveException("Unknown format:{0}", line);
            this.mType = (NodeType)level;
            this.mName = line.Substring(level);
            this.mPattern = this.mName;
            this.mPatternLen = this.mPattern.Length;
        }
    }
}
