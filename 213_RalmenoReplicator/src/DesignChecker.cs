/*
 * Holds SharePoint site, web and list handles, a DesignHasher, an EvtaBex instance, and primary
 * and two-way design flags.
 */
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Data.SqlClient;

namespace Ralmeno.Replicator
{
    public class DesignChecker
    {
        SPSite mSPSite = null;
        SPWeb mSPWeb = null;
        SPList mSPList = null;
        DesignHasher mHasher;
        EvtaBex mLog = EvtaBex.GetLogger(typeof(DesignChecker));
        bool mIsPrimary;
        bool mIs2WayDesign;
    }
}
