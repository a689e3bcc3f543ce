using System;
using System.Security;
using System.Security.Cryptography;
using System.Xml;
using System.Threading;

using Ralmeno.Common;
using Ralmeno.Common.ADO;
using Ralmeno.FileTransfer;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// This type is for get metadata information of sharePoint Web App
    /// Used between Extender and SP
    /// </summary>
	struct ExtenderSettingUtility
    {
        /// <summary>
        /// Being a struct, this is copied whenever it is assigned or passed, so edits to a copy do
        /// not reach the original. The XmlElement fields still point at the same elements.
        /// </summary>
        public string MediaName;

        public int MediaPort;

        public string SiteUrl ;

        public string WebAppUrl;

        public XmlElement RequestToMedia;

        /// <summary>
        /// Kept as text, so it must be parsed before any numeric use.
        /// </summary>
        public string minSize;

        public string CheckNumber;

        public bool AlwaysBackup;

        public Guid siteId;

        public XmlElement rtSite;

        public string fileFilterIdSelect;

        public string fileFilterId;
    }

    /// <summary>
    /// This Type is for containing server information
    /// In case should communication with Extender
    /// </summary>
    class MediaServerInfo
    {
        public string mName;
        public AveNetwork mNetWork;
        public int mPort;
    }

    partial class RealTimeArchiveHeaderReceiver : IFileSenderResponseWorker
    {
        private EvtaBex mLog;
        /// <summary>
        /// Null until a header is stored.
        /// </summary>
        public string mHeader = null;
        public EventWaitHandle mSyn;
    }
}
