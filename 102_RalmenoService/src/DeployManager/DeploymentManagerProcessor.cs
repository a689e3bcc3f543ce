/*
 * Answers every request with an error reply naming this processor and the request type, and
 * reports true for IsCloseNetwork. It also declares browser-type and browse-level enumerations
 * with fixed numeric values.
 */
using System.Management;
using System.Security;
using System.Security.Principal;
using System.Runtime.CompilerServices;

using AveCrypto98;
using Ralmeno.Common;
using AveNetwork20;
using Ralmeno.Service.Base;
using RalmenoLicense;

namespace Ralmeno.Service.DeployManager
{
    public class DeploymentManagerProcessor : ISP2010AgentProcessor
    {
        /// <summary>
        /// The values 0 to 2 are explicit, so a stored or transmitted number keeps its meaning even
        /// if the members are reordered.
        /// </summary>
        public enum BrowserType
        {
            solutionBrowser = 0,
            webAppsBrowser = 1,
            siteCollectionBrowser = 2
        }

        public enum BrowseLevel
        {
            farm = 0,
            siteCollection = 1,
        }

        private EvtaBex mLog;

        /// <summary>
        /// Protected so that a subclass can assign the handler; it starts null.
        /// </summary>
        protected DeploymentManagerMessageHandler mMessageHandle = null;

        private int mBrowserPort;
        private int mBrowserPid;
        private string mUser;
        private string mBrowserUser;
        private string mDomain;
        private string mPassword;
        private string mErrorMessage;
        private AveNetwork mNetwork;
        private AveMessage mBrowserResponseMessage;


        private AveMessage SolutionResponseMessage;

        public string Process(int reqType, string reqXml, AveNetwork network)
        {
            // Neither reqXml nor network is read.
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
