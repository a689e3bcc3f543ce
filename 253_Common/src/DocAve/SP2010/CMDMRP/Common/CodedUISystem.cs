namespace NorreZo.SP2010.CMDMRP.Common
{
    /// <summary>
    /// The settings of the running content or design manager command task.
    /// </summary>
    public class CodedUISystem
    {
        private static readonly CodedUISystem mCommandTaskInstance = new CodedUISystem();
        /// <summary>
        /// The settings of the running command task.
        /// </summary>
        public static CodedUISystem CommandTaskInstance
        {
            get { return mCommandTaskInstance; }
        }
        /// <summary>
        /// The log file the command classes share: the program's name with the extension .log.
        /// </summary>
        public string CommonLogFileName
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(System.AppDomain.CurrentDomain.FriendlyName) + ".log"; }
        }
    }
}
