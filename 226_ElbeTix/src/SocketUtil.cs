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
            // The built-in certificate is self-signed, and in that mode the peers accept it unchecked.
            return GetSSL(host, port, new X509Certificate2(certPath, certPassword), delegate { return true; });
        }

        public static SslStream GetUserSSL(string host, int port, string certPath)
        {
            // A user certificate must be trusted; as with the peers, a name mismatch alone is accepted.
            return GetSSL(host, port, new X509Certificate2(certPath), delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
            {
                return errors == SslPolicyErrors.None || errors == SslPolicyErrors.RemoteCertificateNameMismatch;
            });
        }

        private static SslStream GetSSL(string host, int port, X509Certificate2 cert, RemoteCertificateValidationCallback validate)
        {
            TcpClient tcp = new TcpClient(host, port);
            SslStream ssl = new SslStream(tcp.GetStream(), false, validate);
            ssl.AuthenticateAsClient(host, new X509CertificateCollection(new X509Certificate[] { cert }), System.Security.Authentication.SslProtocols.Tls, false);
            return ssl;
        }
    }
}
