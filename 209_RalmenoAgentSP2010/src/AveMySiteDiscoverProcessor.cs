/*
 * Keeps a root-web flag in a static field, so every caller in the process shares one value through
 * the static property.
 */
#define MOSS_COMP

using System.Web;

using Ralmeno.Discovery;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2010
{
    public class AveMySiteDiscoverProcessor
    {
        static Microsoft.SharePoint.SPSite mSite;
        static bool isRootWeb;
        public static bool IsRootWeb
        {
            // No checks on get or set: the value read is whatever was last written by any caller.
            get { return isRootWeb; }
            set { isRootWeb = value; }
        }
    }
}
