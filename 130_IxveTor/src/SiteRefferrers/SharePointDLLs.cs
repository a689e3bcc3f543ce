/*
 * Exposes six static read-only Assembly references for the SharePoint and Office Server libraries.
 */
using System.Reflection;
using Microsoft.SharePoint;

namespace IxveTor.SiteRefferrers
{
    public class SharePointDLLs
    {
        /// <summary>
        /// Being static readonly, these fields can be assigned only in a static initializer or
        /// static constructor of this class, and stay fixed after that.
        /// </summary>
        public static readonly Assembly Microsoft_SharePoint_Dll;
        public static readonly Assembly Microsoft_SharePoint_Search_Dll;
        public static readonly Assembly Microsoft_SharePoint_Portal_Dll;
        public static readonly Assembly Microsoft_SharePoint_Portal_SingleSignon_Dll;
        public static readonly Assembly Microsoft_Office_Server_Dll;
        public static readonly Assembly Microsoft_Office_Server_Search_Dll;
    }
}
