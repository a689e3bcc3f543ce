/*
 * Plain data record of a name, an AveNetwork value and a port.
 */
using Ralmeno.Common;

namespace UpgradeArchiverStub
{
	internal class MediaServerInfo
	{
		public string mName;

		public AveNetwork mNetWork;

		public int mPort;
	}
}
