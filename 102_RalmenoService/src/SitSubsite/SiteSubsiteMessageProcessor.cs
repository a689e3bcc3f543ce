/*
 * Answers all requests with an error reply naming SiteSubsiteMessageProcessor and the request
 * type, and reports true for IsCloseNetwork. mError starts empty and mAgentType starts null.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using Ralmeno.Service.Base;
using AveNetwork20;

namespace Ralmeno.Service.SitSubsite
{
    public class SiteSubsiteMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork;
        protected string mError = "";

        private string mAgentType;
        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // For reqType 15 the first argument is "15" and the message is
            // "SiteSubsiteMessageProcessor holds no code for request type 15".
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True on every call.
                return true;
            }
        }
    }
}
