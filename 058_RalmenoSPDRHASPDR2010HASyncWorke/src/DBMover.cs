/*
 * Holds the state of a database mover as fields only. It derives from Mover and repeats the fields
 * that DBMoverParameter carries: the flags, the pause/resume directories, the login message and
 * the name map. Next to them it keeps timeout, session, size and error values, and it owns a
 * pausing transmitter with a thread.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using Ralmeno.Common;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Collections;

using Ralmeno.SPDRHA.SPDR2010HAMessage;
using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.SPDRHA.SPDRHAFailover;

namespace Ralmeno.SPDRHA.SPDR2010HASyncWorker
{
    [AveVersion("$Revision: 127762 $")]
    public class DBMover : Mover
    {
        private EvtaBex mLog;

        public int mTimeOut;

        public string mWaitFilePath;

        public string mError;

        public SyncMethod mMethod;

        public SortedList<string, string> mNameCast;

        public RemoteMessageReceiver mRemoteMessageReceiver;

        public string mIdentifer;

        public string mSessionId;

        public bool mLoad;

        public long mDbSize;

        public bool mOnlyDump;

        public string mPauseResumeFlagDirectory;

        public string mPauseResumeInfoDirectory;

        /// <summary>
        /// The transmitter and its thread are private, so only this class's own members can reach
        /// them.
        /// </summary>
        private HAPausingTransmitter mPausingTransmitter;

        private Thread mPausingTransmitingThread;

        public string mLoginMessage;

        public XmlDocument mPRDumpXml;

        private string mBegin;

        private string mEnd;
    }
}
