using Ralmeno.Replicator;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Progress for one sub-step, kept as two item counters that both start at 0.
    /// </summary>
    public class ReplicatorSubProgress : IReplicatorProgress
    {
        private int m_Total;//the estimate total of the item  
        private int m_CurrentProgress;//the current item has processed
    }
}
