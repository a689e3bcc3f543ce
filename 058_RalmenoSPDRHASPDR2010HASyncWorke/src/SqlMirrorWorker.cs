/*
 * Holds the settings for one SQL mirroring pairing as paired Pdt and Std fields (machine names,
 * certificate, login, instance), plus the database name, mirroring mode, sender endpoint, a remote
 * receiver and report output.
 */
using System.Text;

using Ralmeno.Common;
using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    internal class SqlMirrorWorker
    {
        private EvtaBex mLog;

        private string mSenderAddress;

        private int mSenderPort;

        private RemoteMessageReceiver mRemoteMessageReceiver;

        private string mPdtMachineFullName;

        private string mStdMachineFullName;

        private string mPdtMachineName;

        private string mStdMachineName;

        private string mPdtCertificateName;

        private string mStdCertificateName;

        private string mPdtUserLogin;

        private string mStdUserLogin;

        private string mPdtInstance;

        private string mStdInstance;

        /// <summary>
        /// Only the mode, report buffer and identifier/session fields are public; the rest can be
        /// set only from inside the class.
        /// </summary>
        public SQLMirroringMode mMirrorMode;

        private string mDBName;

        private string mBegin;

        private string mEnd;

        public StringBuilder mReportLine;

        public string mIdentifer;

        public string mSessionId;
    }
}
