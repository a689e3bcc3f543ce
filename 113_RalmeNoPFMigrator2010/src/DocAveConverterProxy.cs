/*
 * Holds the state of one converter proxy: the converter process id, job path, bitness, a
 * CMsgConverterClass instance, a logger, an identifier, Unicode and termination flags, the last
 * AveMessage response, whether Outlook is installed, and a timeout that starts at 15.
 */
using System;
using DocAveConverter20;
using Ralmeno.Common;

namespace RalmeNo.PFMigrator2010
{
    [AveVersionAttribute("$Revision: 115144 $")]
    public class DocAveConverterProxy
    {
        public int converterProcessId;
        private string jobPath;
        private bool is64Bit;
        private readonly String MQID_CONVERTER;
        private CMsgConverterClass m_MsgConverter;
        private EvtaBex mLog;
        public String id;
        private Boolean unicode;
        private Boolean isTerminated;
        public static readonly String mConvertorBin = "";
        private AveMessage mReponse;
        public Boolean mOutlookInstalled = false;
        public int mTimeOut = 15;
    }
}
