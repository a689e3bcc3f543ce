/*
 * Holds the state of a backup stream that implements IAveBackupStream. That state is a data cache,
 * a data buffer, an 80-byte metadata header and a running count of transferred bytes.
 */
using System.Collections.Generic;
using Ralmeno.Wrapper.Common;
using Ralmeno.FileTransfer;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2010
{
    class ExtenderBackupStream : IAveBackupStream
    {
        public Dictionary<string, object> DataCache { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private IFileSender mSender;
        /// <summary>
        /// Protected, so derived classes can change the count directly, while StreamTransfered only
        /// reads it.
        /// </summary>
        protected long mStreamTransfered = 0;
        private const int HEADER_SIZE = 16;

        public byte[] DataBuffer { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        byte[] mMedataHeader = new byte[80];
        public long StreamTransfered { [MethodImpl(MethodImplOptions.NoInlining)] get { return mStreamTransfered; } }
    }
}
