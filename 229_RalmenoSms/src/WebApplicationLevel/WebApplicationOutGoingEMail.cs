/*
 * Holds an AdminAction and an SPWebApplication per instance; an unset action reads as None.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Sms.WebApplicationLevel
{
    class WebApplicationOutGoingEMail
    {
        private AdminAction mAction;
        private SPWebApplication mWebApplication;
    }
}
