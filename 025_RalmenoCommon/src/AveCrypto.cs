using System;
using System.Security.Cryptography;
using System.Text;

namespace Ralmeno.Common
{
    /// <summary>
    /// The product's password cipher: DES over the UTF-8 text, written as Base64, so that a
    /// password handed to another program on its command line is never plain.
    /// </summary>
    public class AveCrypto
    {
        private static readonly byte[] KEY = { 0x52, 0x61, 0x6C, 0x6D, 0x65, 0x6E, 0x6F, 0x31 };
        private static readonly byte[] IV = { 0x41, 0x76, 0x65, 0x43, 0x72, 0x79, 0x70, 0x74 };

        public System.Security.Cryptography.DESCryptoServiceProvider mCryptoProvider = new DESCryptoServiceProvider();

        public string Encrypt(string plainText)
        {
            byte[] data = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
            using (ICryptoTransform encryptor = mCryptoProvider.CreateEncryptor(KEY, IV))
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
