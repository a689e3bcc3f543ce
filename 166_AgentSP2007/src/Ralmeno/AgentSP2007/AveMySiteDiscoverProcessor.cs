/*
 * Holds static state for My Site discovery, shared across the AppDomain: a site field and a
 * root-web flag that IsRootWeb exposes.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration.Claims;

namespace Ralmeno.AgentSP2007
{
    public class AveMySiteDiscoverProcessor
    {
        static Microsoft.SharePoint.SPSite mSite = null;
        /// <summary>
        /// Starts true and stays set until something assigns IsRootWeb.
        /// </summary>
        static bool isRootWeb = true;
        public static bool IsRootWeb
        {
            get
            {
                return isRootWeb;
            }
            set
            {
                isRootWeb = value;
            }
        }

    }
}
