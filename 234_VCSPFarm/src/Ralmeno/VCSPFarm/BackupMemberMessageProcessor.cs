/*
 * Implements IMessageProcessor, and its only field is a log.
 */
using System.Runtime.Serialization.Formatters.Binary;
using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
	internal class BackupMemberMessageProcessor : IMessageProcessor
	{
		private EvtaBex mLog;
	}
}
