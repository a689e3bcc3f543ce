using System;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace RalmeNo.FileShare.AzureClient
{
    /// <summary>
    /// Signs requests with the account's shared key: an HMAC-SHA256 of the canonicalized request,
    /// sent as "SharedKey account:signature".
    /// </summary>
    public class SharedKeyCredentials
    {
        private readonly string mAccountName;
        private readonly byte[] mKey;

        public SharedKeyCredentials(string accountName, byte[] key)
        {
            mAccountName = accountName;
            mKey = key;
        }

        public void SignRequest(HttpWebRequest request, ResourceUriComponents uriComponents)
        {
            if (request.Headers["x-ms-date"] == null)
            {
                request.Headers.Add("x-ms-date", DateTime.UtcNow.ToString("R", CultureInfo.InvariantCulture));
            }
            string message = MessageCanonicalizer.CanonicalizeHttpRequest(request, uriComponents);
            using (HMACSHA256 hmac = new HMACSHA256(mKey ?? new byte[0]))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message)));
                request.Headers.Add("Authorization", "SharedKey " + mAccountName + ":" + signature);
            }
        }
    }
}
