/*
 * Holds one static Assembly handle for each of a set of SharePoint and Office server libraries,
 * from which types can be looked up through System.Reflection, plus two private packed version
 * numbers.
 */
using System.Reflection;

namespace Ralmeno.VCSPFarm
{
    public class SharePointDLLs
    {
        /// <summary>
        /// Every Assembly field here is static readonly, so it can be assigned only by a static
        /// initializer or the static constructor of this class, and it is fixed for the rest of the
        /// process after type initialization.
        /// </summary>
        public static readonly Assembly Microsoft_SharePoint_Dll;
        public static readonly Assembly Microsoft_SharePoint_Search_Dll;
        public static readonly Assembly Microsoft_SharePoint_Portal_SingleSignon_Dll;
        public static readonly Assembly Microsoft_Office_Server_Dll;
        public static readonly Assembly Microsoft_Office_Server_Search_Dll;
        public static readonly Assembly Microsoft_Office_InfoPath_Server_Dll;
        public static readonly Assembly Microsoft_Office_Policy_Dll;
        public static readonly Assembly Microsoft_Office_Project_Server_Dll;
        public static readonly Assembly Microsoft_Office_Project_Server_Admnistration_Dll;
        public static readonly Assembly Microsoft_Office_Project_Server_PWA_Dll;
        public static readonly Assembly Microsoft_SharePointLearningKit_Dll;
        public static readonly Assembly Microsoft_LearningComponents_Dll;
        public static readonly Assembly Microsoft_Office_Word_Server_Dll;
        public static readonly Assembly Microsoft_SharePoint_Taxonomy_Dll;
        public static readonly Assembly Microsoft_Office_Excel_Server_MossHost_Dll;
        public static readonly Assembly Microsoft_Office_Server_UserProfiles_Dll;
        public static readonly Assembly Microsoft_Office_SecureStoreService_Dll;
        public static readonly Assembly Microsoft_PerformancePoint_Scorecards_BIMonitoringService_Dll;
        public static readonly Assembly Microsoft_PerformancePoint_Scorecards_ServerCommon_Dll;
        public static readonly Assembly Microsoft_Office_Server_WebAnalytics_Dll;
        public static readonly Assembly Microsoft_Office_Access_Server_Dll;
        public static readonly Assembly Microsoft_Office_Visio_Server_Dll;
        public static readonly Assembly Microsoft_SharePoint_Portal_Dll;

        /// <summary>
        /// Shift binds tighter than OR in C#, so this is (3 &lt;&lt; 24) | (0 &lt;&lt; 16) | 0,
        /// which puts the first component in the top byte: 3 &lt;&lt; 24 = 0x03000000 = 50331648.
        /// </summary>
        private static int initVersion = (3 << 24 | 0 << 16 | 0);
        /// <summary>
        /// Uses the same layout as initVersion: first component shifted left 24, second shifted
        /// left 16, third ORed into the low bits.
        /// </summary>
        private static int sp1Version = (3 << 24 | 10523<<16 | 3705);
       
    }
}
