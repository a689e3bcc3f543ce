/*
 * Implements IFileReceiver and IDataTransfer, holding one StreamReader per instance and a static
 * EvtaBex field shared by all instances.
 */
using System.IO;
using System.Net.Sockets;
using Ralmeno.AgentSP2007;
using Ralmeno.Common;
using Ralmeno.DataTransfer;

namespace Ralmeno.AgentSiteLevelDeployManager
{
	public class TestRunReceiver : IFileReceiver, IDataTransfer
	{
		private static EvtaBex mLog;

		private StreamReader mStreamReader;
	}
}
