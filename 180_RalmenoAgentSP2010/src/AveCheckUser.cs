/*
 * Holds the fields for a user check that goes through a message client. It keeps a session id, the
 * request text and a message, with isCheck starting as true. The log is static, so every instance
 * shares it.
 */
using System.Security.Cryptography;
using RalmenoPublic.Utility;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    public class AveCheckUser
    {
        #region Fields
        public static EvtaBex mLog;

        private AveMQClient mClient;

        private string mSessionId;

        private string mRequest;

        private AveMessage mMessage;

        private bool isCheck = true;
        #endregion
    }
}
