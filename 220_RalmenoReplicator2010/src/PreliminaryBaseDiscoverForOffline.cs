/*
 * Disposable preliminary discovery for offline work, holding a DiscoverOfflineUtility and a
 * DumpLoaderMapping.
 */
using Ralmeno.Replicator;
using System;

namespace Ralmeno.Replicator2010
{
    public class PreliminaryBaseDiscoverForOffline : PreliminaryBaseDiscover, IDisposable
    {
        protected DiscoverOfflineUtility mOfflineUtility;
        protected DumpLoaderMapping mMapping;
    }
}
