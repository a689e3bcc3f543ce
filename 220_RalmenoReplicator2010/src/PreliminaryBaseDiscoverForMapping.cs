/*
 * Disposable preliminary discovery for mappings, holding a DiscoverMappingUtility, the Mapping and
 * a primary-side flag.
 */
using Ralmeno.Replicator;
using System;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator2010
{
    public class PreliminaryBaseDiscoverForMapping : PreliminaryBaseDiscover, IDisposable
    {
        protected DiscoverMappingUtility mMappingUtility;
        protected Mapping.Mapping mMapping;

        protected bool mIsPrimary;
    }
}
