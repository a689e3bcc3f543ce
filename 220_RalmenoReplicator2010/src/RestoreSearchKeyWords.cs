/*
 * Holds a list of AveKeyWords, a CanRestore flag, and a static logger.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class RestoreSearchKeyWords
    {
        private static EvtaBex mLog;
        public List<AveKeyWords> AllKeyWords;
        public bool CanRestore;
    }
}
