/*
 * Returns num random printable ASCII characters built from cryptographic random bytes, using 8
 * when num is zero or negative.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net.Security;
using System.Resources;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace Ralmeno.Service
{
    public class RandomUtil
    {
        public static String rand(int num)
        {
            if (num <= 0)
                num = 8;
            byte[] randomBytes = new byte[num];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(randomBytes);
            }
            byte[] pwd = new byte[num];
            for (int i = 0; i < num; i++)
            {
                // Byte 200 gives 200 % 79 = 42, and 42 + 48 = 90, which is 'Z'.
                pwd[i] = (byte)(randomBytes[i] % 79 + 48); //48-126
            }
            return Encoding.ASCII.GetString(pwd);
        }
    }
}
