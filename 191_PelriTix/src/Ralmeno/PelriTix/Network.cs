/*
 * Provides framed message and raw byte transport over TCP, either plain or wrapped in TLS
 * according to settings loaded once from an XML configuration file. AveNetwork.Connect (client
 * side) and WrapExistConnection (accepted sockets) choose between the plain class and the TLS
 * subclass using the static socketMode that the static constructor copies from ServiceEnvironment.
 * Both classes share ReceiveDataBlock, which reads a header and a payload through the virtual
 * SafeReceive, so the TLS subclass only swaps the stream underneath. TrustedIPList remembers, in a
 * process-wide table, peers that completed a handshake, and AveConverter holds big-endian integer
 * helpers and XML escaping.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Ralmeno.Common
{
    /// <summary>
    /// Wraps one connected socket; every member other than Connect and WrapExistConnection assumes
    /// m_socket has been set by one of those factories.
    /// </summary>
    public class AveNetwork
    {
        protected static readonly int BUFFER_SIZE = 1024;
        protected static readonly byte[] MESSAGE_ENDFLAG = new byte[1];

        protected Socket m_socket;

        protected byte[] m_buffer = new byte[BUFFER_SIZE];
        /// <summary>
        /// True once a type-3 block has been read, meaning the first header byte of the next block
        /// has already been taken off the wire and sits in nextType.
        /// </summary>
        protected bool m_bCached = false;
        /// <summary>
        /// Holds the one byte read ahead after a type-3 block; ReceiveDataBlock places it at index
        /// 0 of the next header.
        /// </summary>
        protected byte[] nextType = new byte[1];

        protected static int socketMode;
        protected static int sslMode;
        protected static string certificatePath;
        protected static string serverCertificateName;

        /// <summary>
        /// Runs once per application domain before the first use of AveNetwork; the four values are
        /// copied here and never refreshed, so later changes made through
        /// ServiceEnvironment.ChangeEnvironment do not reach this class. If initialize throws,
        /// every later use of AveNetwork fails with TypeInitializationException.
        /// </summary>
        static AveNetwork()
        {
            ServiceEnvironment environment = new ServiceEnvironment();
            environment.initialize();

            socketMode = environment.SocketMode;
            sslMode = environment.SSLMode;
            certificatePath = environment.CertificatePath;
            serverCertificateName = environment.ServerCertificateName;
        }

        internal AveNetwork()
        {
            m_bCached = false;
        }

        /// <summary>
        /// Timeouts are in milliseconds and go to the raw socket here; the TLS subclass redirects
        /// them to its SslStream.
        /// </summary>
        public virtual int SendTimeOut
        {
            get
            {
                return m_socket.SendTimeout;
            }
            set
            {
                m_socket.SendTimeout = value;
            }
        }

        public virtual int ReceiveTimeOut
        {
            get
            {
                return m_socket.ReceiveTimeout;
            }
            set
            {
                m_socket.ReceiveTimeout = value;
            }
        }

        public bool Connected
        {
            get
            {
                return m_socket.Connected;
            }
        }

        /// <summary>
        /// Counts bytes waiting on the raw socket; in the TLS subclass these are encrypted record
        /// bytes, not decoded payload.
        /// </summary>
        public int Available
        {
            get
            {
                return m_socket.Available;
            }
        }

        /// <summary>
        /// Resolves the host, connects to the first IPv4 address found and wraps the socket as a
        /// client. Any failure, including a host with no IPv4 address (IP stays null and the
        /// IPEndPoint constructor throws), is rethrown as a plain Exception that keeps only the
        /// message.
        /// </summary>
        public static AveNetwork Connect(string host, int port)
        {
            try
            {
                //通过DNS，获取host对应的地址，将这个地址存在一个IP地址数组里面
                IPHostEntry IPHost = Dns.GetHostByName(host);
                IPAddress IP = null;

                foreach (IPAddress address in IPHost.AddressList)
                {
                    if (address.AddressFamily.Equals(System.Net.Sockets.AddressFamily.InterNetwork))
                    {
                        IP = address;
                        break;
                    }
                }

                //创建一个与目标主机的连接
                IPEndPoint localhostendpoint = new IPEndPoint(IP, port);
                Socket socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                System.Net.Sockets.SocketType.Stream,
                System.Net.Sockets.ProtocolType.Tcp);
                socket.Connect(localhostendpoint);
                // Any nonzero socketMode selects TLS; false makes the TLS wrapper authenticate as
                // client.
                if (AveNetwork.socketMode != 0)
                {
                    return AveSSLNetwork.WrapExistConnection(socket, false);
                }
                else
                {
                    return AveNetwork.WrapExistConnection(socket);
                }
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Intended for sockets obtained from Accept: with TLS enabled the connection authenticates
        /// as the server side, otherwise the socket is used as is.
        /// </summary>
        public static AveNetwork WrapExistConnection(Socket socket)
        {
            if (AveNetwork.socketMode != 0)
            {
                return AveSSLNetwork.WrapExistConnection(socket, true);
            }

            IPEndPoint remoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;

            AveNetwork conn = new AveNetwork();
            conn.m_socket = socket;
            return conn;
        }

        /// <summary>
        /// The first block closes a connected socket; the try block then runs regardless, and when
        /// the socket is already closed the Shutdown call throws and the catch closes it again.
        /// </summary>
        public virtual void Shutdown()
        {
            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
            }

            try
            {
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
            }
            catch
            {
                m_socket.Close();
            }
        }

        public virtual void ShutdownSend()
        {
            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Send);
            }
        }

        public virtual void ShutdownReceive()
        {
            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Receive);
            }
        }

        public virtual void CloseInternalSocket()
        {
            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Close();
            }
        }

        /// <summary>
        /// Uses block type 80 when the caller gives none.
        /// </summary>
        public void SendMessage(string message)
        {
            SendMessage(message, 80);
        }

        /// <summary>Sends the message as a data block of the given type.</summary>
        public void SendMessage(string message, byte type)
        {
            byte[] buf = new byte[System.Text.Encoding.UTF8.GetByteCount(message) + AveDataBlock.HEADER_LEN];
            System.Text.Encoding.UTF8.GetBytes(message, 0, message.Length, buf, AveDataBlock.HEADER_LEN);
            AveDataBlock dataBlock = AveDataBlock.CreateSendingBlock(buf);
            dataBlock.DataSize = buf.Length - AveDataBlock.HEADER_LEN;
            dataBlock.Type = type;
            SendDataBlock(dataBlock);
        }

        /// <summary>
        /// The block is passed by ref because ReceiveDataBlock may replace its buffer with a larger
        /// one for big payloads.
        /// </summary>
        public string ReceiveMessage()
        {
            AveDataBlock receiveBlock = AveDataBlock.CreateSendingBlock();
            ReceiveDataBlock(ref receiveBlock);
            return receiveBlock.RetrieveString();
        }

        /// <summary>
        /// Sends from the caller's buffer with no framing, so the peer must know the length by
        /// other means.
        /// </summary>
        public virtual void SendBinary(byte[] buffer, int offset, int length)
        {
            m_socket.Send(buffer, offset, length, SocketFlags.None);
        }

        ///<summary>
        /// Receives what has arrived, up to length bytes, and returns how many (0: the connection is
        /// closed, or nothing was asked for).
        ///</summary>
        public virtual int ReceiveBinary(byte[] buffer, int offset, int length)
        {
            // Checked before the socket call so that a zero-length request returns 0 without
            // touching the socket.
            if (length == 0)
                return 0;
            // A single Receive may return fewer bytes than requested; callers needing an exact
            // count must loop, as SafeReceive does.
            return m_socket.Receive(buffer, offset, length, SocketFlags.None);
        }

        /// <summary>
        /// Sends the header and DataSize payload bytes from the start of Buffer in one call.
        /// </summary>
        public virtual void SendDataBlock(AveDataBlock dataBlock)
        {
            m_socket.Send(dataBlock.Buffer, 0, dataBlock.DataSize + AveDataBlock.HEADER_LEN, SocketFlags.None);
        }

        /// <summary>
        /// Reads one framed block: the header first, then exactly DataSize payload bytes, using the
        /// virtual SafeReceive so the TLS subclass reads through its stream. It also keeps the
        /// one-byte look-ahead state in m_bCached and nextType between calls, so blocks on one
        /// connection must be read in order through this method.
        /// </summary>
        public void ReceiveDataBlock(ref AveDataBlock dataBlock)
        {
            if (!m_bCached)
            {
                SafeReceive(dataBlock.Buffer, 0, AveDataBlock.HEADER_LEN);
            }
            else
            {
                // When a type byte was read ahead, it becomes header byte 0 and only the 15 bytes
                // from offset 1 are read from the wire.
                dataBlock.Buffer[0] = nextType[0];
                SafeReceive(dataBlock.Buffer, 1, 15);
            }
            // DataSize is the value the block reports after its header has been read; payloads up
            // to 65520 bytes are read into the existing buffer.
            if (dataBlock.DataSize <= 65520)
            {
                SafeReceive(dataBlock.Buffer, AveDataBlock.HEADER_LEN, dataBlock.DataSize);
            }
            else
            {
                // For larger payloads the first BLOCK_SIZE bytes, which include the header, are
                // saved, a buffer of DataSize + 32 bytes is allocated and the saved bytes are
                // copied back before the payload is read after the header. Example: DataSize
                // 100000 gives a buffer of 100032 bytes.
                byte[] buf = new byte[AveDataBlock.BLOCK_SIZE];
                Array.Copy(dataBlock.Buffer, 0, buf, 0, buf.Length);
                dataBlock.Buffer = new byte[dataBlock.DataSize + 32];
                Array.Copy(buf, 0, dataBlock.Buffer, 0, buf.Length);
                SafeReceive(dataBlock.Buffer, AveDataBlock.HEADER_LEN, dataBlock.DataSize);
            }
            // Types 90 to 95 except 93 are moved up by 10, so 90 becomes 100 and 95 becomes 105;
            // 93 and all other types pass through unchanged.
            if (dataBlock.Type < 96
                && dataBlock.Type >= 90
                && dataBlock.Type != 93)
            {
                dataBlock.Type = (byte)(dataBlock.Type + 10);
            }
            // After a type-3 block one more byte is read at once and kept in nextType, which
            // PeekNextBlockType then exposes before the next block is read.
            if (dataBlock.Type == 3)
            {
                SafeReceive(nextType, 0, nextType.Length);
                m_bCached = true;
            }
            // A type-2 block clears the look-ahead flag, so the next header is read in full;
            // nextType keeps its old value.
            if (dataBlock.Type == 2)
            {
                m_bCached = false;
            }
        }

        /// <summary>
        /// Returns the byte read ahead after the last type-3 block; before any such block it is 0,
        /// the array's default.
        /// </summary>
        public byte PeekNextBlockType()
        {
            return nextType[0];
        }

        /// <summary>
        /// Loops until exactly length bytes are stored from offset. A zero-byte read is retried
        /// after a 100 ms pause, and the tenth zero-byte read in the same call throws; the counter
        /// is not reset when data arrives in between.
        /// </summary>
        protected virtual void SafeReceive(byte[] buffer, int offset, int length)
        {
            int errorCnt = 0;
            int size = 0;

            int p = 0;
            while (p < length)
            {
                size = m_socket.Receive(buffer, offset + p, length - p, SocketFlags.None);
                if (size < 0)
                {
                    throw new Exception("Read data from a closed connection.");
                }
                else if (size == 0)
                {
                    if (++errorCnt == 10)
                    {
                        throw new Exception("Read data from a closed connection.");
                    }
                    System.Threading.Thread.Sleep(100);
                }
                p += size;
            }
        }
    }

    /// <summary>
    /// Runs the same block protocol through an SslStream over the socket; certificate state is
    /// static and shared by all connections, while the trust choice is per connection.
    /// </summary>
    public class AveSSLNetwork : AveNetwork
    {
        private SslStream sslStream;
        private static X509Certificate2 localCertificate;
        private static bool isInit = false;
        /// <summary>
        /// True when the peer's address was recorded by TrustedIPList within the last 24 hours; it
        /// only selects which validation callback InitSSLStream installs.
        /// </summary>
        private bool noCheck;
        private static X509Certificate2Collection certCollection;
        private static X509Certificate2Collection docAveCertCollection;

        public override int SendTimeOut
        {
            get
            {
                return sslStream.WriteTimeout;
            }
            set
            {
                sslStream.WriteTimeout = value;
            }
        }

        public override int ReceiveTimeOut
        {
            get
            {
                return sslStream.ReadTimeout;
            }
            set
            {
                sslStream.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Builds the TLS connection: reads the peer address to set noCheck (any failure there
        /// leaves noCheck false), loads the certificates once, runs the handshake and, only after
        /// it succeeds, records the peer address as trusted so the next 24 hours of connections
        /// from it install the trusted callback.
        /// </summary>
        public static AveNetwork WrapExistConnection(Socket socket, bool isServer)
        {
            AveSSLNetwork conn = new AveSSLNetwork();
            conn.m_socket = socket;
            IPEndPoint remoteEndPoint = null;
            try
            {
                remoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
                conn.noCheck = TrustedIPList.Check(remoteEndPoint.Address);
            }
            catch (Exception)
            {
                conn.noCheck = false;
            }

            InitX509Cert();

            try
            {
                conn.InitSSLStream(isServer);
                TrustedIPList.AddTrustedIP(remoteEndPoint.Address);
            }
            catch (Exception e)
            {
                throw e;
            }
            return conn;
        }

        /// <summary>
        /// Loads the local certificate at most once per process; isInit stays false after a
        /// failure, so the next connection tries again. With socketMode 1 the certificate file is
        /// opened with a password and used alone as the collection; otherwise the file is opened
        /// without one and the matching certificate is taken from the local machine's personal
        /// store by serial number.
        /// </summary>
        private static void InitX509Cert()
        {
            if (!isInit)
            {
                try
                {
                    if (AveNetwork.socketMode == 1)
                    {
                        localCertificate = new X509Certificate2(AveNetwork.certificatePath, "CERTIFICATE_PASSWORD_PLACEHOLDER", X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.MachineKeySet);

                        X509Certificate2[] cert = new X509Certificate2[1];
                        cert[0] = localCertificate;
                        certCollection = new X509Certificate2Collection(cert);
                    }
                    else
                    {
                        localCertificate = new X509Certificate2(AveNetwork.certificatePath, (string)null, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.MachineKeySet);

                        X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                        store.Open(OpenFlags.ReadOnly);
                        certCollection = store.Certificates.Find(X509FindType.FindBySerialNumber, localCertificate.GetSerialNumberString(), false);
                    }

                    isInit = true;
                }
                catch (Exception e)
                {
                    isInit = false;
                    throw e;
                }
            }
        }

        /// <summary>
        /// Creates the SslStream with the callback chosen by noCheck and socketMode, then
        /// authenticates as server or client; any failure becomes an Exception with a fixed message
        /// and no inner exception.
        /// </summary>
        private void InitSSLStream(bool IsServer)
        {
            try
            {
                if (noCheck || AveNetwork.socketMode == 1)
                {
                    sslStream = new SslStream(new NetworkStream(m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificateTrusted));//内置证书模式下不会验证交互方证书有效性
                }
                else
                {
                    sslStream = new SslStream(new NetworkStream(m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificate));//会验证交互方证书有效性
                }

                if (IsServer)
                {
                    if (AveNetwork.socketMode == 1)
                    {
                        // Server side requires a client certificate (true), uses
                        // SslProtocols.Default and skips revocation checking during the handshake
                        // itself.
                        sslStream.AuthenticateAsServer(localCertificate, true, SslProtocols.Default, false);
                    }
                    else
                    {
                        // certCollection[0] throws when the store search found nothing, which ends
                        // here as the fixed InitSSLStream error.
                        sslStream.AuthenticateAsServer(certCollection[0], true, SslProtocols.Default, false);
                    }
                }
                else
                {
                    try
                    {
                        // The target host name is the serverCertificateName read from the
                        // configuration; the local certificates are offered for client
                        // authentication.
                        sslStream.AuthenticateAsClient(AveNetwork.serverCertificateName, certCollection, SslProtocols.Default, false);
                    }
                    catch (Exception)
                    {
                        // An SslStream cannot be authenticated again after a failed attempt, so a
                        // new one with the same callback is built over the same socket for a
                        // single retry; a second failure falls to the outer catch.
                        if (noCheck || AveNetwork.socketMode == 1)
                        {
                            sslStream = new SslStream(new NetworkStream(m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificateTrusted));//内置证书模式下不会验证交互方证书有效性
                        }
                        else
                        {
                            sslStream = new SslStream(new NetworkStream(m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificate));//会验证交互方证书有效性
                        }
                        sslStream.AuthenticateAsClient(AveNetwork.serverCertificateName, certCollection, SslProtocols.Default, false);
                    }
                }
            }
            catch (System.Exception)
            {
                throw new Exception("InitSSLStream error.");
            }
        }

        /// <summary>
        /// 证书检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        public static bool ValidateServerCertificate(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Example: RemoteCertificateChainErrors, alone or combined with a name mismatch, skips
            // everything below and returns false.
            if (sslPolicyErrors == SslPolicyErrors.None || sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                if (!CheckCA(localCertificate, chain))
                {
                    return false;
                }

                X509Certificate2 certificate2 = (X509Certificate2)certificate;

                chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;

                // sslMode 0 checks no revocation, 1 uses cached lists only, 2 fetches online; any
                // other value leaves the chain's existing revocation mode.
                if (AveNetwork.sslMode == 0)
                {
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                }
                else if (AveNetwork.sslMode == 1)
                {
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
                }
                else if (AveNetwork.sslMode == 2)
                {
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                }

                chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30);
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                chain.ChainPolicy.VerificationTime = System.DateTime.Now;


                try
                {
                    // A chain that fails to build falls through to the final return false, and an
                    // exception during the build is also treated as rejection.
                    if (chain.Build(certificate2))
                    {
                        if (chain.ChainStatus.Length != 0)
                        {
                            return false;
                        }

                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// With socketMode 1 every peer certificate is accepted; in all other modes it runs the
        /// full ValidateServerCertificate, so selecting this callback does not skip validation
        /// outside socketMode 1.
        /// </summary>
        public static bool ValidateServerCertificateTrusted(
         object sender, X509Certificate certificate,
         X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (AveNetwork.socketMode == 1)
            {
                return true;
            }
            return ValidateServerCertificate(sender, certificate, chain, sslPolicyErrors);
        }

        public static bool CheckCA(X509Certificate localCertificate, X509Chain remoteChain)
        {
            bool flag = false;
            X509Certificate2 certificate = (X509Certificate2)localCertificate;

            X509Chain localChain = new X509Chain();
            List<byte[]> list = new List<byte[]>();
            X509Extension extension = null;

            // Revocation is not checked for the local chain; only its structure must be valid for
            // its identifiers to be collected.
            localChain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            localChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            localChain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30);
            localChain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

            if (localChain.Build(certificate))
            {
                if (localChain.ChainStatus.Length == 0)
                {
                    for (int i = 0; i < localChain.ChainElements.Count; i++)
                    {
                        extension = localChain.ChainElements[i].Certificate.Extensions["2.5.29.35"];

                        if (extension != null)
                        {
                            list.Add(extension.RawData);
                        }
                    }

                    for (int i = 0; i < remoteChain.ChainElements.Count; i++)
                    {
                        if (flag) break;

                        extension = remoteChain.ChainElements[i].Certificate.Extensions["2.5.29.35"];

                        if (extension != null)
                        {
                            byte[] targetBytes = extension.RawData;

                            foreach (byte[] bytes in list)
                            {
                                if (flag) break;

                                // Empty identifiers are never counted as a match, and differing
                                // lengths skip the byte comparison.
                                if (bytes.Length != 0 && bytes.Length == targetBytes.Length)
                                {
                                    int index = 0;
                                    for (index = 0; index < bytes.Length; index++)
                                    {
                                        if (bytes[index] != targetBytes[index])
                                        {
                                            break;
                                        }
                                    }

                                    // The inner loop reaches bytes.Length only when no byte
                                    // differed.
                                    if (index == bytes.Length)
                                    {
                                        flag = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// The SslStream is closed first so the TLS layer is torn down before the socket; the
        /// socket handling below mirrors the base class.
        /// </summary>
        public override void Shutdown()
        {
            if (sslStream != null)
            {
                sslStream.Close();
            }

            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
            }

            try
            {
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
            }
            catch
            {
                m_socket.Close();
            }
        }

        /// <summary>
        /// Acts on the raw socket beneath the SslStream, so no TLS close message is sent.
        /// </summary>
        public override void ShutdownSend()
        {
            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Send);
            }
        }

        public override void ShutdownReceive()
        {
            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Shutdown(SocketShutdown.Receive);
            }
        }

        public override void CloseInternalSocket()
        {
            if (sslStream != null)
            {
                sslStream.Close();
            }

            if (m_socket != null && m_socket.Connected)
            {
                m_socket.Close();
            }
        }

        /// <summary>
        /// After the handshake all traffic goes through sslStream; writing directly to m_socket
        /// would break the TLS session.
        /// </summary>
        public override void SendDataBlock(AveDataBlock dataBlock)
        {
            sslStream.Write(dataBlock.Buffer, 0, dataBlock.DataSize + AveDataBlock.HEADER_LEN);
        }

        public override void SendBinary(byte[] buffer, int offset, int length)
        {
            sslStream.Write(buffer, offset, length);
        }

        public override int ReceiveBinary(byte[] buffer, int offset, int length)
        {
            if (length == 0)
                return 0;
            return sslStream.Read(buffer, offset, length);
        }

        /// <summary>
        /// ReceiveDataBlock in the base class calls this override, so block reading works unchanged
        /// over TLS; SslStream.Read returns 0 at the end of the stream, which is counted the same
        /// way as in the base class.
        /// </summary>
        protected override void SafeReceive(byte[] buffer, int offset, int length)
        {
            int errorCnt = 0;
            int size = 0;

            int p = 0;
            while (p < length)
            {
                size = sslStream.Read(buffer, offset + p, length - p);
                if (size < 0)
                {
                    throw new Exception("Read data from a closed connection.");
                }
                else if (size == 0)
                {
                    if (++errorCnt == 10)
                    {
                        throw new Exception("Read data from a closed connection.");
                    }
                    System.Threading.Thread.Sleep(100);
                }
                p += size;
            }
        }
    }

    /// <summary>
    /// Process-wide table from IPAddress to the time it was last added; an address counts as
    /// trusted for 24 hours after that time, and entries are never removed.
    /// </summary>
    public class TrustedIPList
    {
        private static Hashtable trustedIPList = new Hashtable();

        public static void AddTrustedIP(string host)
        {
            IPAddress address = GetHostAddress(host);
            AddTrustedIP(address);
        }

        public static void AddTrustedIP(IPAddress address)
        {
            if (address != null)
            {
                // Re-adding an address overwrites its time and so restarts the 24 hours; a null
                // address is ignored.
                trustedIPList[address] = DateTime.Now;
            }
        }

        /// <summary>
        /// Resolves the host and checks only its first address; a failed lookup gives null and
        /// therefore false.
        /// </summary>
        public static bool Check(string host)
        {
            IPAddress address = GetHostAddress(host);
            return Check(address);
        }

        /// <summary>
        /// Example: an address added at 09:00 checks true at 08:59 the next day and false at 09:01.
        /// </summary>
        public static bool Check(IPAddress address)
        {
            bool result = false;

            object obj = null;
            if (address != null)
            {
                obj = trustedIPList[address];

                if (obj != null)
                {
                    DateTime dt = (DateTime)obj;
                    dt = dt.AddHours(24d);
                    if (dt > DateTime.Now)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first address DNS gives for the host, or null when the lookup throws or
        /// returns nothing.
        /// </summary>
        private static IPAddress GetHostAddress(string host)
        {
            IPAddress address = null;

            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(host);

                if ((addresses != null) && (addresses.Length != 0))
                {
                    address = addresses[0];
                }
            }
            catch (Exception)
            {
                address = null;
            }

            return address;
        }
    }

    /// <summary>
    /// Locates the installation root through the service's registry entry and loads the settings in
    /// data\VCEnv.cfg under it; initialize must run before the settings are read, and missing or
    /// invalid settings leave their defaults.
    /// </summary>
    public class ServiceEnvironment
    {
        private int socketMode;
        private int sslMode;
        private string certificatePath;
        private string serverCertificateName;

        public string mServerName;
        public int mPort;
        public string mRootDir;
        /// <summary>True: the farm modules start their programs through bin\RalmenoProcProxy.exe; false by default.</summary>
        public bool m_useProxy;
        public string mMyName;
        public string mMyFullName;
        public int mMyPort;

        public enum SPSType { SPS2007, MOSS2007, DocAve2007, SP2010, SPS2010, MOSS2010, DocAve2010 }

        public string mRootBinDir;
        public string mRootDataDir;
        public SPSType mSPSType = SPSType.SPS2007;
        public long mSupportAgents;
        public long mSupportAgents2010;
        public int mlogLevel;
        public string mProductEvent = "Ralmeno";
        public EventLog mLog;
        public string mNetLocation;
        public bool mIsIPv6;
        public bool isChangeRWS;
        public bool isSendUser;
        public bool mDeleteAllRunningJobs;
        public bool mIsKillArchiveSer;
        public string _mdefaultlogin = "true";
        public int JobHistoryRetention = 30;
        public string RCConfig = "00";
        public string ProcessWindowsInfo = "false";

        public string GetDataFolderPath
        {
            get
            {
                return mRootDataDir;
            }
        }

        public ServiceEnvironment()
        {
            mServerName = null;
            mPort = 0;
            mRootDir = null;
            mMyName = null;
            mMyFullName = null;
            mMyPort = 0;

            this.socketMode = 0;
            this.sslMode = 0;
            this.certificatePath = string.Empty;
            this.serverCertificateName = string.Empty;
        }

        public int SocketMode
        {
            get
            {
                return this.socketMode;
            }
        }

        public int SSLMode
        {
            get
            {
                return this.sslMode;
            }
        }

        public string CertificatePath
        {
            get
            {
                return this.certificatePath;
            }
        }

        public string ServerCertificateName
        {
            get
            {
                return this.serverCertificateName;
            }
        }

        /// <summary>
        /// GetRootDirectory must run first, since LoadEnvironment builds its file paths from
        /// mRootDir and mRootDataDir.
        /// </summary>
        public void initialize()
        {
            GetRootDirectory();
            LoadEnvironment();
        }

        /// <summary>
        /// Every failure is swallowed: if the file cannot be loaded, all settings keep their
        /// constructor defaults, including socketMode 0, which means plain sockets. Attributes
        /// missing from the root element make Attributes[...] null, and the small try blocks keep
        /// the earlier value.
        /// </summary>
        private void LoadEnvironment()
        {
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(mRootDir + "\\data\\VCEnv.cfg");
                System.Xml.XmlElement eRoot = (System.Xml.XmlElement)doc.FirstChild;
                // LocalMachine
                try
                {
                    mMyPort = Int32.Parse(eRoot.Attributes["port"].Value);
                }
                catch
                {
                }
                try
                {
                    mMyName = eRoot.Attributes["agentName"].Value;
                }
                catch
                {
                }
                // An empty or missing agentName falls back to the local DNS host name, and an
                // empty agentAddress falls back to the name DNS gives for mMyName.
                if (mMyName == null || mMyName.Length <= 0)
                {
                    mMyName = Dns.GetHostName();
                }
                try
                {
                    mMyFullName = eRoot.Attributes["agentAddress"].Value;
                }
                catch
                {
                }
                if (mMyFullName == null || mMyFullName.Length <= 0)
                {
                    IPHostEntry IPHost = System.Net.Dns.GetHostEntry(mMyName);
                    mMyFullName = IPHost.HostName;
                }

                // The first child of the root element gives the master's port and host; these have
                // no local try, so a missing one ends the whole load and skips every setting after
                // it.
                System.Xml.XmlElement eMaster = (System.Xml.XmlElement)eRoot.FirstChild;
                mPort = Int32.Parse(eMaster.Attributes["port"].Value);
                mServerName = eMaster.Attributes["host"].Value;

                // ReadLong gives 0 for a missing or unparsable value, and GetAttribute returns an
                // empty string for a missing attribute, so the flags below default to false.
                mSupportAgents = ReadLong(eRoot, "agentType");
                mSupportAgents2010 = ReadLong(eRoot, "agentType2010");
                mlogLevel = (int)ReadLong(eRoot, "logLevel");
                JobHistoryRetention = eRoot.HasAttribute("jobHistoryRetention") ? (int)ReadLong(eRoot, "jobHistoryRetention") : JobHistoryRetention;
                mNetLocation = eRoot.GetAttribute("netLocation");
                mIsIPv6 = eRoot.GetAttribute("isIPv6").Equals("true", StringComparison.OrdinalIgnoreCase);
                isChangeRWS = eRoot.GetAttribute("isChangeRWS").Equals("true", StringComparison.OrdinalIgnoreCase);
                isSendUser = eRoot.GetAttribute("isSendUser").Equals("true", StringComparison.OrdinalIgnoreCase);
                mDeleteAllRunningJobs = eRoot.GetAttribute("deleteAllRunningJobs").Equals("true", StringComparison.OrdinalIgnoreCase);
                mIsKillArchiveSer = eRoot.GetAttribute("isKillArchiveSer").Equals("true", StringComparison.OrdinalIgnoreCase);
                if (eRoot.HasAttribute("defLogin"))
                    _mdefaultlogin = eRoot.GetAttribute("defLogin");
                if (eRoot.HasAttribute("processWindowsInfo"))
                    ProcessWindowsInfo = eRoot.GetAttribute("processWindowsInfo");
                if (eRoot.HasAttribute("rcConfig"))
                    RCConfig = eRoot.GetAttribute("rcConfig");
                // An spsType that is not one of the enum names throws into the outer catch, so
                // version.txt and the socket settings are then not read.
                if (eRoot.HasAttribute("spsType"))
                    mSPSType = (SPSType)Enum.Parse(typeof(SPSType), eRoot.GetAttribute("spsType"));
                if (System.IO.File.Exists(mRootDataDir + "\\version.txt"))
                {
                    string[] lines = System.IO.File.ReadAllLines(mRootDataDir + "\\version.txt");
                    // Only a non-empty second line of version.txt replaces the default event
                    // source name.
                    if (lines.Length > 1 && lines[1].Length > 0)
                        mProductEvent = lines[1];
                }

                // These are read in order inside one try, so a missing attribute stops the rest:
                // with socketMode present but sslMode missing, certificatePath stays empty and the
                // server certificate name is not set.
                try
                {
                    this.socketMode = Int32.Parse(eRoot.Attributes["socketMode"].Value);
                    this.sslMode = Int32.Parse(eRoot.Attributes["sslMode"].Value);
                    this.certificatePath = eRoot.Attributes["certificatePath"].Value;

                    // A path without a drive separator is taken as relative to the data folder.
                    // Example: "server.pfx" becomes the root followed by \data\server.pfx.
                    if (!this.certificatePath.Contains(":\\"))
                    {
                        this.certificatePath = mRootDir + "\\data\\" + this.certificatePath;
                    }
                    
                    this.serverCertificateName = "ralmeno";
                }
                catch
                {
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns 0 when the attribute is missing or not a valid long.
        /// </summary>
        private static long ReadLong(System.Xml.XmlElement e, string name)
        {
            long value;
            return long.TryParse(e.GetAttribute(name), out value) ? value : 0;
        }

        ///<summary>
        /// Sets a setting of VCEnv.cfg and keeps it in force.
        ///</summary>
        public void ChangeEnvironment(string name, string value)
        {
            lock (typeof(ServiceEnvironment))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(mRootDir + "\\data\\VCEnv.cfg");
                doc.DocumentElement.SetAttribute(name, value);
                doc.Save(mRootDir + "\\data\\VCEnv.cfg");
            }
            LoadEnvironment();
        }

        public void SetEnvironment(string name, string value)
        {
            ChangeEnvironment(name, value);
        }

        /// <summary>
        /// Takes the executable path from the service's ImagePath and drops its last two
        /// components. Example: "\"C:\A\bin\x.exe\"" finds the backslash before x.exe at index 9,
        /// then the one before bin at index 5, giving "\"C:\A" and, after removing quotes, C:\A.
        /// </summary>
        private void GetRootDirectory()
        {
            string name = "DocAve Communication Service";
            ReplaceServiceName(ref name);
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + name,false);
            string szRootDir = (string)key.GetValue("ImagePath");
            int index = szRootDir.LastIndexOf('\\');
            if (index > 0)
            {
                index--;
                // The search starts one character before the last backslash and covers index
                // characters, that is, everything back to position 1.
                index = szRootDir.LastIndexOf('\\', index, index);
            }
            if (index > 0)
            {
                mRootDir = szRootDir.Substring(0, index).Replace("\"", "");
            }
            mRootBinDir = mRootDir + "\\bin";
            mRootDataDir = mRootDir + "\\data";
        }

        [Conditional("IBM")]
        private void ReplaceServiceNameForIBM(ref string name)
        {
            name = "TSMSP Communication";
        }

        [Conditional("DOCAVECE")]
        private void ReplaceServiceNameForDocaveCE(ref string name)
        {
            name = "RalmeNo - DocAve CE Client Service";
        }

        /// <summary>
        /// The body is empty, so the name passed in is used unchanged.
        /// </summary>
        private void ReplaceServiceName(ref string name)
        {
        }
    }

    public class AveConverter
    {
        /// <summary>Escapes text for an XML attribute or element.</summary>
        public static string textToXml(string text)
        {
            // SecurityElement.Escape replaces the five XML special characters with entities; null
            // is treated as empty text.
            return System.Security.SecurityElement.Escape(text ?? string.Empty);
        }

        // small endian -> big endian 数据模式转化
        public static int ToBigBytes(int a, byte[] buf, int offset)
        {
            buf[offset + 3] = (byte)a;
            a >>= 8;
            buf[offset + 2] = (byte)a;
            a >>= 8;
            buf[offset + 1] = (byte)a;
            a >>= 8;
            buf[offset] = (byte)a;
            a >>= 8;
            return 4;
        }

        // small endian -> big endian 数据模式转化
        public static int ToBigBytes(uint a, byte[] buf, int offset)
        {
            buf[offset + 3] = (byte)a;
            a >>= 8;
            buf[offset + 2] = (byte)a;
            a >>= 8;
            buf[offset + 1] = (byte)a;
            a >>= 8;
            buf[offset] = (byte)a;
            a >>= 8;
            return 4;
        }

        // big endian -> small endian 数据模式转化
        public static int ToBigInt(byte[] buf, int offset)
        {
            int b = 0;
            for (int i = 0; i < 4; i++)
            {
                b <<= 8;
                b += (((int)buf[offset++]) & 0xff);
            }
            return b;
        }

        /// <summary>The eight bytes of a long, most significant first.</summary>
        public static byte[] LongToBytes(long a)
        {
            byte[] buf = new byte[8];
            ToBigBytes((int)(a >> 32), buf, 0);
            ToBigBytes((int)a, buf, 4);
            return buf;
        }

        /// <summary>The long of eight bytes, most significant first (the inverse of LongToBytes).</summary>
        public static long BytesToLong(byte[] buf, int offset)
        {
            return ((long)ToBigInt(buf, offset) << 32) | ToBigUint(buf, offset + 4);
        }

        // big endian -> small endian 数据模式转化
        public static uint ToBigUint(byte[] buf, int offset)
        {
            uint b = 0;
            for (int i = 0; i < 4; i++)
            {
                b <<= 8;
                b += (((uint)buf[offset++]) & 0xff);
            }
            return b;
        }
    }
}
