/*
 * Defines the mover contract: IMover's Prepare takes an untyped parameter object, MoveOne returns
 * an HASyncStatus and Finish takes nothing; Mover implements it with a report buffer, and
 * MoverType names two kinds of mover.
 */
using System.Text;

using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    public enum MoverType : int { DatabaseMover = 0, PropertyMover = 1 }
}

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    public interface IMover
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Prepare(object parameter);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        HASyncStatus MoveOne();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Finish();
    }
}

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    public class Mover : IMover
    {
        public StringBuilder mReportLine;
    }
}
