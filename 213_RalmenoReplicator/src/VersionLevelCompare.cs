/*
 * Declares VersionLevelCompare with a static EvtaBex instance for its type.
 */
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.Replicator
{
    public class VersionLevelCompare
    {
        private static EvtaBex mLog = EvtaBex.GetLogger(typeof(VersionLevelCompare));
    }
}
