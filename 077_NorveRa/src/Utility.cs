using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.SharePoint;

namespace NorveRa
{
    public class Utility
    {
        /// <summary>
        /// Name of the central administration list whose first item holds the design account.
        /// </summary>
        public const string DesignAccountListName = "Design Account";

        public static SPListItemCollection GetDesignAccountList(SPWeb web)
        {
            return web.Lists[DesignAccountListName].Items;
        }

        /// <summary>
        /// Triple DES under the MD5 hash of the key, as Base64 text.
        /// </summary>
        public static string EncryptText(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (ICryptoTransform t = CreateCipher(key).CreateEncryptor())
            {
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptText(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (ICryptoTransform t = CreateCipher(key).CreateDecryptor())
            {
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static TripleDES CreateCipher(string key)
        {
            TripleDES des = TripleDES.Create();
            using (MD5 md5 = MD5.Create())
            {
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
    }
}
