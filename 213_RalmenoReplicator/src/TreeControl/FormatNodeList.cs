/*
 * Part of an ITreeDataFormatter that collects AveTreeNode results in a list starting empty.
 */
using Ralmeno.AgentSP2007;
namespace Ralmeno.Replicator.TreeControl
{
    using System.Collections.Generic;

    public partial class FormatNodeList : ITreeDataFormatter
    {
        private List<AveTreeNode> retList = new List<AveTreeNode>();
    }
}
