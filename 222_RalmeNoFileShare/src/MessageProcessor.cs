/*
 * Holds one message's type, sender, body and optional operation as plain settable properties, with
 * no parsing or processing of its own. Callers set and read the values directly.
 */
using Ralmeno.Common;
using System.Data.SqlClient;
using MessageFrom = RalmeNo.FileShare.SendMessageFrom;
using MessageType = RalmeNo.FileShare.SendMessageType;
using Operations = RalmeNo.FileShare.SendOperations;

namespace RalmeNo.FileShare
{
    public class MessageProcessor
    {
        private static EvtaBex mLog;
        private string mMesssage;
        private MessageFrom mMessageFrom;
        private string mMessageBody;
        private bool mHasOperation;
        private Operations mOperation;
        private string mMessageHeader;
        private MessageType mMessageType;

        /// <summary>
        /// These auto-implemented properties keep their own values, apart from the private fields
        /// above.
        /// </summary>
        public MessageType MSGType { get; set; }
        public Operations Operation { get; set; }
        public bool HasOperation { get; set; }
        public string Body { get; set; }
        public MessageFrom From { get; set; }
    }
}
