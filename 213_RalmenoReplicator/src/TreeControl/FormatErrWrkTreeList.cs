/*
 * Part of an ITreeDataFormatter that gathers JobDetailList results in a list created empty per
 * instance.
 */
namespace Ralmeno.Replicator.TreeControl
{
    using Ralmeno.Replicator;
    using System.Collections.Generic;

    public partial class FormatErrWrkTreeList : ITreeDataFormatter
    {
        private List<JobDetailList> retList = new List<JobDetailList>();
    }
}
