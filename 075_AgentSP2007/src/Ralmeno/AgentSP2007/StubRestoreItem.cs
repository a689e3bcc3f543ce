/*
 * One queued stub to restore: its type, item URL, media host and port, and a check state.
 */
using System.Runtime.InteropServices;

namespace Ralmeno.AgentSP2007
{
	[StructLayout(LayoutKind.Sequential)]
	public struct StubRestoreItem
	{
		public int mType;

		public string mItemUrl;

		public string mMediaHost;

		public int mMediaPort;

		public int mCheckState;
	}
}
