/*
 * Resolves SharePoint assemblies once in static field initializers, registers them with Invoker,
 * and tests for a MOSS install by whether the Office Server assembly field is set.
 */
using Ralmeno.Common;
using System.Reflection;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.Sms
{
    [AveVersion("$Revision: 103703 $")]
    public class SharePointDLLs
    {
        #region SharePoint2010 assemblies

        public static readonly Assembly Microsoft_SharePoint_Dll = typeof(SPSite).Assembly;
        public static readonly Assembly Microsoft_SharePoint_Portal_Dll;
        /// <summary>
        /// LoadFrom resolves the path under the SharePoint setup folder; if the file is missing it
        /// throws, and since this runs in the type's initializer the first use of the class fails
        /// with TypeInitializationException.
        /// </summary>
        public static readonly Assembly Microsoft_SharePoint_Search_Dll = Assembly.LoadFrom(SPUtility.GetGenericSetupPath(@"ISAPI\Microsoft.SharePoint.Search.dll"));
        public static readonly Assembly Microsoft_Office_Server_Dll;

        public static readonly Assembly Microsoft_Office_Server_Search_Dll = Assembly.LoadFrom(SPUtility.GetGenericSetupPath(@"ISAPI\Microsoft.Office.Server.Search.dll"));
        #endregion

        public static void RegisterWithInvoker()
        {
            Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Dll);
            Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Search_Dll);
            Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Portal_Dll);
            Invoker.AddTypeSearchAssembly(Microsoft_Office_Server_Dll);
            Invoker.AddTypeSearchAssembly(Microsoft_Office_Server_Search_Dll);
        }

        public static bool IsMOSSInstallation()
        {
            return (Microsoft_Office_Server_Dll != null);
        }
    }
}
