/*
 * Serializable struct of site and web ids with three ulong event-type fields; as a value type, a
 * copy read from a dictionary must be stored back for changes to remain.
 */
using System;

using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    [Serializable]
    [AveVersionAttribute("$Revision: 103701 $")]
    public struct WebHandlerNode
    {
        public ulong SPEventTypes;

        public Guid SiteId;

        public Guid WebId;

        public ulong DiffAddEventTypes;

        public ulong DiffDelEventTypes;
    }
}
