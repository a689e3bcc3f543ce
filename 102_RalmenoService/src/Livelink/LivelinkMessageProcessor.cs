/*
 * Returns an error reply naming LivelinkMessageProcessor and the request type for each request,
 * and reports true for IsCloseNetwork. mError starts empty and both members leave it unchanged.
 */
using System.Xml.XPath;
using System.Windows.Forms;

using Microsoft.Win32;

using AveCrypto98;
using Ralmeno.Common;
using RalmenoLicense;
using Ralmeno.Service.Base;
using AveNetwork20;

using System.Runtime.CompilerServices;

namespace Ralmeno.Service.Livelink
{
    public class LivelinkMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork;
        protected string mError = "";

        private bool mIsDefault = false;
        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";
        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // Neither the request XML nor the network is read, so a malformed or null reqXml gets
            // the same reply.
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Constant true.
                return true;
            }
        }
    }
}
