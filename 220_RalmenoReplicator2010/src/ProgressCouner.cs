/*
 * Static progress store that maps each MappingProgress to a Guid-keyed dictionary of
 * WebJobProgress, with a shared logger.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;

using Ralmeno.Common;


namespace Ralmeno.Replicator2010
{
    public class ProgressCouner//Primary
    {
        private static EvtaBex mLog;
        private static Dictionary<MappingProgress, Dictionary<Guid, WebJobProgress>> mMappingProgress;
    }
}
