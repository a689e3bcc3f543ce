/*
 * An internal processor that turns each request into an error reply naming
 * HAMemberMessageProcessor and the request type; IsCloseNetwork returns true.
 */
using Ralmeno.Common;
using Ralmeno.Service.Base;
using RalmenoLicense;
using Microsoft.VisualBasic;
using System.Data.SqlClient;

using System.Runtime.CompilerServices;

namespace Ralmeno.Service.HA
{
    class HAMemberMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // reqType appears twice: as text in the first argument and again inside the message.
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
