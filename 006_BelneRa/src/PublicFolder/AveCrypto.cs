/*
 * Holds the state for DES encryption and decryption: a public DESCryptoServiceProvider, separate
 * encryptor and decryptor transforms, a byte buffer with size and position, last-data fields and a
 * static logger. DATA_BLOCK_SIZE, 65536 bytes, is an exact multiple of the 8-byte block.
 */
using System.Security.Cryptography;
using NotesFiles;

namespace BelneRa.PublicFolder
{
    public class AveCrypto
    {
        public static Logger mLog;

        public System.Security.Cryptography.DESCryptoServiceProvider mCryptoProvider;

        private System.Security.Cryptography.ICryptoTransform mEncryptor;
        private System.Security.Cryptography.ICryptoTransform mDecryptor;
        private byte[] mBuffer;
        private int mBufferSize;

        #region ******************加解密操作变量******************

        private int mBufferPosit;

        private int bugFix;
        private byte[] mLastData;
        private int mLastLen;

        #endregion ******************加解密操作变量******************

        private const int DATA_BLOCK_SIZE = 65536;
        private const int BLOCK_SIZE = 8; // assuming 64-bit 数据块
    }
}
