/*
 * Persisted settings for a Word service application: flags for accepted input formats and file
 * scanning, integer limits for processes, memory, conversions and timeouts, plus application pool,
 * queue job and database references. It implements the out-of-place restore interface.
 */
using Ralmeno.Sms;
namespace Ralmeno.VCSPFarm
{
    public class WordServiceApplicationWrapper : SPIisWebServiceApplicationWrapper, IFarmOutofplaceRestoreAble
    {
        public bool openXmlDocument;
        public bool word972003Document;
        public bool richTextFormat;
        public bool webPage;
        public bool word2003Xml;
        public bool disableEmbeddedFonts;
        public bool disableBinaryFileScan;
        public int recycleProcessThreshold;
        public int maximumMemoryUsage;
        public int totalActiveProcesses;
        public int conversionsPerInstance;
        public int conversionTimeout;
        public int maximumConversionAttempts;

        /// <summary>
        /// These three object references start null, so a freshly constructed wrapper has no pool,
        /// queue job or database until they are filled in.
        /// </summary>
        public IisWebServiceApplicationPoolInfo appPool = null;
        public QueueJobInfo queueJob = null;
        public DatabaseRef Database = null;
        public int keepAliveTimeout;
        public int maximumConversionTime;
        public int pingCount;
        public bool uniquePartition;
    }
}
