/*
 * Keeps static lists of web application and admin web application entries that are shared across
 * all instances of the class.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    [AveVersion("$Revision: 103700 $")]
    public class WebApp
    {
        private static List<WebAppInfo> webApplications;//Saving the webapplication information user selected.
        private static List<AdminWebappInfo> adminWebApplications;
    }
}
