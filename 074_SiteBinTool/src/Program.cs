/*
 * Starts the tool as a Windows Forms app. If the process is not running as administrator, it
 * relaunches its own executable through VistaSecurity.RestartElevated and exits. Otherwise it
 * picks the Japanese or English resource manager from the current culture's LCID, stores it in the
 * static manager field for other classes, and then runs MainForm.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;
using System.Resources;

namespace SiteBinTool
{
    static class Program
    {
        /// <summary>
        /// This must be assigned before MainForm is created, because SiteBrowser copies it into its
        /// own field when constructed and would otherwise hold null.
        /// </summary>
        public static ResourceManager manager;

        [STAThread]
        static void Main()
        {
            // Get admin privileges
            if (!VistaSecurity.IsAdmin())
            {
                string fileName = Process.GetCurrentProcess().MainModule.FileName;
                
                VistaSecurity.RestartElevated(fileName);

                // The unelevated instance ends here without showing any form.
                return;
            }

            Application.SetCompatibleTextRenderingDefault(false);

            LanguageType sysLang = GetSystemLanguage();

            switch (sysLang)
            {
                case LanguageType.Japanese:
                    manager = SiteBinTool_ja.ResourceManager;
                    break;
                default:
                    manager = SiteBinTool_en.ResourceManager;
                    break;
            }

            Application.Run(new MainForm());
        }

        /// <summary>
        /// CultureInfoより言語を取得します
        /// </summary>
        /// <returns></returns>
        private static LanguageType GetSystemLanguage()
        {
            int lang = System.Globalization.CultureInfo.CurrentCulture.LCID;
            // LCID 1041 maps to Japanese, while 1033 and every other value fall back to English,
            // so a German culture also gets English strings.
            switch (lang)
            {
                case 1041:
                    return LanguageType.Japanese;
                case 1033:
                default:
                    return LanguageType.English;
            }
        }

        public enum LanguageType
        {
            English = 1033,
            Japanese = 1041,
        }
    }
}
