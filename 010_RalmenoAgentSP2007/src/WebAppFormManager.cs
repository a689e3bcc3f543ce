/*
 * Holds the membership provider currently in use and a static instance field shared by the whole
 * type.
 */
using Microsoft.SharePoint;
using System.Web.Security;
using common = Ralmeno.Common;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;

namespace Ralmeno.AgentSP2007
{
    internal class WebAppFormManager
    {
        private MembershipProvider mCurrentMembershipProvider;
        private static WebAppFormManager mInstance;
    }
}
