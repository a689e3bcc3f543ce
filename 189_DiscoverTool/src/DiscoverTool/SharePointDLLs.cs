/*
 * Exposes static readonly Assembly references for a set of SharePoint and Office server libraries,
 * plus two private integer version fields. A static readonly field can be assigned only in its
 * initializer or in the static constructor. So each reference is fixed once the type is
 * initialised, and any field never assigned stays null.
 */
namespace DiscoverTool
{
    public class SharePointDLLs
    {
        /// <summary>
        /// Callers should check for null before using any of these references.
        /// </summary>
        public static readonly System.Reflection.Assembly Microsoft_SharePoint_Dll;
        public static readonly System.Reflection.Assembly Microsoft_SharePoint_Search_Dll;
        public static readonly System.Reflection.Assembly Microsoft_SharePoint_Portal_SingleSignon_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_Server_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_Server_Search_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_InfoPath_Server_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_Policy_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_Project_Server_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_Project_Server_Admnistration_Dll;
        public static readonly System.Reflection.Assembly Microsoft_Office_Project_Server_PWA_Dll;
        public static readonly System.Reflection.Assembly Microsoft_SharePointLearningKit_Dll;
        public static readonly System.Reflection.Assembly Microsoft_LearningComponents_Dll;
        private static int initVersion;
        private static int sp1Version;
    }
}
