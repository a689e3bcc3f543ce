/*
 * Keeps all its state in static fields, so one EvtaBex, one config and one flag are shared
 * class-wide.
 */
using System.Xml.Serialization; 

using Ralmeno.Common;

using Ralmeno.VCSPFarm;

namespace Ralmeno.VCSPFarm 
{
    public class FarmFBAConfigRestore
    {
        public static EvtaBex mLog;

        private static FarmFBARestoreConfig mConfig;

        private static bool KillKeepAliveThred;
    }
}
