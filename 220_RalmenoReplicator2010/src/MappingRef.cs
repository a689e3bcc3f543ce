/*
 * Serializable reference to a mapping by Id, with an Order and a Type.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public class MappingRef
    {
        public string Id;
        public int Order;
        public string Type;
    }
}
