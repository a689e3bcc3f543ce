/*
 * Wraps an already connected TCP socket in an SslStream so that FSDLNetwork framing runs over TLS,
 * as either server or client. WrapExistConnection first decides from the peer address whether the
 * relaxed validation callback applies. It then loads the process-wide certificate once through
 * InitX509Cert, and InitSSLStream builds the stream and runs the handshake. The static
 * localCertificate and certCollection are shared by every instance and by the validation
 * callbacks, so InitX509Cert has to run before any handshake. After setup, timeouts, sends,
 * receives and shutdown go to the SslStream instead of the raw socket.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using AveTrustedIPList = Ralmeno.Common.TrustedIPList;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;


namespace RalmeNo.FileShare
{
    public class AveFSDLSSLNetwork : FSDLNetwork
    {
        /// <summary>
        /// Null until InitSSLStream runs; the timeout properties, SendDataBlock and SafeReceive all
        /// dereference it.
        /// </summary>
        SslStream sslStream;
        /// <summary>
        /// Set only after a load completes without error, so a failed load is tried again on the
        /// next connection.
        /// </summary>
        private static bool isInit = false;
        private static X509Certificate2 localCertificate;
        /// <summary>
        /// True when AveTrustedIPList.Check accepts the peer address; any exception while reading
        /// the remote endpoint leaves it false.
        /// </summary>
        private bool noCheck;
        /// <summary>
        /// In SelfProvide mode this holds only localCertificate; otherwise it holds the
        /// LocalMachine My-store certificates whose serial number matches it. Element 0 serves as
        /// the server certificate, and the whole set is offered as client certificates.
        /// </summary>
        private static X509Certificate2Collection certCollection;

        public override int SendTimeOut
        {
            get
            {
                return this.sslStream.WriteTimeout;
            }
            set
            {
                this.sslStream.WriteTimeout = value;
            }
        }

        public override int ReceiveTimeOut
        {
            get
            {
                return this.sslStream.ReadTimeout;
            }
            set
            {
                this.sslStream.ReadTimeout = value;
            }
        }


        /// <summary>
        /// isServer picks AuthenticateAsServer or AuthenticateAsClient. Errors from InitSSLStream
        /// reach the caller, and AveTrustedIPList.AddTrustedIP records the peer address only after
        /// the handshake has returned.
        /// </summary>
        public static FSDLNetwork WrapExistConnection(Socket socket, Boolean isServer)
        {
            AveFSDLSSLNetwork tmpNework = new AveFSDLSSLNetwork();
            tmpNework.m_socket = socket;
            IPEndPoint iep = null;
            try
            {
                iep = (IPEndPoint)socket.RemoteEndPoint;
                // hack: look up trusted IP.
                tmpNework.noCheck = AveTrustedIPList.Check(iep.Address);
            }
            catch
            {
                tmpNework.noCheck = false;
            }

            // Must come before InitSSLStream, which reads localCertificate and certCollection.
            InitX509Cert();
            try
            {
                tmpNework.InitSSLStream(isServer);

                // hack: record trusted IP.
                AveTrustedIPList.AddTrustedIP(iep.Address);
            }
            catch (Exception e)
            {
                throw e;
            }
            return tmpNework;
        }

        /// <summary>
        /// Loads the certificate at certificatePath into the static fields once per process.
        /// SelfProvide mode opens the file with a password and uses it directly. Other modes open
        /// it without a password and then search the LocalMachine personal store by its serial
        /// number, so the handshake uses the store entries rather than the file object.
        /// </summary>
        private static void InitX509Cert()
        {
            if (!isInit)
            {
                try
                {
                    if (FSDLNetwork.socketMode == (int)FSDLNetworkEncriptionMode.SelfProvide)
                    {
                        // hack: use local certificate
                        localCertificate = new X509Certificate2(FSDLNetwork.certificatePath, "<certificate-password>", X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                        certCollection = new X509Certificate2Collection{localCertificate};
                    }
                    else
                    {
                        localCertificate = new X509Certificate2(FSDLNetwork.certificatePath, (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                        
                        X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                        store.Open(OpenFlags.ReadOnly);
                        // With validOnly false, matches are returned even if the chain does not
                        // validate; an empty result makes certCollection[0] in InitSSLStream
                        // throw.
                        certCollection = store.Certificates.Find(X509FindType.FindBySerialNumber, localCertificate.GetSerialNumberString(), false);
                    }
                    isInit = true;
                }
                catch (Exception e)
                {
                    // Resetting the flag lets the next connection retry the load; the rethrow
                    // makes WrapExistConnection fail.
                    isInit = false;
                    throw e;
                }
            }
        }

        /// <summary>
        /// Prefers a NetworkStream over the given socket. If that constructor throws, it opens a
        /// new TcpClient connection to the same remote endpoint and replaces the caller's socket
        /// through the ref parameter, which is why InitSSLStream passes m_socket by reference. If
        /// both attempts fail it returns null, and the SslStream constructor then throws.
        /// </summary>
        private Stream GetNetworkStream(ref Socket socket)
        {
            Stream nStream = null;
            try
            {
                nStream = new NetworkStream(socket);
            }
            catch
            {
                TcpClient client = null;
                try
                {
                    client = new TcpClient(socket.RemoteEndPoint.AddressFamily);
                    client.Connect((IPEndPoint)socket.RemoteEndPoint);
                    nStream = client.GetStream();
                    socket = client.Client;
                }
                catch
                {
                    nStream = null;
                }
            }
            return nStream;
        }

        /// <summary>
        /// Picks the validation callback, builds the SslStream and runs the handshake
        /// synchronously. On the server side a client certificate is required (second argument
        /// true) and revocation is not checked by the handshake itself (last argument false). Every
        /// failure is wrapped in an Exception whose message is InitSSLStream error.
        /// </summary>
        private void InitSSLStream(Boolean IsServer)
        {
            try
            {
                // Outside SelfProvide mode both callbacks end up in ValidateServerCertificate, so
                // noCheck by itself does not relax validation.
                if (noCheck || FSDLNetwork.socketMode == (int)FSDLNetworkEncriptionMode.SelfProvide)
                {
                    sslStream = new SslStream(GetNetworkStream(ref m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificateTrusted));
                }
                else
                {
                    sslStream = new SslStream(GetNetworkStream(ref m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificate));
                }

                if (IsServer)
                {
                    if (FSDLNetwork.socketMode == (int)FSDLNetworkEncriptionMode.SelfProvide)
                    {
                        sslStream.AuthenticateAsServer(localCertificate, true, SslProtocols.Default, false);
                    }
                    else
                    {
                        sslStream.AuthenticateAsServer(certCollection[0], true, SslProtocols.Default, false);
                    }
                }
                else
                {
                    try
                    {
                        // serverCertificateName is the target host name that the server
                        // certificate is checked against.
                        sslStream.AuthenticateAsClient(FSDLNetwork.serverCertificateName, certCollection, SslProtocols.Default, false);
                    }
                    catch
                    {
                        // An SslStream whose handshake failed cannot be authenticated again, so a
                        // second stream is built with the same choice of callback and the
                        // handshake is retried once. A second failure goes to the outer catch.
                        if (noCheck || FSDLNetwork.socketMode == (int)FSDLNetworkEncriptionMode.SelfProvide)
                        {
                            sslStream = new SslStream(GetNetworkStream(ref m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificateTrusted));
                        }
                        else
                        {
                            sslStream = new SslStream(GetNetworkStream(ref m_socket), false, new RemoteCertificateValidationCallback(ValidateServerCertificate));
                        }
                        sslStream.AuthenticateAsClient(FSDLNetwork.serverCertificateName, certCollection, SslProtocols.Default, false);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("InitSSLStream error.",e);
            }
        }

        /// <summary>
        /// Serves as the callback on both the server and the client side. It accepts a peer only
        /// when three conditions hold: the platform reported no error or only a name mismatch,
        /// CheckCA finds a shared authority key identifier, and rebuilding the remote chain under
        /// the revocation policy from sslMode leaves no status entries. Any other policy error,
        /// such as a missing remote certificate, returns false.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Status checking 
            if (sslPolicyErrors == SslPolicyErrors.None || sslPolicyErrors == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                #region Compare Certificate CA
                if (!CheckCA(localCertificate, chain))
                {
                    return false;
                }
                #endregion

                X509Certificate2 certificate2 = (X509Certificate2)certificate;
                // Revocation is checked on every element. An sslMode value other than 0, 1 or 2
                // leaves the chain's existing RevocationMode in place.
                chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                if (FSDLNetwork.sslMode == 0)
                {
                    // 0: no revocation check
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                }
                else if (FSDLNetwork.sslMode == 1)
                {
                    // 1: offline revocation check
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
                }
                else if (FSDLNetwork.sslMode == 2)
                {
                    // 2: online revocation check
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                }

                // The 30-second timeout bounds online revocation and issuer fetches;
                // VerificationTime is reset to now before the rebuild.
                chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30);
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                chain.ChainPolicy.VerificationTime = DateTime.Now;
                try
                {
                    // Any status entry rejects the peer, for example an unknown revocation status
                    // in Online mode, and so does an exception from Build.
                    if (chain.Build(certificate2) && chain.ChainStatus.Length == 0)
                    {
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
        /// In SelfProvide mode any remote certificate is accepted without inspection; every other
        /// mode defers to ValidateServerCertificate.
        /// </summary>
        public static bool ValidateServerCertificateTrusted(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (FSDLNetwork.socketMode == (int)FSDLNetworkEncriptionMode.SelfProvide)
            {
                return true;
            }
            return ValidateServerCertificate(sender, certificate, chain, sslPolicyErrors);
        }
        
        /// <summary>
        /// This function will judge the trust relationship bettween local certifcate, 
        /// if local and remote certificates have the same root CA then two certificates has trust relationship
        /// otherwise these is no trust relationship
        /// </summary>
        /// <param name="localCertificate">Local certificate</param>
        /// <param name="remoteChain">Chain from Remote certificate</param>
        /// <returns>if local and remote certificates have the same root CA then two certificates has trust relationship
        /// otherwise these is no trust relationship
        /// </returns>
        public static bool CheckCA(X509Certificate localCertificate, X509Chain remoteChain)
        {
            // Stays false unless an exact byte match is found, so a local chain that fails to
            // build always yields false.
            bool isMatchCA = false;
            // The cast throws InvalidCastException for a plain X509Certificate; the callers here
            // pass the static X509Certificate2.
            X509Certificate2 certificate2 = (X509Certificate2)localCertificate;
            X509Chain localChain = new X509Chain();
            
            List<byte[]> localCASubject = new List<byte[]>();
            X509Extension extension = null;
            //this chain(localChain) is element that need for comparing with remoteChain(chain) elements
            localChain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            localChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            localChain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30);
            localChain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
            // Revocation is skipped for the local chain, but any other status entry, such as a
            // root missing from the machine store, stops the comparison and yields false.
            if (localChain.Build(certificate2) && localChain.ChainStatus.Length == 0)
            {
                // Collects the raw extension bytes of every local element that carries the
                // extension; a self-signed root without it adds nothing.
                for (int i = 0; i < localChain.ChainElements.Count; i++)
                {
                    //2.5.29.35 AuthorityKeyIdentifier code (OID)
                    extension = localChain.ChainElements[i].Certificate.Extensions["2.5.29.35"];
                    if (extension != null)
                    {
                        localCASubject.Add(extension.RawData);
                    }
                }

                // Compares each remote element's extension bytes with each local value, and the
                // first exact match ends both loops. Example: for a local chain leaf,
                // intermediate, root, the leaf's value names the intermediate's key. A remote leaf
                // issued by that same intermediate carries identical bytes, so isMatchCA becomes
                // true.
                for (int j = 0; j < remoteChain.ChainElements.Count; j++)
                {
                    if (isMatchCA)
                    {
                        break;
                    }
                    extension = remoteChain.ChainElements[j].Certificate.Extensions["2.5.29.35"];
                    if (extension != null)
                    {
                        //get remote root ca data
                        byte[] rCA = extension.RawData;
                        foreach (byte[] lCA in localCASubject)
                        {
                            if (isMatchCA)
                            {
                                break;
                            }
                            if (lCA.Length > 0)
                            {
                                if (lCA.Length == rCA.Length)
                                {
                                    // i reaches lCA.Length only when no byte differed.
                                    int i = 0;
                                    for (i = 0; i < lCA.Length; i++)
                                    {
                                        if (lCA[i] != rCA[i])
                                        {
                                            break;
                                        }
                                    }
                                    if (i == lCA.Length)
                                    {
                                        isMatchCA = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return isMatchCA;
        }

        /// <summary>
        /// Closes the SslStream before the socket; the try block then repeats Shutdown and Close,
        /// and if that throws, Close is called again.
        /// </summary>
        public override void Shutdown()
        {
            if (null != this.sslStream) { this.sslStream.Close(); }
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

        public override void ShutdownSend()
        {
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Shutdown(SocketShutdown.Send);
            }
        }

        public override void ShutdownReceive()
        {
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Shutdown(SocketShutdown.Receive);
            }
        }

        /// <summary>
        /// Unlike Shutdown, this closes the socket without a socket Shutdown call, and only while
        /// the socket reports Connected.
        /// </summary>
        public override void CloseInternalSocket()
        {
            if (null != this.sslStream) { this.sslStream.Close(); }
            if (null != this.m_socket && this.m_socket.Connected)
            {
                this.m_socket.Close();
            }
        }

        /// <summary>
        /// Sends the header area plus DataSize payload bytes from the start of Buffer in one
        /// encrypted write; for example, a 3-byte payload sends 3 + TYPE_CAP + DATASIZE_CAP bytes.
        /// </summary>
        public override void SendDataBlock(AveFSDLDataBlock dataBlock)
        {
            this.sslStream.Write(dataBlock.Buffer, 0, dataBlock.DataSize + AveFSDLDataBlock.TYPE_CAP + AveFSDLDataBlock.DATASIZE_CAP); // SSL support
        }

        /// <summary>
        /// Override of SafeReceive(byte[] buffer, int offset, int length) 
        /// in super class FSDLNetwork, reading from the SSL stream
        /// </summary>
        /// <param name="buffer">Byte array</param>
        /// <param name="offset">Byte buffer offset </param>
        /// <param name="length">Byte buffer length </param>
        protected override void SafeReceive(byte[] buffer, int offset, int length)
        {
            // i counts zero-byte reads over the whole call and is never reset by a successful
            // read, so the tenth one throws after nine 100 ms sleeps. Example: a 16-byte request
            // answered with 10, then 0, then 6 bytes sleeps once and ends with totalReceived 16.
            int i = 0; // SSL support
            int tmpReceived = 0;
            int totalReceived = 0;
            while (totalReceived < length)
            {
                // SSL support
                tmpReceived = this.sslStream.Read(buffer, offset + totalReceived, length - totalReceived);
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
                // SSL support - End
                totalReceived += tmpReceived;
            }
        }
    }
}
