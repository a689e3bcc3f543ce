/*
 * Holds the state of a discovery pass: config, source tree text, an LLSession, a StreamReader with
 * its last read line and a flag to skip the next read, a data getter, and folder and workspace id
 * lists.
 */
using Ralmeno.Common;
using com.opentext.api;
using System.Collections;
using System.IO;
using System.Data.SqlClient;

namespace DocAveLiveLinkReader
{
    class LivelinkDiscover
    {
        #region Properties
        public static EvtaBex mLog;
        private ReaderConfig mConfig;
        private string mSrcTree;
        LLSession mLLSession;

        private StreamReader mReader;
        private string mReadLine;
        private LiveLinkDataGetter mLiveLinkDataGetter;

        private ArrayList mArrayFolder;

        private string isMyWorkspace;
        private string mWSDomainName;
        private string mWSUserName;
        private bool mNotNeedReadLine;
        private ArrayList mWorkSpaceId;
        #endregion
    }
}
