/*
 * Holds only a static EvtaBex created with "Replicator" and "ReplicatorMessageProcessor".
 */
namespace Ralmeno.Service.Replicator
{
	using Ralmeno.Common;
	using Ralmeno.Common.MQ;
	using Ralmeno.Service.Replicator;

	class ReplicatorMQMessageWrapper
	{		
		private static EvtaBex mLog = new EvtaBex("Replicator", "ReplicatorMessageProcessor");
	}
}
