/*
 * Describes one Exchange item by address, names, message class, thread index, size, modification
 * time and visibility flags. It also keeps a WebDAVCall for subclasses and a static log that every
 * instance shares.
 */
using System;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    public class ExchangeItem
    {
        static private EvtaBex mLog;
        protected WebDAVCall m_WebDAVCall;
        public string Url;
        public string PermanentUrl;
        public string Name;
        public string Path;
        public string Type;
        public bool HasAttachment;
        public string GUIType;
        public string Subject;
        public string ExchangeID;
        public string OutlookMessageClass;
        public string ThreadIndex;
        public int Size;
        public string MessageType;
        public string LastModified;
        public bool Hidden;
    }
}
