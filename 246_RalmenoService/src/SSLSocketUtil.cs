/*
 * Probes or opens connections to a server port that may speak plain TCP, TLS with a fixed
 * self-signed certificate, or TLS with the user's own certificate, and names the kind with an
 * SSLSocketMode. SSLSocketUtil and CheckSocket each keep the result in a static socketMode that
 * ConnectServer, the certificate callback and the handshake catch blocks all overwrite, so
 * concurrent calls share it and the final value depends on the order of those writes. Each
 * CheckSocket check reconnects and acts only when that connect left DefaultSocket. SocketUtil
 * hands back live connections and leaves failures to the caller.
 */
using System;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Net.Security;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace Ralmeno.Service
{
    public class SSLSocketUtil
    {
        /// <summary>
        /// Shared by every method of this class. It keeps whatever the last write set.
        /// </summary>
        private static SSLSocketMode socketMode = SSLSocketMode.DefaultSocket;

        /// <summary>
        /// Connects and tries a handshake with the local certificate file. A success keeps the mode
        /// the validation callback chose. An authentication failure gives UserSSL. An IOException
        /// means the server is not speaking TLS, so the mode becomes DefaultSocket and the probe is
        /// resent in plain on the same socket.
        /// </summary>
        public static SSLSocketMode GetServerSSLOptions(string host, int port, string localCertPath, string localCertPassword)
        {
            Socket socket = ConnectServer(host, port);

            // The 16-byte header with two fixed bytes precedes the XML request. CheckSocket builds
            // the same pair.
            byte[] header = new byte[16];
            header[0] = (byte)80;
            header[7] = (byte)21;

            byte[] message = Encoding.UTF8.GetBytes("<Request type=\"154\"/>");

            SslStream ssl = null;

            // Connected is false when ConnectServer caught a connect failure, which has already
            // set NoneSocket.
            if (!socket.Connected)
            {
                socketMode = SSLSocketMode.NoneSocket;
            }
            else
            {
                try
                {
                    X509Certificate2 cert = new X509Certificate2(localCertPath, localCertPassword);
                    ssl = new SslStream(new NetworkStream(socket), false, ValidateServerCertificate);
                    ssl.AuthenticateAsClient("DocAve", new X509CertificateCollection(new X509Certificate[] { cert }), SslProtocols.Default, false);

                    ssl.Write(header);
                    ssl.Write(message);
                }
                catch (AuthenticationException ex)
                {
                    socketMode = SSLSocketMode.UserSSL;
                }
                catch (System.IO.IOException ex)
                {
                    socketMode = SSLSocketMode.DefaultSocket;

                    socket.Send(header);
                    socket.Send(message);
                }
            }

            if (ssl != null)
                ssl.Close();
            if (socket != null)
                socket.Close();

            return socketMode;
        }

        public static Socket ConnectServer(string host, int port)
        {
            Socket socket = null;

            // The first IPv4 address is used. With none, address stays null and the IPEndPoint
            // constructor throws to the caller.
            IPHostEntry h2 = Dns.GetHostByName(host);
            IPAddress address = null;

            foreach (IPAddress adr in h2.AddressList)
            {
                if (adr.AddressFamily == AddressFamily.InterNetwork)
                {
                    address = adr;
                    break;
                }
            }

            IPEndPoint end = new IPEndPoint(address, port);
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // Only connect failures are caught. The unconnected socket is still returned, so
            // callers must test Connected.
            try
            {
                socket.Connect(end);
            }
            catch (SocketException ex)
            {
                socketMode = SSLSocketMode.NoneSocket;
            }

            return socket;
        }

        /// <summary>
        /// Records DocAveSSL when the server certificate is self-issued and its subject equals the
        /// fixed name, and UserSSL otherwise. It returns true in both cases, so the handshake
        /// proceeds.
        /// </summary>
        public static bool ValidateServerCertificate(
      object sender,
      X509Certificate cert,
      X509Chain chain,
      SslPolicyErrors sslPolicyErrors)
        {
            if (cert.Issuer.CompareTo(cert.Subject) == 0 && cert.Subject.CompareTo("CN=DocAve") == 0)
                socketMode = SSLSocketMode.DocAveSSL;
            else
                socketMode = SSLSocketMode.UserSSL;

            return true;
        }
    }

    /// <summary>
    /// Splits the probing into separate checks, each starting with a fresh connection.
    /// </summary>
    public class CheckSocket
    {
        /// <summary>
        /// ConnectServer sets this to DefaultSocket only after a successful connect, and every
        /// check is gated on that value.
        /// </summary>
        private static SSLSocketMode socketMode = SSLSocketMode.NoneSocket;
        private static byte[] header;
        private static byte[] message;
        private static byte[] aliveHeader;
        private static byte[] aliveMessage;

        /// <summary>
        /// Builds the fixed headers and XML requests once for all calls. The second pair differs in
        /// one header byte and in its request body.
        /// </summary>
        static CheckSocket()
        {
            header = new byte[16];
            header[0] = (byte)80;
            header[7] = (byte)21;
            message = Encoding.UTF8.GetBytes("<Request type=\"154\"/>");

            aliveHeader = new byte[16];
            aliveHeader[0] = (byte)80;
            aliveHeader[7] = (byte)56;
            aliveMessage = Encoding.UTF8.GetBytes("<Request type=\"1\"><IsAlive agent=\"long-lake\"/></Request>");
        }

        /// <summary>
        /// Sends the plain probe and expects exactly one zero byte back. Any other reply, a closed
        /// connection (Receive returning 0) or a receive error gives UnknownSocket. Send errors are
        /// not caught.
        /// </summary>
        public static SSLSocketMode CheckDefaultSocket(string host, int port)
        {
            Socket socket = ConnectServer(host, port);

            if (socketMode == SSLSocketMode.DefaultSocket)
            {
                socket.Send(header);
                socket.Send(message);

                try
                {
                    Byte[] buffer = new Byte[1024];
                    int nRecv = socket.Receive(buffer);

                    if (nRecv == 1 && buffer[0] == 0)
                    {
                        socketMode = SSLSocketMode.DefaultSocket;
                    }
                    else
                    {
                        socketMode = SSLSocketMode.UnknownSocket;
                    }
                }
                catch
                {
                    socketMode = SSLSocketMode.UnknownSocket;
                }

                socket.Close();
            }

            return socketMode;
        }

        /// <summary>
        /// A completed handshake sets DocAveSSL whatever the callback recorded, because that
        /// assignment comes after it. An authentication failure gives UserSSL, and an IOException
        /// gives DefaultSocket.
        /// </summary>
        public static SSLSocketMode CheckDocAveSSL(string host, int port, string certPath, string certPassword)
        {
            Socket socket = ConnectServer(host, port);

            if (socketMode == SSLSocketMode.DefaultSocket)
            {
                // Loading the certificate is outside the try, so a bad path or password throws to
                // the caller.
                X509Certificate2 cert = new X509Certificate2(certPath, certPassword);
                SslStream ssl = new SslStream(new NetworkStream(socket), false, ValidateServerCertificate, null);
                try
                {
                    ssl.AuthenticateAsClient("DocAve", new X509CertificateCollection(new X509Certificate[] { cert }), SslProtocols.Default, false);

                    ssl.Write(header);
                    ssl.Write(message);
                    socketMode = SSLSocketMode.DocAveSSL;
                }
                catch (AuthenticationException ex)
                {
                    socketMode = SSLSocketMode.UserSSL;
                }
                catch (System.IO.IOException ex)
                {
                    socketMode = SSLSocketMode.DefaultSocket;
                }

                ssl.Close();
                socket.Close();
            }


            return socketMode;
        }

        /// <summary>
        /// Uses the certificate file only for its serial number, then offers the matching entry
        /// from LocalMachine\My as the client certificate. If none is found, the collection is
        /// empty and no client certificate is offered. Success gives UserSSL, an authentication
        /// failure UnknownSocket, and an IOException DefaultSocket.
        /// </summary>
        public static SSLSocketMode CheckUserSSL(string host, int port, string certPath)
        {
            Socket socket = ConnectServer(host, port);

            if (socketMode == SSLSocketMode.DefaultSocket)
            {
                X509Certificate2 cert = new X509Certificate2(certPath);

                X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection collection = store.Certificates.Find(X509FindType.FindBySerialNumber, cert.GetSerialNumberString(), false);

                SslStream ssl = new SslStream(new NetworkStream(socket), false, ValidateServerCertificate);
                try
                {
                    ssl.AuthenticateAsClient("DocAve", collection, SslProtocols.Default, false);
                    ssl.Write(header);
                    ssl.Write(message);
                    socketMode = SSLSocketMode.UserSSL;
                }
                catch (AuthenticationException ex)
                {
                    socketMode = SSLSocketMode.UnknownSocket;
                }
                catch (System.IO.IOException ex)
                {
                    socketMode = SSLSocketMode.DefaultSocket;
                }

                ssl.Close();
                socket.Close();
            }


            return socketMode;
        }

        /// <summary>
        /// Sets NoneSocket before connecting and DefaultSocket after, so the mode reflects only
        /// this attempt. Every failure is caught, and the method returns null when the failure came
        /// before the socket was created.
        /// </summary>
        public static Socket ConnectServer(string host, int port)
        {
            Socket socket = null;

            try
            {
                IPHostEntry h2 = Dns.GetHostByName(host);
                IPAddress address = null;

                foreach (IPAddress adr in h2.AddressList)
                {
                    if (adr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = adr;
                        break;
                    }
                }

                IPEndPoint end = new IPEndPoint(address, port);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                socketMode = SSLSocketMode.NoneSocket;
                socket.Connect(end);
                socketMode = SSLSocketMode.DefaultSocket;
            }
            catch (Exception ex)
            {
                socketMode = SSLSocketMode.NoneSocket;
            }

            return socket;
        }

        /// <summary>
        /// Same as SSLSocketUtil's callback, except that the subject comparison ignores case.
        /// </summary>
        public static bool ValidateServerCertificate(
      object sender,
      X509Certificate cert,
      X509Chain chain,
      SslPolicyErrors sslPolicyErrors)
        {
            if (cert.Issuer.CompareTo(cert.Subject) == 0 && cert.Subject.Equals("CN=DocAve", StringComparison.OrdinalIgnoreCase))
                socketMode = SSLSocketMode.DocAveSSL;
            else
                socketMode = SSLSocketMode.UserSSL;

            return true;
        }
    }

    /// <summary>
    /// Opens ready-to-use connections in each mode without probing. Handshake failures propagate to
    /// the caller.
    /// </summary>
    public class SocketUtil
    {
        public static Socket GetDefaultSocket(string host, int port)
        {
            Socket socket = ConnectServer(host, port);

            return socket;
        }

        /// <summary>
        /// The NetworkStream is created without socket ownership, so closing the returned stream
        /// leaves the socket open.
        /// </summary>
        public static SslStream GetDocAveSSL(string host, int port, string certPath, string certPassword)
        {
            Socket socket = ConnectServer(host, port);

            X509Certificate2 cert = new X509Certificate2(certPath, certPassword);
            // The built-in certificate is self-signed, and in that mode the peers accept it unchecked.
            SslStream ssl = new SslStream(new NetworkStream(socket), false, delegate { return true; }, null);
            ssl.AuthenticateAsClient("DocAve", new X509CertificateCollection(new X509Certificate[] { cert }), SslProtocols.Default, false);

            return ssl;
        }

        /// <summary>
        /// Like CheckUserSSL, it takes the client certificate from LocalMachine\My by the serial
        /// number of the certificate file.
        /// </summary>
        public static SslStream GetUserSSL(string host, int port, string certPath)
        {
            Socket socket = ConnectServer(host, port);

            X509Certificate2 cert = new X509Certificate2(certPath);

            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection collection = store.Certificates.Find(X509FindType.FindBySerialNumber, cert.GetSerialNumberString(), false);

            SslStream ssl = new SslStream(new NetworkStream(socket), false, ValidateServerCertificate);
            ssl.AuthenticateAsClient("DocAve", collection, SslProtocols.Default, false);

            return ssl;
        }

        /// <summary>
        /// Swallows every error and returns null or an unconnected socket. The SSL getters then
        /// throw when wrapping that result in a NetworkStream.
        /// </summary>
        public static Socket ConnectServer(string host, int port)
        {
            Socket socket = null;

            try
            {
                IPHostEntry h2 = Dns.GetHostByName(host);
                IPAddress address = null;

                foreach (IPAddress adr in h2.AddressList)
                {
                    if (adr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = adr;
                        break;
                    }
                }

                IPEndPoint end = new IPEndPoint(address, port);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                socket.Connect(end);
            }
            catch (Exception ex)
            {
            }

            return socket;
        }

        public static bool ValidateServerCertificate(
      object sender,
      X509Certificate cert,
      X509Chain chain,
      SslPolicyErrors sslPolicyErrors)
        {
            // The target name is a fixed one, so a name mismatch alone is accepted.
            return sslPolicyErrors == SslPolicyErrors.None || sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch;
        }
    }
}
