/*
 * Every request yields an error reply naming ConnectorMediaMessageProcessor and the request type,
 * and IsCloseNetwork is fixed at true.
 */
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;
using AveNetwork20;
using Ralmeno.Service.SPBase;
using System.Runtime.CompilerServices;

namespace Ralmeno.Service.Connector
{
    public class ConnectorMediaMessageProcessor : ISP2010AgentProcessor
    {
        private EvtaBex mLog;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // GetType().Name is read at run time, so a subclass would put its own name into the
            // message.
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
