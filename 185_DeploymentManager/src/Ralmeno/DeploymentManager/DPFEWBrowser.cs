/*
 * Holds browse-session state: a message queue client, a browse message, a session id and two
 * filters, all starting null.
 */
using System.Runtime.CompilerServices;
using System.Resources;
using Ralmeno.FEW2007.Utility;
using Ralmeno.Common;

namespace Ralmeno.DeploymentManager
{
	public class DPFEWBrowser
	{
		

        private static EvtaBex mLog=null;
        private static int IsFirstTime = 1;
        private static string farmname;
		public DPFEWBrowser()
		{
            // Runs the native routine on every construction and discards its result, then sets
            // IsIIS7 to true.
            EmRuntime__.__emruntime_gxxx();
            this.IsIIS7 = true;
		}

		#region Private DataMember
		
		private AveMQClient mClient = null;
		
		
		private string mBrowseMessage = null;
		private string mSessionId = null;
        private FEWFilter mGACFilter = null;
        private FEWFilter mFileSystemFilter = null;
        private bool IsIIS7;
		#endregion
	}
}
