/*
 * Declares only fields for a converter wrapper: a CMsgConverterClass instance, an EML-to-MSG
 * option, a log, a root directory, a sender and a session id, plus flags for initialization,
 * termination and in-use state.
 */
using System.Management;
using Ralmeno.Common;
using DocAveConverter20;

namespace RalmeNo.Migrator 
{
    [AveVersion("$Revision: 107564 $")]
	class PFMigratorProcessDocAveConverter
	{
        private CMsgConverterClass m_MsgConverter;
        private bool m_ConvertEmlToMsg;
        private EvtaBex mLog;
        private readonly string MQID_CONVERTER;
        private bool isInitialized;
        public bool isTerminated;
        public bool mTerminatedMsgOver;
        public bool mIsUsing;
        private string m_RootDir;
        private string mSender;
        private string mSessionID;
	}
}
