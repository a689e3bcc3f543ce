using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace ElbeTix
{
    /// <summary>
    /// Link tests of the Test button: the manager's control service and the agent's own port must
    /// both answer in the chosen mode.
    /// </summary>
    public class CheckSocket
    {
        private const int TIMEOUT = 5000;

        public static SSLSocketMode CheckDefaultSocket(string host, int port, string client, int clientPort)
        {
            if (!CanConnect(host, port) || !CanConnect(client, clientPort))
            {
                return SSLSocketMode.NoneSocket;
            }
            return SSLSocketMode.DefaultSocket;
        }

        public static SSLSocketMode CheckNorreZoSSL(string host, int port, string client, int clientPort, string certPath, string certPassword)
        {
            X509Certificate2 cert;
            try
            {
                cert = new X509Certificate2(certPath, certPassword);
            }
            catch (Exception)
            {
                return SSLSocketMode.UnknownSocket;
            }
            return CheckSSL(host, port, client, clientPort, cert, SSLSocketMode.NorreZoSSL);
        }

        public static SSLSocketMode CheckUserSSL(string host, int port, string client, int clientPort, string certPath)
        {
            X509Certificate2 cert;
            try
            {
                cert = new X509Certificate2(certPath);
            }
            catch (Exception)
            {
                return SSLSocketMode.UnknownSocket;
            }
            return CheckSSL(host, port, client, clientPort, cert, SSLSocketMode.UserSSL);
        }

        private static SSLSocketMode CheckSSL(string host, int port, string client, int clientPort, X509Certificate2 cert, SSLSocketMode mode)
        {
            if (!CanConnect(host, port) || !CanConnect(client, clientPort))
            {
                return SSLSocketMode.NoneSocket;
            }
            try
            {
                using (TcpClient tcp = Connect(host, port))
                using (SslStream ssl = new SslStream(tcp.GetStream(), false, delegate { return true; }))
                {
                    ssl.AuthenticateAsClient(host, new X509CertificateCollection(new X509Certificate[] { cert }), System.Security.Authentication.SslProtocols.Tls, false);
                    return mode;
                }
            }
            catch (Exception)
            {
                // The port answers, but not with SSL: the other side runs plain sockets.
                return SSLSocketMode.DefaultSocket;
            }
        }

        private static bool CanConnect(string host, int port)
        {
            try
            {
                using (Connect(host, port))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static TcpClient Connect(string host, int port)
        {
            TcpClient tcp = new TcpClient();
            IAsyncResult ar = tcp.BeginConnect(host, port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(TIMEOUT) || !tcp.Connected)
            {
                tcp.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            tcp.EndConnect(ar);
            tcp.ReceiveTimeout = TIMEOUT;
            tcp.SendTimeout = TIMEOUT;
            return tcp;
        }
    }
}
