namespace NorreZo.SP2010.CMDMRP.Common
{
    /// <summary>
    /// Where the content and design manager programs keep their files.
    /// </summary>
    public class BaseConfigurationHelper
    {
        /// <summary>
        /// The folder of the running program; a job's definitions are under its JobDef folder.
        /// </summary>
        public static string RootFolder
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
        }
    }
}
