/*
 * Abstract EventJobFactory with one static EvtaBex field, whose single storage is shared by all
 * derived types.
 */
using System.Xml.Serialization;
using Ralmeno;
using Ralmeno.Common;
using Ralmeno.Replicator;

namespace Ralmeno.Replicator
{
    public abstract class EventJobFactory
    {
        private static EvtaBex mLog;
    }
}
