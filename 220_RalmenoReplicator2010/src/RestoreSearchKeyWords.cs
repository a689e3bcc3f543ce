using System.Collections.Generic;
using Ralmeno.Common;
using Ralmeno.Replicator2010.Mapping;
using Ralmeno.Replicator2010.MappingUtility.Common;

namespace Ralmeno.Replicator2010
{
    public class RestoreSearchKeyWords
    {
        private static EvtaBex mLog;
        /// <summary>
        /// CanRestore defaults to false and AllKeyWords to null.
        /// </summary>
        public List<AveKeyWords> AllKeyWords;
        public bool CanRestore;
    }
}
