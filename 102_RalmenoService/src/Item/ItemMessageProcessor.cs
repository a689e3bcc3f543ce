/*
 * Gives every request an error reply naming ItemMessageProcessor and the request type, and reports
 * true for IsCloseNetwork. The network, credential and browser-response fields keep their initial
 * values, since neither member sets them.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;

using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using AveNetwork20;
using System.Management;
using System.Security.Permissions;
using System.Security.Principal;
using System.ServiceProcess;

using System.Security.Cryptography.X509Certificates;

namespace Ralmeno.Service.Item
{
    public class ItemMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork;
        private bool mIsDefault = false;
        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";
        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // With reqType 4 the call is ErrorResponse("4", "ItemMessageProcessor holds no code
            // for request type 4").
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Fixed at true, whatever mIsCloseNetwork holds.
                return true;
            }
        }
    }
}
