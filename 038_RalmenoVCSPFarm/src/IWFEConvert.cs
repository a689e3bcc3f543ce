/*
 * Declares ConvertWorker, implemented by CustomFeatureWorker, FileSystemWorker, GACWorker and
 * IISWorker.
 */
using System.Runtime.CompilerServices;

namespace Ralmeno.VCSPFarm
{
    public interface IWFEConvert
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ConvertWorker();
    }
}
