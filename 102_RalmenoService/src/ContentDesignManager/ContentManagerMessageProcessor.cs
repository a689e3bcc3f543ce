/*
 * Overrides ContentDesignBaseProcessor so that each request gets an error reply naming this class
 * and the request type, and IsCloseNetwork reports mIsCloseNetwork.
 */
using System.Runtime.CompilerServices;

using AveCrypto98;

using Ralmeno.Common;
using Ralmeno.Service.Base;
using AveNetwork20;

namespace Ralmeno.Service.ContentDesignManager
{
    public class ContentManagerMessageProcessor : ContentDesignBaseProcessor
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
                // mIsCloseNetwork starts true and nothing in this class assigns it, so the result
                // is true.
                return mIsCloseNetwork;
            }
        }
    }
}
