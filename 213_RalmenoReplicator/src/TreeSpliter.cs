/*
 * Holds original, content and design JobDetailList trees and a static EvtaBex instance keyed to
 * its type.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System.Collections.Generic;

    public class TreeSpliter
    {
        private List<JobDetailList> mContentTree;
        private List<JobDetailList> mDesignTree;
        private List<JobDetailList> mOriginalTree;
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(TreeSpliter));
    }
}
