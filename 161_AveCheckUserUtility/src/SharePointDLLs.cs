/*
 * Static holder for Assembly references to SharePoint and Office Server libraries. It has one
 * public read-only field per DLL, named after the file with dots turned into underscores.
 */
using System.Reflection;
using Ralmeno.Common;

namespace AveCheckUserUtility
{
    /// <summary>
    /// This is a list of the system assemblies.
    /// </summary>
    [AveVersion("$Revision: 103707 $")]
    public class SharePointDLLs
    {
        #region Assembly

#pragma warning disable 0169

        #region public static readonly Assembly Microsoft_SharePoint_Dll
        /// <summary>
        /// As static readonly fields, these can be assigned only in this class's static
        /// initializers or static constructor; all other code can only read them.
        /// </summary>
        public static readonly Assembly Microsoft_SharePoint_Dll;
        #endregion

        #region Microsoft.SharePoint.Search.dll
        public static readonly Assembly Microsoft_SharePoint_Search_Dll;

        #endregion

        #region Microsoft.SharePoint.Portal.dll
        public static readonly Assembly Microsoft_SharePoint_Portal_Dll;
        #endregion

        #region Microsoft.SharePoint.Portal.SingleSignon.dll
        public static readonly Assembly Microsoft_SharePoint_Portal_SingleSignon_Dll;
        #endregion

        #region Microsoft.Office.Server.dll
        public static readonly Assembly Microsoft_Office_Server_Dll;
        #endregion

        #region Microsoft.Office.Server.Search.dll
        public static readonly Assembly Microsoft_Office_Server_Search_Dll;
        #endregion

#pragma warning restore 0169

        #endregion
    }
}
