/*
 * Keeps an SPWebApplication and an AdminAction per instance, next to one static EvtaBex field
 * shared across every instance.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;
using System.Web.Security;
using Microsoft.SharePoint.WebPartPages;
using Ralmeno.Common;
using Ralmeno.Sms.WebApplicationLevel;

namespace Ralmeno.Sms
{
    class WebAppCrossFireWallAccessZone
    {
        static EvtaBex mLog;
        AdminAction mAction;
        SPWebApplication mWebApp;
    }
}
