/*
 * Relays one job's traffic after the sender and the receiver have been paired. run sends each side
 * a length-prefixed Confirm and swaps one opening block each way. It then copies framed blocks
 * from sender to receiver until an end marker, relaying a confirm backwards when a block asks for
 * one, and passes a closing block back. mPair.mStatus records each step for the monitoring dump.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Management;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.Net.Sockets;
using System.DirectoryServices;
using System.Security.Principal;

using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using Ralmeno.NA2007;

namespace Ralmeno.Service
{
    public class ForwardDataThread
    {
        public const int CMDataBlock_DATA_BLOCK_HEADER_LEN = 9;
        /// <summary>
        /// One buffer serves every frame, so a sender block body holds at most 131072 - 9 = 131063
        /// bytes and a receiver block body at most 131072 - 16 = 131056.
        /// </summary>
        public const int CMDataBlock_DATA_BLOCK_SIZE = 128 * 1024;
        public const int AveDataBlock_DATA_BLOCK_HEADER_LEN = 16;

        string mJobId;
        AveNetwork mSenderAveNetwork;
        AveNetwork mReceiverAveNetwork;
        AveNetworkWrapperPair mPair;

        public ForwardDataThread(AveNetworkWrapperPair pair)
        {
            this.mJobId = pair.mJobId;
            this.mSenderAveNetwork = pair.mSender.mAveNetwork;
            this.mReceiverAveNetwork = pair.mReceiver.mAveNetwork;
            this.mPair = pair;
        }

        public void run()
        {
            try
            {
                AAUtil.Trace("ForwardDataThread started. " + mJobId);
                mPair.mStatus = 0;

                // The receiver is told first, then the sender; after that the sender's opening
                // block reaches the receiver before the receiver's reply is read.
                SendOpenConnectionMessage(mReceiverAveNetwork, mJobId);
                AAUtil.Trace("Send open connection message with APVCService to Receiver. " + mJobId);
                mPair.mStatus = 1;
                SendOpenConnectionMessage(mSenderAveNetwork, mJobId);
                AAUtil.Trace("Send open connection message with APVCService to Sender. " + mJobId);

                byte[] buf = new byte[CMDataBlock_DATA_BLOCK_SIZE];
                mPair.mStatus = 2;
                int readLen = ReadCMDataBlockBuffer(mSenderAveNetwork, buf);
                AAUtil.Trace("Read open connection datablock from Sender. " + mJobId);
                mPair.mStatus = 3;
                mReceiverAveNetwork.SendBinary(buf, 0, readLen);
                AAUtil.Trace("Send open connection datablock to Receiver. " + mJobId);
                mPair.mStatus = 4;
                readLen = ReadAveDataBlockBuffer(mReceiverAveNetwork, buf);
                AAUtil.Trace("Read open connection datablock from Receiver. " + mJobId);
                mPair.mStatus = 5;
                mSenderAveNetwork.SendBinary(buf, 0, readLen);
                AAUtil.Trace("Send open connection datablock to Sender. " + mJobId);

                AAUtil.Trace("Start forward data. " + mJobId);
                mPair.mStatus = 6;
                while (true)
                {
                    // Each iteration moves one whole block; byte 0 is the block type, and the
                    // value at offset 1 is logged as its serial number.
                    int recvLen = ReadCMDataBlockBuffer(mSenderAveNetwork, buf);
                    int index = AveConverter.ToBigInt(buf, 1);
                    AAUtil.Trace("Read DataBlock from sender serialNo: " + index);

                    mReceiverAveNetwork.SendBinary(buf, 0, recvLen);
                    AAUtil.Trace("Write DataBlock to receiver serialNo: " + index);

                    // Type 205 asks for acknowledgement. The block has already gone out, so the
                    // receiver's reply is read and only traced, and a fixed success confirm goes
                    // to the sender.
                    if (buf[0] == 205)
                    {
                        AAUtil.Trace("APVCService find need confirm DataBlock");
                        String mess = ReadConfirmMessage(mReceiverAveNetwork);
                        AAUtil.Trace("APVCService read confirm message from receiver: " + mess);
                        SendConfirmMessage(mSenderAveNetwork);
                        AAUtil.Trace("APVCService have send confirm message to sender. ");
                    }

                    if (buf[0] == 204)
                    {
                        break;
                    }
                }
                mPair.mStatus = 7;

                // After the end block, the receiver's closing block goes back to the sender.
                // Removing the entry lets a later connection with the same job id start a fresh
                // pair.
                int readLen2 = ReadAveDataBlockBuffer(mReceiverAveNetwork, buf);
                mSenderAveNetwork.SendBinary(buf, 0, readLen2);

                mReceiverAveNetwork.Shutdown();
                mSenderAveNetwork.Shutdown();

                AAUtil.Trace("End forward data. " + mJobId);

                lock (AgentToAgentCommunication.mConnections)
                {
                    AgentToAgentCommunication.mConnections.Remove(mJobId);
                    AAUtil.Trace("Remove end pair. " + mJobId);
                }
            }
            catch (Exception e)
            {
                mPair.mStatus = 8;
                AAUtil.Trace(e, "ForwardDataThread exception: " + e.Message);

            }
            finally
            {
                // Each shutdown is guarded separately, so a failure on one still closes the other;
                // after an exception this is the only socket cleanup.
                try
                {
                    mSenderAveNetwork.Shutdown();
                }
                catch
                {
                }
                try
                {
                    mReceiverAveNetwork.Shutdown();
                }
                catch
                {
                }
            }
            mPair.mStatus = 9;
        }

        #region common method

        /// <summary>
        /// Reads a length read by AveConverter.ToBigInt from four bytes, then that many UTF-8
        /// bytes. A negative length throws; zero returns an empty string.
        /// </summary>
        public static String ReadConfirmMessage(AveNetwork network)
        {
            byte[] lenBuf = new byte[4];
            SafeReceive(network, lenBuf, 0, lenBuf.Length);
            int len = AveConverter.ToBigInt(lenBuf, 0);
            if (len < 0)
            {
                throw new Exception("Invalid confirm message length: " + len);
            }
            byte[] text = new byte[len];
            SafeReceive(network, text, 0, text.Length);
            return System.Text.Encoding.UTF8.GetString(text);
        }

        /// <summary>
        /// Example: a value of 1000 at offset 5 of the 9-byte header reads 1000 more bytes into
        /// buf[9..1008] and returns 1009. A length that would overrun buf throws before any body
        /// byte is read.
        /// </summary>
        public static int ReadCMDataBlockBuffer(AveNetwork socket, byte[] buf)
        {
            SafeReceive(socket, buf, 0, CMDataBlock_DATA_BLOCK_HEADER_LEN);
            int bodyLen = AveConverter.ToBigInt(buf, 5);
            if (bodyLen < 0 || bodyLen > buf.Length - CMDataBlock_DATA_BLOCK_HEADER_LEN)
            {
                throw new Exception("Invalid data block length: " + bodyLen);
            }
            if (bodyLen > 0)
            {
                SafeReceive(socket, buf, CMDataBlock_DATA_BLOCK_HEADER_LEN, bodyLen);
            }
            return CMDataBlock_DATA_BLOCK_HEADER_LEN + bodyLen;
        }

        /// <summary>
        /// Same framing with a 16-byte header; the length is still read at offset 5, and the result
        /// is 16 plus the body length.
        /// </summary>
        public static int ReadAveDataBlockBuffer(AveNetwork socket, byte[] buf)
        {
            SafeReceive(socket, buf, 0, AveDataBlock_DATA_BLOCK_HEADER_LEN);
            int bodyLen = AveConverter.ToBigInt(buf, 5);
            if (bodyLen < 0 || bodyLen > buf.Length - AveDataBlock_DATA_BLOCK_HEADER_LEN)
            {
                throw new Exception("Invalid data block length: " + bodyLen);
            }

            if (bodyLen > 0)
            {
                SafeReceive(socket, buf, AveDataBlock_DATA_BLOCK_HEADER_LEN, bodyLen);
            }
            return AveDataBlock_DATA_BLOCK_HEADER_LEN + bodyLen;
        }

        /// <summary>
        /// Accumulates partial reads until exactly length bytes fill buffer from offset. A zero or
        /// negative return throws at once, which run turns into status 8 and socket cleanup.
        /// </summary>
        public static void SafeReceive(AveNetwork socket, byte[] buffer, int offset, int length)
        {
            int timeoutTimes = 0;
            int readLen = 0;
            int readTotalLen = 0;
            while (readTotalLen < length)
            {
                readLen = socket.ReceiveBinary(buffer, offset + readTotalLen, length - readTotalLen);
                if (readLen <= 0)
                {
                    throw new Exception("Read data from a closed connection.");
                }
                else if (readLen == 0)
                {
                    if (++timeoutTimes == 10)
                    {
                        throw new AveSPErrorException("Read data from a closed connection.");
                    }
                    Thread.Sleep(100);
                }
                readTotalLen += readLen;
            }
        }

        /// <summary>
        /// Writes a four-byte length from AveConverter.ToBigBytes, then the UTF-8 text. For job id
        /// abc, &lt;Confirm jobId="abc"&gt; is 21 bytes, so the prefix encodes 21.
        /// </summary>
        public static void SendOpenConnectionMessage(AveNetwork s, string Job)
        {
            string msg = "<Confirm jobId=\"" + Job + "\">";
            byte[] buf = Encoding.UTF8.GetBytes(msg);

            byte[] len = new byte[4];
            AveConverter.ToBigBytes(buf.Length, len, 0);
            s.SendBinary(len, 0, len.Length);
            s.SendBinary(buf, 0, buf.Length);
        }

        public static void SendFailedOpenConnectionMessage(AveNetwork s, string Job)
        {
            string msg = "<Failed msg=\"" + "The target process already exited" + "\">";
            byte[] buf = Encoding.UTF8.GetBytes(msg);

            byte[] len = new byte[4];
            AveConverter.ToBigBytes(buf.Length, len, 0);
            s.SendBinary(len, 0, len.Length);
            s.SendBinary(buf, 0, buf.Length);
        }

        /// <summary>
        /// Sent to the sender after the receiver acknowledges a type 205 block.
        /// </summary>
        public static void SendConfirmMessage(AveNetwork s)
        {
            string msg = "<Confirm msg=\"Succeed\">";
            byte[] buf = Encoding.UTF8.GetBytes(msg);

            byte[] len = new byte[4];
            AveConverter.ToBigBytes(buf.Length, len, 0);
            s.SendBinary(len, 0, len.Length);
            s.SendBinary(buf, 0, buf.Length);
        }

        #endregion
    }
}
