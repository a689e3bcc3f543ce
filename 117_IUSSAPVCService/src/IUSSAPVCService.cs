using System;
using System.Globalization;
using System.Resources;
using Ralmeno.Common;

namespace IUSSAPVCService
{
    /// <summary>
    /// The agent service's install tool: runs the AllFunction steps that its argument names
    /// (install, uninstall, start or stop), logging through myLog with the strings of AveLanguage.Log.
    /// </summary>
    public class IUSSAPVCService
    {
        public static EvtaBex myLog = EvtaBex.GetLogger(typeof(IUSSAPVCService));
        public static ResourceManager log = AveLanguage.Log.ResourceManager;
        /// <summary>
        /// A null culture makes ResourceManager.GetString use the current UI culture.
        /// </summary>
        public static CultureInfo culture = null;

        public static void Main(string[] args)
        {
            switch (args.Length > 0 ? args[0].ToLowerInvariant() : "")
            {
                case "install":
                    AllFunction.install();
                    AllFunction.start();
                    break;
                case "uninstall":
                    AllFunction.stop();
                    AllFunction.ReadVSID();
                    AllFunction.RemoveArchimg();
                    AllFunction.DeleteFiles();
                    AllFunction.uninstall(myLog);
                    break;
                case "start":
                    AllFunction.start();
                    break;
                case "stop":
                    AllFunction.stop();
                    break;
                default:
                    Console.WriteLine("Usage: IUSSAPVCService install|uninstall|start|stop");
                    break;
            }
        }
    }
}
