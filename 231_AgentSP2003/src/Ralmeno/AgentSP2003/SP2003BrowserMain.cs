using System.Net.Sockets;
using Ralmeno.Common;
using Ralmeno.Control;

namespace Ralmeno.AgentSP2003
{
	// Token: 0x02000013 RID: 19
	internal class SP2003BrowserMain
	{
		// Token: 0x04000098 RID: 152
		public static EvtaBex mLog = null;
	}
}
