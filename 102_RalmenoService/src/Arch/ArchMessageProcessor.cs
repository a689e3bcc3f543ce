/*
 * Answers every request with an error reply built by SP2010AgentDLLMainEntry.ErrorResponse and
 * reports true for IsCloseNetwork. Neither member reads the network, credential or message fields.
 */
using Ralmeno.Common;
using Ralmeno.Service.Base;
using AveNetwork20;
using RalmenoLicense;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Data.SqlClient;

using System.Runtime.CompilerServices;

namespace Ralmeno.Service.Arch
{
    public class ArchMessageProcessor : ISP2010AgentProcessor
    {
        private AveMessage mBrowserResponseMessage;

        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork = false;

        private bool mIsDefault = false;
        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // The first argument is the request type as text, and the message uses GetType().Name.
            // Request type 12 gives "12" and "ArchMessageProcessor holds no code for request type
            // 12".
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the constant true; mIsCloseNetwork, which starts false, does not affect
                // the result.
                return true;
            }
        }
    }
}
