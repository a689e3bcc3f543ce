/*
 * Holds SharePoint site, web and list handles, flags recording whether the site and web need
 * disposing, and a DesignHasher.
 */
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.Replicator
{
    public class DesignUpdater
    {
        SPSite mSPSite = null;
        SPWeb mSPWeb = null;
        SPList mSPList = null;
        EvtaBex mLog = EvtaBex.GetLogger(typeof(DesignUpdater));
        DesignHasher mHasher;
        bool mNeedDisposeSite;
        bool mNeedDisposeWeb;
    }
}
