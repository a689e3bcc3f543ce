/*
 * Holds the state of a proxy around a CMsgConverterClass converter: a fixed identifier string, a
 * process id, a job path, bitness and unicode flags, a termination flag, the last response and a
 * timeout.
 */
using DocAveConverter20;
using Ralmeno.Common;
namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 111829 $")]
    public class DocAveConverterProxy
    {
        /// <summary>
        /// This is a readonly instance field, so each instance carries the same fixed value from
        /// construction onward.
        /// </summary>
        private readonly string MQID_CONVERTER = "{A0D1DE23-0DB5-41bd-8B3E-CCFB02EF608B}";
        public int converterProcessId = 0;
        private string jobPath;
        private bool is64Bit = false;
        private CMsgConverterClass m_MsgConverter = null;
        private EvtaBex mLog = null;
        public string id;
        private bool unicode = false;
        private bool isTerminated;
        private AveMessage mReponse;
        public bool mOutlookInstalled = true;
        public int mTimeOut = 600;
    }
}
