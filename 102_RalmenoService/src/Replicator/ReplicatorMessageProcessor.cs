/*
 * Returns an error reply naming ReplicatorMessageProcessor and the request type for every request.
 * Unlike most processors here, it reports IsCloseNetwork from the field mIsCloseNetwork.
 */
using Microsoft.Win32;

using Ralmeno.Common;
using Ralmeno.Service.Base;
using AveNetwork20;

using System.Runtime.CompilerServices;
using Ralmeno.Service.SPBase;
using System.Security.Principal;
using RalmenoLicense;

namespace Ralmeno.Service.Replicator
{
    public class ReplicatorMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private int mRequestType = -1;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork = false;
        private int AgentType = 2;

        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // For reqType 6 the message reads "ReplicatorMessageProcessor holds no code for
            // request type 6".
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // mIsCloseNetwork starts false and this class never assigns it, so the property
                // returns false.
                return mIsCloseNetwork;
            }
        }
    }
}
