/*
 * Provides a message channel over a plain TCP socket and serves as the base class for the SSL
 * version. Connect resolves a host and opens a socket, and WrapExistConnection keeps the socket
 * raw or hands it to AveFSDLSSLNetwork, depending on socketMode as read once in the static
 * constructor. Data moves as AveFSDLDataBlock frames made of a header of TYPE_CAP plus
 * DATASIZE_CAP bytes and a payload. ReceiveDataBlock reads these through the virtual SafeReceive
 * and carries a one-byte look-ahead type across calls in nextType and m_bCached, so receives on
 * one instance depend on the frames that came before.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace RalmeNo.FileShare
{
    public class FSDLNetwork
    {
        protected static readonly int BUFFER_SIZE = 1024;
        protected static readonly byte[] MESSAGE_ENDFLAG = new byte[1];

        protected Socket m_socket = null;

        protected byte[] m_buffer = new byte[BUFFER_SIZE];
        /// <summary>
        /// Holds the type byte read ahead after a NextBlockCached frame; the next ReceiveDataBlock
        /// puts it at Buffer[0] and reads one header byte fewer.
        /// </summary>
        protected byte[] nextType = new byte[1];
        protected bool m_bCached;

        /// <summary>
        /// The encription mode for socket 0: None 1: Self developed 2: X509 certification
        /// </summary>
        protected static int socketMode;
        /// <summary>
        /// Read by AveFSDLSSLNetwork.ValidateServerCertificate to choose the revocation mode.
        /// </summary>
        protected static int sslMode;
        protected static string certificatePath;
        /// <summary>
        /// Used as the target host name in the client handshake.
        /// </summary>
        protected static string serverCertificateName;
        /// <summary>
        /// Makes Connect use only IPv6 addresses when true and only IPv4 addresses when false.
        /// </summary>
        public static bool mIsIPv6;
        
        /// <summary>
        /// Runs once before the class is first used. All instances and AveFSDLSSLNetwork read these
        /// values, so a changed environment takes effect only in a new process.
        /// </summary>
        static FSDLNetwork()
        {
            FSDLServiceEnvironment _env = new FSDLServiceEnvironment();
            _env.initialize();
            socketMode = _env.SocketMode;
            sslMode = _env.SSLMode;
            certificatePath = _env.CertificatePath;
            serverCertificateName = _env.ServerCertificateName;
            mIsIPv6 = _env.mIsIPv6;
        }

        protected FSDLNetwork()
        {
            m_bCached = false;
        }

        /// <summary>
        /// Milliseconds on the raw socket; AveFSDLSSLNetwork redirects this to its SslStream.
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

        /// <summary>
        /// Counts bytes waiting at the socket level, which on an SSL connection are encrypted bytes
        /// rather than readable payload.
        /// </summary>
        public int Available
        {
            get
            {
                return m_socket.Available;
            }
        }

        /// <summary>
        /// Takes the first resolved address of the family that mIsIPv6 selects. With no such
        /// address, Addr stays null and the IPEndPoint constructor throws. Every failure is
        /// rethrown as a new Exception that keeps only the message.
        /// </summary>
        public static FSDLNetwork Connect(string host, int port)
        {
            try
            { 
                IPHostEntry tmpIpHost = null;
                //Fot IPv4,when hostName is "LocalHost", it connot Resolve 

                if (mIsIPv6)
                {
                     //for ipv6 when hostName is "LocalHost"
                    //should convert hostname to IPAddress,then use Dns.GetHostEntry(IPAddress or hostname) to get dns info.
                    if (host.Equals("127.0.0.1", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // The IPv6 loopback replaces the IPv4 literal, so the lookup can return an
                        // address of the IPv6 family.
                        host = "::1";
                    }
                    tmpIpHost = Dns.GetHostEntry(host);
                }
                else
                {
                    tmpIpHost = Dns.GetHostByName(host);
                }
                AddressFamily addrClass = AddressFamily.InterNetwork;
                  
                if (mIsIPv6)
                {
                    addrClass = AddressFamily.InterNetworkV6;
                }
                IPAddress Addr = null;
                foreach (IPAddress tmpAddr in tmpIpHost.AddressList)
                {
                    if (tmpAddr.AddressFamily == addrClass)
                    {
                        Addr = tmpAddr;
                        break; //just use the first address
                    }
                }
                IPEndPoint iep = new IPEndPoint(Addr, port);
                Socket s = new Socket(addrClass, SocketType.Stream, ProtocolType.Tcp);
                s.Connect(iep);

                if (socketMode != (int)FSDLNetworkEncriptionMode.None)
                {
                    // SSL support SSL on mode other none
                    return AveFSDLSSLNetwork.WrapExistConnection(s, false);
                }
                else
                {
                    return FSDLNetwork.WrapExistConnection(s);
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// In any mode other than None, this form takes the server role, while Connect wraps its
        /// socket as a client.
        /// </summary>
        public static FSDLNetwork WrapExistConnection(Socket socket)
        {
            // SSL support SSL on mode other none
            if (socketMode != (int)FSDLNetworkEncriptionMode.None)
            {
                return AveFSDLSSLNetwork.WrapExistConnection(socket, true);
            }
            else
            {
                IPEndPoint iep = (IPEndPoint)socket.RemoteEndPoint;
                FSDLNetwork tmpNework = new FSDLNetwork();
                tmpNework.m_socket = socket;
                return tmpNework;
            }
        }


        public virtual void Shutdown()
        {
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Shutdown(SocketShutdown.Both);
                this.m_socket.Close();
            }
            try
            {
                this.m_socket.Shutdown(SocketShutdown.Both);
                this.m_socket.Close();
            }
            catch
            {
                this.m_socket.Close();
            }
        }

        public virtual void ShutdownSend()
        {
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Shutdown(SocketShutdown.Send);
            }
        }

        public virtual void ShutdownReceive()
        {
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Shutdown(SocketShutdown.Receive);
            }
        }

        public virtual void CloseInternalSocket()
        {
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Close();
            }
        }

        /// <summary>
        /// Encodes the string as UTF-8 after a reserved header area, so the whole buffer goes out
        /// in one write. Example: "abc" gives DataSize 3 and sends 3 + TYPE_CAP + DATASIZE_CAP
        /// bytes.
        /// </summary>
        public void SendMessage(string message)
        {
            byte[] binaryMessage = null;
            AveFSDLDataBlock block = null;
            // SSL support by add 16 bytes, we can't write cource code like bellow
            // binaryMessage = new byte[System.Text.Encoding.UTF8.GetByteCount(message)];
            binaryMessage = new byte[System.Text.Encoding.UTF8.GetByteCount(message) + AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP];
            System.Text.Encoding.UTF8.GetBytes(message, 0, message.Length, binaryMessage, AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP);

            block = AveFSDLDataBlock.CreateSendingBlock(binaryMessage); // SSL support
            block.DataSize = binaryMessage.Length - AveFSDLDataBlock.TYPE_CAP - AveFSDLDataBlock.DATASIZE_CAP; // SSL support
            block.Type = 80; // SSL support

            this.SendDataBlock(block);
        }

        /// <summary>
        /// Reads one whole frame, taking account of a look-ahead byte left by an earlier
        /// NextBlockCached frame, and decodes it with RetrieveString.
        /// </summary>
        public string ReceiveMessage()
        {
            AveFSDLDataBlock block = AveFSDLDataBlock.CreateSendingBlock();
            this.ReceiveDataBlock(ref block);

            return block.RetrieveString();
        }

        public virtual void SendDataBlock(AveFSDLDataBlock dataBlock)
        {
            this.m_socket.Send(dataBlock.Buffer, 0, dataBlock.DataSize + AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP, SocketFlags.None);
        }

        /// <summary>
        /// The size check uses DataSize once the header bytes are in Buffer. Larger payloads get a
        /// new buffer of DataSize + 2 × (TYPE_CAP + DATASIZE_CAP) bytes, into which the first 65536
        /// old bytes, header included, are copied. This copy requires the incoming Buffer to hold
        /// at least 65536 bytes.
        /// </summary>
        public void ReceiveDataBlock(ref AveFSDLDataBlock dataBlock)
        {
            if (this.m_bCached == false)
            {
                SafeReceive(dataBlock.Buffer, 0, AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP); // SSL support
            }
            else
            {
                dataBlock.Buffer[0] = nextType[0];
                SafeReceive(dataBlock.Buffer, 1, (AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP -1)); // SSL support
            }
            
            // Added for big data retriving, up to service side
            // 65520 = 65536 (64KB) - 16 (TYPE_CAP + DATASIZE_CAP)
            if (dataBlock.DataSize <= (65536 - (AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP)))
            {
                SafeReceive(dataBlock.Buffer, AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP, dataBlock.DataSize); // SSL support
            }
            else    // big data
            {
                byte[] OriginalBuffer = new byte[(65536)];  // 64KB
                Array.Copy(dataBlock.Buffer, 0, OriginalBuffer, 0, OriginalBuffer.Length);

                // 32 = 16 (AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP) * 2
                dataBlock.Buffer = new byte[dataBlock.DataSize + (AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP) * 2];
                Array.Copy(OriginalBuffer, 0, dataBlock.Buffer, 0, OriginalBuffer.Length);
                SafeReceive(dataBlock.Buffer, AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP, dataBlock.DataSize); // SSL support
            }

            // Added for handshake, SSL support
            if (dataBlock.Type < 96 && dataBlock.Type >= 90
                && dataBlock.Type != 93)
            {
                // Types 90 to 95 except 93 move up by 10, so 90 becomes 100 and 95 becomes 105; 93
                // and all other values pass through unchanged.
                dataBlock.Type += 10;
            }

            // A NextBlockCached frame is followed by the next frame's type byte, which is read
            // now, reused as Buffer[0] of the next call, and exposed by PeekNextBlockType.
            if (dataBlock.Type == (byte)AveDataBlockType.NextBlockCached)
            {
                SafeReceive(this.nextType, 0, this.nextType.Length);
                this.m_bCached = true;
            }
            // Switches back to reading the full header on the next call.
            if (dataBlock.Type == (byte)AveDataBlockType.NextBlockNotCached)
            {
                this.m_bCached = false;
            }

        }

        /// <summary>
        /// Reads raw bytes outside any frame; it returns length because SafeReceive either fills
        /// the whole range or throws.
        /// </summary>
        public int ReceiveBinary(byte[] buffer, int offset, int length)
        {
            this.SafeReceive(buffer, offset, length);
            return length;
        }

        /// <summary>
        /// Meaningful only after a NextBlockCached frame; otherwise it returns 0 or the byte from
        /// an earlier look-ahead.
        /// </summary>
        public byte PeekNextBlockType()
        {
            return this.nextType[0];
        }

        // SSL support Add error handling 
        protected virtual void SafeReceive(byte[] buffer, int offset, int length)
        {
            // As in the SSL override, i counts zero-byte receives over the whole call, so the
            // tenth one throws; a receive timeout from the socket surfaces as its own exception.
            int i = 0;
            int tmpReceived = 0;
            int totalReceived = 0;
            while (totalReceived < length)
            {
                tmpReceived = this.m_socket.Receive(buffer, offset + totalReceived, length - totalReceived, SocketFlags.None);
                if (tmpReceived < 0) { throw new Exception("Read data from a closed connection."); }
                else if (0 == tmpReceived)
                {
                    if ((++i) == 10) 
                    {
                        // close connection
                        throw new Exception("Read data from a closed connection.");
                    }
                    System.Threading.Thread.Sleep(100);
                }
                totalReceived += tmpReceived;
            }
        }
    }
}
