/*
 * Internal processor that turns each request into an error reply naming SiteBinProcessor and the
 * request type, and reports true for IsCloseNetwork. The credential fields start as empty strings
 * and mIsDefault starts false.
 */
using System.Windows.Forms;
using AveCrypto98;
using Ralmeno.Common;
using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;
using RalmenoLicense;
using Ralmeno.Service.Base;
using AveNetwork20;
using System.Management;
using System.Security.Principal;

namespace Ralmeno.Service.SiteBin
{
    class SiteBinProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork;

        private bool mIsDefault = false;
        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // Neither reqXml nor network is read, so any payload gets the same reply for a given
            // request type.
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
