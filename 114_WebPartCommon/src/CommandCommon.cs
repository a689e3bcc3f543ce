using System;

namespace WebPartCommon
{
    /// <summary>
    /// Big-endian four-byte conversions. The caller must supply a buffer with at least offset + 4
    /// bytes.
    /// </summary>
    public class Converter
    {
        public static int ToBigBytes(Int32 a, byte[] buf, int offset)
        {
            // The low byte goes last. For example 0x01020304 gives 01 02 03 04. The return of 4
            // lets callers advance their offset.
            buf[offset + 3] = (byte)a;
            a >>= 8;
            buf[offset + 2] = (byte)a;
            a >>= 8;
            buf[offset + 1] = (byte)a;
            a >>= 8;
            buf[offset + 0] = (byte)a;
            a >>= 8;
            return 4;
        }

        /// <summary>
        /// convert to big bytes.
        /// </summary>
        public static int ToBigBytes(UInt32 a, byte[] buf, int offset)
        {
            buf[offset + 3] = (byte)a;
            a >>= 8;
            buf[offset + 2] = (byte)a;
            a >>= 8;
            buf[offset + 1] = (byte)a;
            a >>= 8;
            buf[offset + 0] = (byte)a;
            a >>= 8;

            return 4;
        }

        /// <summary>
        /// Reads the most significant byte first. FF FF FF FE gives -2, because shifting into the
        /// sign bit is unchecked.
        /// </summary>
        public static int ToBigInt(byte[] buf, int offset)
        {
            int i;
            int a = 0;
            for (i = 0; i < 4; i++)
            {
                a <<= 8;
                a += buf[offset++];
            }
            return a;
        }

        /// <summary>
        /// The same bytes read unsigned: FF FF FF FE gives 4294967294.
        /// </summary>
        public static uint ToBigUint(byte[] buf, int offset)
        {
            int i;
            uint a = 0;
            for (i = 0; i < 4; i++)
            {
                a <<= 8;
                a += buf[offset++];
            }
            return a;
        }
    };
    /// <summary>
    /// Values run from Error = 0 to Debug = 3.
    /// </summary>
    public enum JallaZa
    {
        Error,
        Warn,
        Info,
        Debug,
        Exception = Error,
        Warning = Warn,
        Information = Info,
        Normal = Info
    }
        public enum DataBlockUsage
    {
        SendingBlock,
        ReceivingBlock
    }

    internal struct LogStruct
    {
        public int level;
        public int parcount;
        public string message;
    }

    /// <summary>
    /// Callback names. Each value equals its field name.
    /// </summary>
    public struct CallBackType
    {
        /// <summary>
        /// in the temp table mode the method will return the nodes and files after seach.
        /// </summary>
        public const string NodesAndFiles = "NodesAndFiles";
        /// <summary>
        /// in the list column mode the method will return the child node.
        /// </summary>
        public const string Child = "Child";
        /// <summary>
        /// in the list column mode the method will return the files in the childernnode and the chldernode.
        /// </summary>
        public const string Files = "Files";
        /// <summary>
        /// in the tree mode the method will return the parent node.
        /// </summary>
        public const string SearchNode = "SearchNode";
        /// <summary>
        /// when the metabase create fail,will be return the sitecollection by the siteurl.
        /// </summary>
        public const string GetSite = "GetSite";
        /// <summary>
        /// when the metabase create fail,will be the web site in the spsite by the siteurl.
        /// </summary>
        public const string GetSiteAndWebUrl = "GetSiteAndWebUrl";
        /// <summary>
        /// when browse end,will clear the session,in the script will be display the last pages.
        /// </summary>
        public const string LoadResult = "LoadResult";
        public const string LoadOffset = "LoadOffset";
        public const string Restore = "Restore"; 
        public const string LoadMetadata = "LoadMetadata";
        public const string BrowseTree = "BrowseTree";
        public const string BrowseColumn = "BrowseColumn";
        public const string SplitPage = "SplitPage";
        public const string SearchResult = "SearchResult";
        public const string MetaDatas = "MetaDatas";
        public const string LoadTimeLine = "LoadTimeLine";
    }
}
