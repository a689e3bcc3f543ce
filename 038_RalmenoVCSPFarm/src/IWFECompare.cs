using System.Runtime.CompilerServices;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// This interface define all method for worker to process difference data.
    /// </summary>
    public interface IWFECompare
    {
        /// <summary>
        /// Do some difference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CompareWorker();
    }
}
