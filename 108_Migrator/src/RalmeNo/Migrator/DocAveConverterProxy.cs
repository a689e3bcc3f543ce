/*
 * Declares only fields and no methods: state for driving a message converter, including a
 * converter process id, job path, 64-bit flag, timeout, termination flag and a stored AveMessage
 * response.
 */
using Ralmeno.Common;
using DocAveConverter20;

namespace RalmeNo.Migrator
{
    [AveVersion("$Revision: 111829 $")]
    public class DocAveConverterProxy
    {
        private readonly string MQID_CONVERTER;
        public int converterProcessId;
        private string jobPath;
        private bool is64Bit;
        private CMsgConverterClass m_MsgConverter;
        private EvtaBex mLog;
        public string id;
        private bool unicode;
        private bool isTerminated;
        private AveMessage mReponse;
        public bool mOutlookInstalled;
        public int mTimeOut;
    }
}
