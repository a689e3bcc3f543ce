/*
 * Loads SharePoint and Office server assemblies once, as static readonly fields set when the class
 * is first used, and exposes them for reflection. The core SharePoint assembly comes from the
 * already referenced SPFarm type; the rest are loaded by full display name through Assembly.Load.
 */
using System;
using System.Reflection;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    public class SharePointDLLs
    {
        /// <summary>
        /// Must stay declared before the PWA field: static initializers run in textual order, and
        /// the PWA name reads this field's version.
        /// </summary>
        public static readonly Assembly Microsoft_SharePoint_Dll = Assembly.GetAssembly(typeof(Microsoft.SharePoint.Administration.SPFarm));
        /// <summary>
        /// If any load here throws, the type initializer fails and every later access to
        /// SharePointDLLs raises TypeInitializationException.
        /// </summary>
        public static readonly Assembly Microsoft_SharePoint_Search_Dll = Assembly.Load(
            "Microsoft.SharePoint.Search, Version={VERSION}, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        public static readonly Assembly Microsoft_SharePoint_Portal_SingleSignon_Dll = Assembly.Load(
            "Microsoft.SharePoint.Portal.SingleSignon, Version={VERSION}, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        public static readonly Assembly Microsoft_Office_Server_Dll = Assembly.Load(
            "Microsoft.Office.Server, Version={VERSION}, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        public static readonly Assembly Microsoft_Office_Server_Search_Dll = Assembly.Load(
            "Microsoft.Office.Server.Search, Version={VERSION}, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        public static readonly Assembly Microsoft_Office_InfoPath_Server_Dll = Assembly.Load(
            "Microsoft.Office.InfoPath.Server, PublicKeyToken=71e9bce111e9429c, Culture=neutral, Version={VERSION}");
        public static readonly Assembly Microsoft_Office_Policy_Dll = Assembly.Load(
            "Microsoft.Office.Policy, Version={VERSION}, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        /// <summary>
        /// Project Server assemblies use a different public key token from the Office ones.
        /// </summary>
        public static readonly Assembly Microsoft_Office_Project_Server_Dll = Assembly.Load(
            "Microsoft.Office.Project.Server, Version={VERSION}, Culture=neutral, PublicKeyToken=b411e042eaea7111");
        public static readonly Assembly Microsoft_Office_Project_Server_Admnistration_Dll = Assembly.Load(
            "Microsoft.Office.Project.Server.Administration, Version={VERSION}, Culture=neutral, PublicKeyToken=b411e042eaea7111");
        public static readonly Assembly Microsoft_Office_Project_Server_PWA_Dll = Assembly.Load(String.Format(
            "PWA, Version={0}, Culture=neutral, PublicKeyToken=8bb2190bd7fed0aa", Microsoft_SharePoint_Dll.GetName().Version));
        public static readonly Assembly Microsoft_SharePointLearningKit_Dll = Assembly.Load(
            "Microsoft.SharePointLearningKit, Version=12.0.0.0, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        public static readonly Assembly Microsoft_LearningComponents_Dll = Assembly.Load(
            "Microsoft.LearningComponents, Version=12.0.0.0, Culture=neutral, PublicKeyToken=71e9bce111e9429c");
        private static int initVersion = -1, sp1Version = 12, sp2Version = 12;
    }
}
