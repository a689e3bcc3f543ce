using System;
using System.Xml;

namespace Ralmeno.Common
{
    ///<summary>
    /// A message of the agent's message queue: the session it belongs to, its sender and receiver
    /// (AveMQClientIdentifiers) and its data. On the wire it is one AveMessage element whose
    /// sessionId attribute the queue routes by, the data in base64.
    ///</summary>
    public class AveMessage
    {
        private string mSessionId = string.Empty;
        private string mSender = string.Empty;
        private string mReceiver = string.Empty;
        private byte[] mData = new byte[0];

        public void SetSessionId(string sessionId) { mSessionId = sessionId; }
        public string GetSessionId() { return mSessionId; }
        public void SetSender(string sender) { mSender = sender; }
        public string GetSender() { return mSender; }
        public void SetReceiver(string receiver) { mReceiver = receiver; }
        public string GetReceiver() { return mReceiver; }
        public void SetData(byte[] data) { mData = data ?? new byte[0]; }
        public byte[] GetData() { return mData; }

        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement("AveMessage");
            element.SetAttribute("sessionId", mSessionId);
            element.SetAttribute("sender", mSender);
            element.SetAttribute("receiver", mReceiver);
            element.InnerText = Convert.ToBase64String(mData);
            return element.OuterXml;
        }

        public static AveMessage FromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlElement element = doc.DocumentElement;
            AveMessage message = new AveMessage();
            message.SetSessionId(element.GetAttribute("sessionId"));
            message.SetSender(element.GetAttribute("sender"));
            message.SetReceiver(element.GetAttribute("receiver"));
            message.SetData(Convert.FromBase64String(element.InnerText));
            return message;
        }
    }
}
