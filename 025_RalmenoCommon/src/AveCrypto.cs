using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Ralmeno.Common
{
    ///<summary>
    /// Encrypts the passwords the agent keeps and receives: DES over the UTF-8 text, as base64.
    ///</summary>
    public class AveCrypto
    {
        private static readonly byte[] mKey = Encoding.ASCII.GetBytes("AveCrypt");
        private static readonly byte[] mIV = Encoding.ASCII.GetBytes("Ralmeno1");

        public AveCrypto()
        {
        }

        /// <summary>
        /// The web restore's form (its field is marked "for BUG 6150"). No caller reads the flag; 006's
        /// stream cipher keeps a bugFix beside the last block it holds back, and a text here is
        /// transformed whole, final block included, so the flag changes nothing.
        /// </summary>
        public AveCrypto(bool bugFix)
        {
        }

        public string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] data = Encoding.UTF8.GetBytes(text);
            byte[] result = des.CreateEncryptor(mKey, mIV).TransformFinalBlock(data, 0, data.Length);
            return Convert.ToBase64String(result);
        }

        public string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] data = Convert.FromBase64String(text);
            byte[] result = des.CreateDecryptor(mKey, mIV).TransformFinalBlock(data, 0, data.Length);
            return Encoding.UTF8.GetString(result);
        }
    }
}
