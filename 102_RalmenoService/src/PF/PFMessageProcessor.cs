/*
 * Internal processor: every request gets an error reply naming PFMessageProcessor and the request
 * type, and IsCloseNetwork is fixed at true.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using Ralmeno.Service.Base;
using AveNetwork20;

namespace Ralmeno.Service.PF
{
    class PFMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // For reqType 2 the message reads "PFMessageProcessor holds no code for request type
            // 2".
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
