/*
 * Process-wide static list of SecondaryMappingProgress entries, with a static logger.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class SecondaryProgressCounter
    {
        private static EvtaBex mLog;
        private static List<SecondaryMappingProgress> mSecondaryMappingProgress;
    }
}
