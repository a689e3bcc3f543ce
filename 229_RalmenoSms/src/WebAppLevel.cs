/*
 * Holds a single static EvtaBex field, shared by all uses of the class.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;
using System.Web.Security;
using Microsoft.SharePoint.WebPartPages;
using Ralmeno.Common;

namespace Ralmeno.Sms
{
    class WebAppLevel
    {
        static EvtaBex mLog;
    }
}
