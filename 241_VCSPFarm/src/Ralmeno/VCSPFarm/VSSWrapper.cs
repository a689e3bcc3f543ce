/*
 * Declares state for a VSS requestor from VSSDriverLib, which starts null, and a
 * differential-restore flag, which starts false.
 */
using VSSDriverLib;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersionAttribute("$Revision: 117317 $")]
    public class VSSWrapper
    {
        private bool needDifferentialRestore = false;
        private VSSRequestorClass mRequestor = null; 
    }
}
