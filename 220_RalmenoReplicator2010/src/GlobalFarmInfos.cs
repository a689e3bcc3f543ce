/*
 * Process-wide static store of all FarmInfo records alongside an Xml string.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.Replicator2010
{
    public class GlobalFarmInfos
    {
        public static List<FarmInfo> AllFarmInfos;
        public static string Xml;
    }
}
