/*
 * An internal processor that turns each request into an error reply naming SP2010MatrixCheckUser
 * and the request type, and reports true for IsCloseNetwork.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using RalmenoLicense;
using Ralmeno.Service.Base;
using AveNetwork20;

namespace Ralmeno.Service.Matrix
{
    class SP2010MatrixCheckUser : ISP2010AgentProcessor
    {
        private bool mIsCloseNetwork;
        private static EvtaBex mLog;
        private AveNetwork mNetwork;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // Only reqType reaches the reply; reqXml and network are not read.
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
