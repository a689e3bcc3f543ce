/*
 * Sends text messages to a local listener over one TCP connection: StartClient connects to the
 * loopback address of the family EventConfig selects, SendMessage frames and writes a message, and
 * StopClient closes the connection.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;
using Microsoft.Win32;

namespace Ralmeno.Replicator.EventHandler
{
    /// <summary>
    /// Listener communicate with handler is through the tcp
    /// </summary>
    class EventNetWork
    {
        private int mPort;

        private TcpClient mClient;

        public EventNetWork(int port)
        {
            mPort = port;
        }
        
        /// <summary>
        /// On a failed connect mClient is set to null, so later SendMessage calls return false
        /// without throwing.
        /// </summary>
        public void StartClient()
        {
            IPAddress ip = IPAddress.Loopback;
            if (EventConfig.IsIPV6)
            {
                mClient = new TcpClient(AddressFamily.InterNetworkV6);
                ip = IPAddress.IPv6Loopback;
            }
            else
            {
                mClient = new TcpClient(AddressFamily.InterNetwork);
                ip = IPAddress.Loopback;
            }
            
            try
            {
                mClient.Connect(ip, mPort);
            }
            catch (Exception ex)
            {
                mClient = null;
                EventTracer.Error(ex.Message + "  " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Send message to listener
        /// </summary>
        public bool SendMessage(string message, out string exceptionMessage)
        {
            // Each message is framed as byte 0x80, its UTF-8 bytes, then 0x00, so a message
            // containing U+0000 puts a 0x00 byte before the real terminator. Failures return false
            // with the reason in exceptionMessage instead of throwing.
            if (mClient == null)
            {
                exceptionMessage = "TcpClient is null. Message:" + message;
                return false;
            }
            try
            {
                byte[] head = new byte[] { 0x80 };
                mClient.GetStream().Write(head, 0, 1);

                byte[] bMessage = System.Text.Encoding.UTF8.GetBytes(message);
                mClient.GetStream().Write(bMessage, 0, bMessage.Length);

                // The terminator has its own one-byte buffer, so an empty message is sent as 80 00.
                byte[] tail = new byte[] { 0x00 };
                mClient.GetStream().Write(tail, 0, 1);
                mClient.GetStream().Flush();
            }
            catch (Exception ex)
            {
                exceptionMessage = "Can not send message to listener." + ex;
                return false;
            }
            exceptionMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Does nothing when connecting failed; errors while closing go only to the Debug trace.
        /// </summary>
        public void StopClient()
        {
            try
            {
                if (mClient != null)
                {
                    mClient.Close();
                }
            }
            catch (Exception ex)
            {
                EventTracer.Debug("Stop Client Error:" + ex.Message + "  " + ex.StackTrace);
            }
        }
    }//end of class EventNetWork
}
