using Ralmeno.Common;
using System.Xml.Serialization;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// this class is used to initialize and process convert
    /// </summary>
    [AveVersionAttribute("$Revision: 115144 $")]
    internal class PFMigratorProcessDocAveConverter
    {
        /// <summary>
        /// to connect documentconveter
        /// </summary>
        private DocAveConverter20.CMsgConverterClass m_MsgConverter;

        private bool m_ConvertEmlToMsg;

        private EvtaBex mLog;

        /// <summary>
        /// Being readonly with no initializer, this can be set only in a constructor and otherwise
        /// stays null.
        /// </summary>
        private readonly string MQID_CONVERTER;

        /// <summary>
        /// is initialize emsgconverter
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// is terminated
        /// </summary>
        public bool isTerminated;

        /// <summary>
        /// is terminatedmsgover
        /// </summary>
        public bool mTerminatedMsgOver;

        public bool mIsUsing;

        private string m_RootDir;

        private string mSender;

        private string mSessionID;
    }
}
