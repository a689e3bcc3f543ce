/*
 * Answers every request with an error reply naming ERoomMessageProcessor and the request type, and
 * reports true for IsCloseNetwork. Neither member reads the two browser response message fields or
 * the empty-string credentials.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;

using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using AveNetwork20;

namespace Ralmeno.Service.eRoom
{
    public class ERoomMessageProcessor : ISP2010AgentProcessor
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
        private AveMessage mERMBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // With reqType 8 the call is ErrorResponse("8", "ERoomMessageProcessor holds no code
            // for request type 8").
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Fixed at true, not taken from mIsCloseNetwork.
                return true;
            }
        }
    }
}
