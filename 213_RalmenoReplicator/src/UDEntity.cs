/*
 * Pairs an integer Tp_ID with a Guid Tp_GUID.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;

    public class UDEntity
    {
        public int Tp_ID;
        public Guid Tp_GUID;
    }
}
