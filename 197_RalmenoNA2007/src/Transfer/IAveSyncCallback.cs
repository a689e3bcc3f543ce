/*
 * Declares a callback interface with a single Fail method that receives an AveSyncEvent.
 */
using Ralmeno.Common;

namespace Ralmeno.NA2007.Transfer
{
    [AveVersion("$Revision: 103708 $")]
    public interface IAveSyncCallback
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Fail(AveSyncEvent syncEvent);
    }
}
