/*
 * Keeps the current membership provider and a static instance slot, which is null at start.
 */
using System.Web.Security;
using System.Web;

namespace Ralmeno.AgentSP2007
{
    class WebAppFormManager
    {
        private MembershipProvider mCurrentMembershipProvider;
        private static WebAppFormManager mInstance = null;
    }
}
