/*
 * Takes part in ICheckExist and keeps the SharePoint web application it works against.
 */
using Ralmeno.Common;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Web.Security;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration; 

namespace Ralmeno.AgentSP2007
{
    public partial class FBAChecker : ICheckExist
    {
        /// <summary>
        /// No access modifier, so it is private to the class.
        /// </summary>
        SPWebApplication mWebApp;
    }
}
