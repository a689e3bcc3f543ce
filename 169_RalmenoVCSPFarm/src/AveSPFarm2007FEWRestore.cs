/*
 * Declares a public class with a revision attribute. Its log, config and keep-alive stop flag are
 * static, so every use of the class shares them.
 */
using System.IO.Compression;
using System.Xml.XPath;
using Ralmeno.Common;
using Ralmeno.VCSPAgent;
using NorreZo.Resources;
using NorreZo.Resources.Extractor;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 123877 $")]
    public class AveSPFarm2007FEWRestore
    {
        #region Members

        static EvtaBex mLog;
        static FEWRestoreConfig mConfig;
        static bool KillKeepAliveThred = false;

        #endregion Members
    }
}
