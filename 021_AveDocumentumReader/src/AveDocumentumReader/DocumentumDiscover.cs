/*
 * Keeps the state for a discovery pass: a logger, the job config, a stream reader and its current
 * line, a DFC session and client, a login name and a reader.
 */
using Ralmeno.Common;
using System.IO;
using DFCLib;

namespace AveDocumentumReader
{
    class DocumentumDiscover
    {
        public static EvtaBex mLog = new EvtaBex();
        public DocumentumConfig mConfig;
        
        private StreamReader mReader;
        private string mReadLine;
        private IDfSession mSession;
        private IDfClientX mClientx;
        private string mLoginUserName;
        private DocumentumReader mDocumentumReader;
    }
}
