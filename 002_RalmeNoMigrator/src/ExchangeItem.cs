using System;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// Exchange Item
    /// </summary>
    public class ExchangeItem
    {
        /// <summary>
        /// WebDAV object
        /// </summary>
        protected WebDAVCall m_WebDAVCall;

        /// <summary>
        /// Logger
        /// </summary>
        private static EvtaBex mLog;

        /// <summary>
        /// current item url
        /// </summary>
        public string Url;

        /// <summary>
        /// permanent url for current item
        /// </summary>
        public string PermanentUrl;

        /// <summary>
        /// name of current item
        /// </summary>
        public string Name;

        /// <summary>
        /// path of current item
        /// </summary>
        public string Path;

        /// <summary>
        /// type  of current item
        /// </summary>
        public string Type;

        /// <summary>
        /// flag tell if current item has attachment.
        /// </summary>
        public bool HasAttachment;

        /// <summary>
        /// GUI type of current item.in fact is posttItem for item.
        /// </summary>
        public string GUIType;

        /// <summary>
        /// Subject of current item
        /// </summary>
        public string Subject;

        /// <summary>
        /// Exchange id of current item.this is the id in exchange store.
        /// </summary>
        public string ExchangeID;

        /// <summary>
        /// message class of this item.
        /// </summary>
        public string OutlookMessageClass;

        /// <summary>
        /// current item's thread index.
        /// </summary>
        public string ThreadIndex;

        /// <summary>
        /// size of current item
        /// </summary>
        public int Size;

        /// <summary>
        /// message type of current item
        /// </summary>
        public string MessageType;

        /// <summary>
        /// last modified time of current item
        /// </summary>
        public string LastModified;

        /// <summary>
        /// flag whether item is hidden.
        /// </summary>
        public bool Hidden;
    }
}
