/*
 * Keeps a static logger and a static SSPInfo list that are shared across instances.
 */
using System.Collections.Generic;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;

    public class SSP
    {
        private static EvtaBex logger;
        private static List<SSPInfo> SSPInfos;
    }
}
