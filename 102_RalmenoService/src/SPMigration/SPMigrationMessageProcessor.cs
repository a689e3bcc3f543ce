/*
 * Every request receives an error reply naming SPMigrationMessageProcessor and the request type,
 * and IsCloseNetwork is fixed at true.
 */
using System.Windows.Forms;

using Microsoft.VisualBasic;

using System.Runtime.CompilerServices;

using RalmenoLicense;
using AveCrypto98;
using Ralmeno.Common;
using Ralmeno.Service.Base;
using AveNetwork20;

namespace Ralmeno.Service.SPMigration
{
    public class SPMigrationMessageProcessor : ISP2010AgentProcessor
    {
        /// <summary>
        /// REQUEST_RESTORE and RESPONSE_RESTORE share the value 11. Process compares reqType with
        /// neither, so request type 11 gets the same error reply as any other.
        /// </summary>
        private const int REQUEST_RESTORE = 11;
        private const int RESPONSE_RESTORE = 11;

        private static EvtaBex mLog;
        private AveNetwork mNetwork;
        private bool mIsCloseNetwork;
        private bool mIsDefault = false;
        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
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
