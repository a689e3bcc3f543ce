/*
 * Holds the state of two classes: ExchangeBrowserProcess keeps session, message, credential, host
 * URL, XML and client fields, and PFExchangeBrowseMain keeps a client, one ExchangeBrowserProcess,
 * a DateTime and a list of threads.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


namespace RalmeNo.PFMigrator2010
{
    internal partial class ExchangeBrowserProcess : IDisposable
    {
        
        /// <summary>
        /// Static, so one instance is shared by every ExchangeBrowserProcess.
        /// </summary>
        private static Ralmeno.Common.EvtaBex mLog;
        
        private string mSessionId;
        
        private string mMessage;
        
        private string mItemsMsg;
        
        private Ralmeno.Common.AveMQClient mClient;
        
        private System.Xml.XmlDocument mDoc;
        
        private System.Xml.XmlDocument result;
        
        private System.String mUsername;
        
        private System.String mPassword;
        
        private System.String mDomain;
        
        private System.String mHostUrl;
        
        private bool mLoadContent;
        
        private WebServiceCall mWebService;
        
        /// <summary>
        /// Public, unlike every other field here, so outside code can read or replace it.
        /// </summary>
        public Ralmeno.Common.AveCrypto mDecrypt;
    }
}

namespace RalmeNo.PFMigrator2010
{
    
    internal class PFExchangeBrowseMain
    {
        
        /// <summary>
        /// A separate static field from ExchangeBrowserProcess.mLog, shared by all
        /// PFExchangeBrowseMain instances.
        /// </summary>
        private static Ralmeno.Common.EvtaBex mLog;
        
        private Ralmeno.Common.AveMQClient mClient;
        
        /// <summary>
        /// ExchangeBrowserProcess implements IDisposable.
        /// </summary>
        private ExchangeBrowserProcess mProcess;
        
        private System.DateTime mDeadLine;
        
        private System.Collections.Generic.List<System.Threading.Thread> mBrowseThreads;
    }
}
