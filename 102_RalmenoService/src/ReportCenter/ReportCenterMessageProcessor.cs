/*
 * Sends back an error reply naming ReportCenterMessageProcessor and the request type for each
 * request, and reports true for IsCloseNetwork.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;

using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using AveNetwork20;

namespace Ralmeno.Service.ReportCenter
{
    public class ReportCenterMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private Ralmeno.Common.AveCrypto aveCrypto;

        private AveMessage mRPResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // The reply depends only on reqType; reqXml and network do not affect it.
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
