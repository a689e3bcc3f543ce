/*
 * Declares a report's fields: an agent type constant, a progress type string, a shared log, and
 * server name, port and agent host.
 */
using Ralmeno.Common;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgenteRoomMigrator
{
	class Report
	{
		/// <summary>
		/// 2147483648 is 2 to the 31st, beyond int range, so it needs a long.
		/// </summary>
		private const long mEroomAgentType = 2147483648L;
		private const string mPreScanProgressType = "50";

		private static EvtaBex mLog;

		private AveNetwork network;
		private string mServerName;
		private int mServerPort;
		private string mAgentHost;
    }
}
