/*
 * Internal state for Blowfish decryption into a MemoryStream. It holds an eight-byte read buffer
 * and a source buffer and exposes Position and Length.
 */
using System.Security.Cryptography;
using System.IO;
using Ralmeno.Common.Blowfish;

namespace Ralmeno.DataTransfer
{
    class DecryptStream
    {
        MemoryStream mOutStream;
        AveBlowfish mBlowfish;

        byte[] mBuffer;  //  8 bytes , for read
        byte[] mSrcBuffer;

        public long Position
        {
            get;
        }

        public long Length
        {
            get;
        }
    }
}
