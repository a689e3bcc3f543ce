using System.Xml.Serialization;
using Ralmeno.Common;
using Ralmeno.Replicator2010.Mapping;
using Ralmeno.Replicator2010.MappingUtility.Common;

namespace Ralmeno.Replicator2010
{
    public class KeyWordsMethod
    {
        /// <summary>
        /// The logger is static and shared by all instances.
        /// </summary>
        private static EvtaBex mLog;
    }
}
