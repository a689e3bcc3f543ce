/*
 * Web application record: GUID, name and discovery check state.
 */
namespace Ralmeno.Replicator
{
    using Ralmeno.Common;
    using System;

    public class WebAppEntity
    {
        public Guid GUID;
        public DiscoverFlagType CheckState;
        public string Name;
    }
}
