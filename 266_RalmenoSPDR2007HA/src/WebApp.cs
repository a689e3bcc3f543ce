/*
 * Holds two static lists, one of WebAppInfo and one of AdminWebappInfo. Because they are static,
 * every caller shares them.
 */
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Runtime.CompilerServices;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 106697 $")]
    public class WebApp
    {
        #region Variable Name

        /// <summary>
        /// Both lists are null rather than empty until assigned, so readers must check for null.
        /// </summary>
        private static List<WebAppInfo> webApplications = null;
        private static List<AdminWebappInfo> adminWebApplications = null;

        #endregion Variable Name

        #region Function

        #endregion Function
   }
}
