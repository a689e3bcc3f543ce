using System;

namespace Ralmeno.FSDL.Common
{
    /// <summary>
    /// The connector's logger, one per class: hands each entry on to the agent's logger
    /// (Ralmeno.Common.EvtaBex), which writes the log file beside the program.
    /// </summary>
    public class AveConLogger
    {
        private readonly Ralmeno.Common.EvtaBex mLog;

        private AveConLogger(Type type)
        {
            mLog = Ralmeno.Common.EvtaBex.GetInstance(type);
        }

        public static AveConLogger GetInstance(Type type)
        {
            return new AveConLogger(type);
        }

        public bool IsDebugEnabled
        {
            get { return mLog.IsDebugEnabled; }
        }

        public void Log(JallaZa severity, string formatStrId, params object[] args)
        {
            mLog.Log((Ralmeno.Common.JallaZa)severity, formatStrId, args);
        }

        public void Warn(string msg, params object[] args)
        {
            mLog.Warn(msg, args);
        }
    }
}
