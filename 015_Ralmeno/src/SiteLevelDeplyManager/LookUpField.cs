/*
 * Carries one SharePoint field together with its site, web and target list, path strings, a type
 * name and a report string. It also holds a shared compiled pattern for GUID-shaped text.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Data.SqlClient;


using Ralmeno.Common;
using Ralmeno.AgentSiteLevelDeployManager;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WebPartPages;

namespace Ralmeno.SiteLevelDeplyManager
{
    internal class LookUpField
    {
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);   // Log object
        public SPField field;
        public SPSite curSite = null;
        public SPWeb curWeb = null;
        public bool isList = false;
        public string type;
        public string mPath;
        public string mFullPath;
        public SPList targetList;
        public string srcReport = String.Empty;
        /// <summary>
        /// The pattern is unanchored and case-insensitive, so it finds eight-four-four-four-twelve
        /// hex groups anywhere inside a longer string, braced or not.
        /// </summary>
        private static Regex isGuid = new Regex(@"[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }

}
