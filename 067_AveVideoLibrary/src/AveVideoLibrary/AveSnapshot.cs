/*
 * Declares an IHttpHandler whose static logger is shared by every request it serves.
 */
using System.Web;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Ralmeno.FSDL.Common;
using Microsoft.SharePoint.Client;



namespace AveVideoLibrary
{
    public partial class AveSnapshot : IHttpHandler
    {

        private static AveConLogger mLog;
    }
}
