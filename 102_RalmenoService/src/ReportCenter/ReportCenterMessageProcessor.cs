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
    /// <summary>
    /// Report-center processor. It holds a crypto helper and the last report response.
    /// </summary>
    public class ReportCenterMessageProcessor : ISP2010AgentProcessor
    {
        private static EvtaBex mLog;
        private Ralmeno.Common.AveCrypto aveCrypto;

        private AveMessage mRPResponseMessage;

        /// <summary>
        /// Always true for this processor.
        /// </summary>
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
