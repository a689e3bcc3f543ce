using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace ElbeTix
{
    /// <summary>
    /// Opens the SSL streams the messages to the manager go over: with the built-in certificate
    /// (a .pfx and its password) or with a user certificate (a .cer).
    /// </summary>
    public class SocketUtil
    {
        public static SslStream GetNorreZoSSL(string host, int port, string certPath, string certPassword)
        {
            return GetSSL(host, port, new X509Certificate2(certPath, certPassword));
        }

        public static SslStream GetUserSSL(string host, int port, string certPath)
        {
            return GetSSL(host, port, new X509Certificate2(certPath));
        }

        private static SslStream GetSSL(string host, int port, X509Certificate2 cert)
        {
            TcpClient tcp = new TcpClient(host, port);
            SslStream ssl = new SslStream(tcp.GetStream(), false, delegate { return true; });
            ssl.AuthenticateAsClient(host, new X509CertificateCollection(new X509Certificate[] { cert }), System.Security.Authentication.SslProtocols.Tls, false);
            return ssl;
        }
    }
}
