/*
 * A sealed processor that answers each request with an error reply naming LotusMessageProcessor
 * and the request type, and reports true for IsCloseNetwork.
 */
using System.Security.Cryptography;
using System.Xml;
using System.Windows.Forms;
using System.Xml.XPath;

using System.Runtime.CompilerServices;

using Microsoft.Win32;

using AveCrypto98;
using Ralmeno.Common;
using AveNetwork20;
using Ralmeno.Service.Base;

namespace Ralmeno.Service.Lotus
{
    sealed class LotusMessageProcessor : ISP2010AgentProcessor
    {
        private bool mIsCloseNetWork;
        private bool mIsDefault = false;
        private static EvtaBex mLog;
        private XmlDocument mXmlDoc;
        private XmlElement respEle;
        private XmlElement confirmEle;

        private AveNetwork mNetwork;
        private AveMQClient mQClient;

        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";
        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // A null reqXml or network gets the same reply, since neither is read.
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        /// <summary>
        /// Explicit interface implementation: the property can be reached only through an
        /// ISP2010AgentProcessor reference, not through a LotusMessageProcessor variable. It
        /// returns true on every call.
        /// </summary>
        bool ISP2010AgentProcessor.IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
