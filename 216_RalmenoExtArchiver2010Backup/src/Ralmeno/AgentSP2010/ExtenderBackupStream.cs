/*
 * Backup stream state: a file sender, a running transfer count exposed read-only and open to
 * subclasses, a metadata header buffer and a 16 header size constant, plus DataCache and
 * DataBuffer as get-only properties that only a constructor can set.
 */
using System.Security.Cryptography;
using System.Collections.Generic;

using Ralmeno.Common;
using Ralmeno.Message;
using Ralmeno.FileTransfer;
using Ralmeno.Wrapper.Common;

namespace Ralmeno.AgentSP2010
{
    partial class ExtenderBackupStream : IAveBackupStream
    {
        private const int HEADER_SIZE = 16;

        private IFileSender mSender;
        protected long mStreamTransfered;
        private byte[] mMedataHeader;

        #region IAveBackupStream

        public Dictionary<string, object> DataCache { get; }

        public byte[] DataBuffer { get; }

        public long StreamTransfered
        {
            get { return mStreamTransfered; }
        }

        #endregion
    }
}
