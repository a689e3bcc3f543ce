/*
 * Replies to each request with an error naming this processor and the request type, and reports
 * true for IsCloseNetwork. Neither member touches the XML, offline or request-type fields.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;

using System.Xml;
using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using AveNetwork20;

namespace Ralmeno.Service.CA
{
    class CAMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private int mRequestType;
        private XmlElement mRootNode;
        private static string mCAType;
        private bool mOffLine = false;

        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // reqXml and network are not read. For reqType 3 the reply carries "3" and
            // "CAMessageProcessor holds no code for request type 3".
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Fixed at true on every call.
                return true;
            }
        }
    }
}
