using System.Runtime.CompilerServices;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// This interface define all method for worker to process backup.
    /// </summary>
    public interface IWFEBackup
    {
        /// <summary>
        /// Do some backup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void BackupWorker();
    }
}
