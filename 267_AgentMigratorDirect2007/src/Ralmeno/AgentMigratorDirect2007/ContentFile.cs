/*
 * Declares the fields for working through a file stream with a 4096-byte buffer: total size, last
 * and next positions, an end-of-file flag, and one logger shared by all instances.
 */
using System.IO;
using Ralmeno.Common;

namespace Ralmeno.AgentMigratorDirect2007
{
    public class ContentFile
    {
        public const int BufferSize = 4096;

        private FileStream fs;
        private long totalsize;
        private long lastPosit;
        private long nextPosit;
        private bool bEndOfFile;
        private byte[] mBuffer;

        public static EvtaBex mLog = null;
    }
}
