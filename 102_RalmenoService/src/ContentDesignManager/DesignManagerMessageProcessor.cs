/*
 * An internal ContentDesignBaseProcessor subclass whose Process override answers every request
 * with an error reply naming the class and the request type.
 */
using System.Runtime.CompilerServices;

using AveCrypto98;

using Ralmeno.Common;
using Ralmeno.Service.Base;
using AveNetwork20;

namespace Ralmeno.Service.ContentDesignManager
{
    class DesignManagerMessageProcessor : ContentDesignBaseProcessor
    {
        private bool mIsCloseNetwork = true;

        public override string Process(int reqType, string reqXml, AveNetwork network)
        {
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public override bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads mIsCloseNetwork, which starts true and is not assigned elsewhere in this
                // class, so callers see true.
                return mIsCloseNetwork;
            }
        }
    }
}
