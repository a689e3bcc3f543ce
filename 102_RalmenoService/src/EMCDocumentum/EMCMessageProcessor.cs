/*
 * Gives back an error reply naming EMCMessageProcessor and the request type for every request, and
 * reports true for IsCloseNetwork. mError and the credential fields keep their initial values
 * here.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;

using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using AveNetwork20;

namespace Ralmeno.Service.EMCDocumentum
{
    public class EMCMessageProcessor : ISP2010AgentProcessor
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
            // For reqType 21 the reply gets "21" and "EMCMessageProcessor holds no code for
            // request type 21".
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True regardless of mIsCloseNetwork.
                return true;
            }
        }
    }
}
