/*
 * An ICheckExist checker bound to one SharePoint web application through mWebApp.
 */
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using System.Runtime.CompilerServices;
using System.Web.Security;

namespace Ralmeno.Sms
{
    public partial class FBAChecker : ICheckExist
    {
        private SPWebApplication mWebApp;
    }
}
