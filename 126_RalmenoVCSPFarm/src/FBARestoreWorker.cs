/*
 * Declares a class whose instances each hold an EvtaBex, a FarmFBARestoreConfig and two strings.
 */
using System.Xml.Serialization;
using Ralmeno.Common;
using Ralmeno.FileReceiver.Restore;

namespace Ralmeno.VCSPFarm
{
    public class FBARestoreWorker
    {
        private EvtaBex mLog;

        private FarmFBARestoreConfig mConfig;

        private string mErrorMsg;

        private string serverComment;
    }
}
