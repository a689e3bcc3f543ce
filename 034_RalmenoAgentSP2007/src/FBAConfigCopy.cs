/*
 * Keeps a static logger and a static current config path, both shared across the process.
 */
using Ralmeno.Common;
using System.Windows;
using System.Windows.Forms;

namespace Ralmeno.AgentSP2007
{
    class FBAConfigCopy
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;

        /// <summary>
        /// Static, so one path is shared by every caller.
        /// </summary>
        private static string mCurrentConfigPath;
    }
}
