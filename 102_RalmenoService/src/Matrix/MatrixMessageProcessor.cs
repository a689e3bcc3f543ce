/*
 * Replies to all requests with an error naming MatrixMessageProcessor and the request type, and
 * reports true for IsCloseNetwork. Neither member reads the browser binary name constant or the
 * credential fields.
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

namespace Ralmeno.Service.Matrix
{
    public class MatrixMessageProcessor : ISP2010AgentProcessor
    {
        private const string BrowserBinaryName = "DocAve.SP2010.Matrix.NewAuditorBrowser.exe";
        private static EvtaBex mLog;
        private AveNetwork mNetWork;
        private bool mIsCloseNetwork;

        private bool mIsDefault = false;
        private string mDomain = "";
        private string mUsername = "";
        private string mPassword = "";

        private AveMessage mBrowserResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // For reqType 9 this returns ErrorResponse("9", "MatrixMessageProcessor holds no code
            // for request type 9").
            return SP2010AgentDLLMainEntry.ErrorResponse(reqType.ToString(), GetType().Name + " holds no code for request type " + reqType);
        }

        public bool IsCloseNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True, independent of mIsCloseNetwork.
                return true;
            }
        }
    }
}
