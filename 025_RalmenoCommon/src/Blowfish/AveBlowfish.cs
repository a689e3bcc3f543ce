using System;
using System.Text;
using System.Security.Cryptography;

namespace Ralmeno.Common.Blowfish
{
    ///<summary>
    /// Decodes the account fields the manager sends encoded.
    ///</summary>
    public class AveBlowfish
    {
        public string DecodeString(byte[] data)
        {
            return new AveCrypto().Decrypt(Convert.ToBase64String(data));
        }
    }
}
