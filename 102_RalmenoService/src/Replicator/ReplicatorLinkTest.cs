/*
 * Public fields for a transfer size, a send count, a lost rate and round-trip times with their
 * maximum and minimum, plus a static logger.
 */
namespace Ralmeno.Service.Replicator
{
	using System.Net.Sockets;
	using Ralmeno.Common;

	class ReplicatorLinkTest
	{
		private static readonly EvtaBex mLog = new EvtaBex("Replicator2010","ReplicatorMessageProcessor",EvtaBex.LOGGER_INFORMATION,"ReplicatorMessageProcessor");

		public int TransSize;
		public int SendCount;
		public long RoundtripTime;
		public int LostRate;
		public long MaxRoundtripTime;
		public long MinRoundtripTime;
	}
}
